/*
 * Checks the Gameover and Shop scenes. Visit loads a scene and runs one frame, because LoadScene
 * only records the scene name until the frame ends. The game-over tests seed Score, Highscore and
 * Coins in PlayerPrefs and read achievement progress before and after the visit to see what it
 * reported. The shop tests walk the skins with Next and Prev, buy and select them, and run
 * rewarded ads under the ADS variable. There "none" gives no ad ready and "skipped" an ad that did
 * not finish.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ScreensTests : Play
{
    static void Visit(string scene) {
        SceneManager.LoadScene(scene);
        Engine.Frame();
    }

    [Fact]
    public void SignedInTheGameOverScreenShowsAndReportsTheRun() {
        Program.Click("SignIn");
        PlayerPrefs.SetInt("Score", 120);
        PlayerPrefs.SetInt("Highscore", 100);
        PlayerPrefs.SetInt("Coins", 7);
        // Readings taken before the visit make the checks relative, so they measure only what this
        // visit adds.
        double addict = Achievement(GPGSIds.achievement_pixel_addict), meters = Achievement(GPGSIds.achievement_pixel_square_meter);
        Visit("Gameover");
        Assert.Equal("120", Text("Score"));
        // A score of 120 beats the saved 100 and becomes the shown highscore.
        Assert.Equal("120", Text("Highscore"));
        Assert.Equal("7", Text("Coins"));
        // Pixel addict grows by the score, 120. Square meter grows by one run. 100 meters is
        // complete at 100 for a score of at least 100, and 250 meters stays at 0.
        Assert.Equal(addict + 120, Achievement(GPGSIds.achievement_pixel_addict));
        Assert.Equal(meters + 1, Achievement(GPGSIds.achievement_pixel_square_meter));
        Assert.Equal(100, Achievement(GPGSIds.achievement_100_meters));
        Assert.Equal(0, Achievement(GPGSIds.achievement_250_meters));
        Assert.Contains(GPGSIds.leaderboard_leaderboards + ": 120", Printed(() => Program.Click("Leaderboard")));
    }

    [Fact]
    public void SignedOutTheLeaderboardIsDimmedAndTheHighscoreKept() {
        PlayerPrefs.SetInt("Score", 5);
        PlayerPrefs.SetInt("Highscore", 40);
        Visit("Gameover");
        Assert.Equal("40", Text("Highscore"));
        // The dimmed button has alpha 150/255, about 0.59.
        Assert.Equal(150 / 255f, Get<UnityEngine.UI.Image>("Leaderboard").color.a);
        // Signed out, the leaderboard click prints nothing.
        Assert.Equal("", Printed(() => Program.Click("Leaderboard")));
    }

    [Fact]
    public void NextAndPrevWalkTheSkinsAndWrap() {
        Program.Click("Shop");
        // The shop opens on skin 0, and Prev wraps to skin 4. Next twice then goes 4 to 0 to 1,
        // which is unowned, priced at 20 and offered to Buy.
        Program.Click("Prev");
        Assert.Equal("skin 4", Text("Title"));
        Program.Click("Next");
        Program.Click("Next");
        Assert.Equal("skin 1", Text("Title"));
        Assert.Equal("skin 1", Icon("Skin"));
        Assert.Equal("20", Text("Price"));
        Assert.Equal("Buy", Text("Label"));
    }

    [Fact]
    public void BuyingTakesThePriceAndTheSelectedSkinIsWornInTheNextGame() {
        PlayerPrefs.SetInt("Coins", 40);
        Program.Click("SignIn");
        double collector = Achievement(GPGSIds.achievement_collector);
        Program.Click("Shop");
        // From skin 0, two Nexts reach skin 2. Buying it spends all 40 coins and selects it.
        Program.Click("Next");
        Program.Click("Next");
        Program.Click("Buy");
        Assert.Equal("0", Text("Balance"));
        Assert.Equal("Selected", Text("Price"));
        // A first purchase completes shopping time and adds one to collector.
        Assert.Equal(100, Achievement(GPGSIds.achievement_shopping_time));
        Assert.Equal(collector + 1, Achievement(GPGSIds.achievement_collector));
        Program.Click("Next");
        // Skin 3 cannot be afforded with 0 coins.
        Program.Click("Buy");
        Assert.Equal("Not enough money!", Text("PopupText"));
        Program.Click("Prev");
        Program.Click("Prev");
        Program.Click("Prev");
        // Three Prevs go 3 to 2 to 1 to 0. Skin 0 counts as bought without a purchase, so the
        // button offers Select.
        Assert.Equal("Bought", Text("Price"));
        Assert.Equal("Select", Text("Label"));
        Program.Click("Buy");
        Assert.Equal("Selected", Text("Price"));
        Program.Click("Next");
        Program.Click("Next");
        // Back on skin 2, which is already bought, Buy only selects it, so the next game is played
        // in skin 2.
        Program.Click("Buy");
        Program.Click("Menu");
        Program.Click("Play");
        Assert.StartsWith("skin 2", Get<SpriteRenderer>("Player").sprite.name);
    }

    [Fact]
    public void RewardedCoinsNeedAFinishedAd() {
        Program.Click("Shop");
        Program.Click("GetCoins");
        // A finished ad pays 10 coins at once.
        Assert.Equal("You earned 10 coins!", Text("PopupText"));
        Assert.Equal("10", Text("Balance"));
        Program.Click("ClosePopup");
        Assert.Null(GameObject.Find("Popup"));
        System.Environment.SetEnvironmentVariable("ADS", "skipped");
        Program.Click("GetCoins");
        // With a skipped ad, the balance stays at the 10 from before.
        Assert.Equal(10, PlayerPrefs.GetInt("Coins"));
        System.Environment.SetEnvironmentVariable("ADS", "none");
        Program.Click("GetCoins");
        Assert.Equal("No ads avaible. Try later.", Text("PopupText"));
    }

    [Fact]
    public void ThePromotionOffersSkinFourFirstThenCoinsEveryThirdVisit() {
        Program.Click("Shop");
        // The first shop visit offers skin 4.
        Assert.Equal("Watch a video and get this character for free!", Text("PromoText"));
        Program.Click("Watch");
        // Watching gives and selects skin 4 and stays in the Shop with the promotion closed.
        Assert.Equal("Shop", Engine.scene);
        Assert.Equal(4, PlayerPrefs.GetInt("SelectedSkin"));
        Assert.True(PlayerPrefs.HasKey("boughtSkin4"));
        Assert.Null(GameObject.Find("Promo"));
        Visit("Shop");
        Assert.Null(GameObject.Find("Promo"));
        Visit("Shop");
        // Visit two shows no promotion. Visit three offers coins instead, with no skin image.
        Assert.Equal("Watch a video and get 15 coins for free!", Text("PromoText"));
        Assert.Null(GameObject.Find("PromoImage"));
        Program.Click("ClosePromo");
        Assert.Null(GameObject.Find("Promo"));
        Visit("Shop");
        Visit("Shop");
        System.Environment.SetEnvironmentVariable("ADS", "none");
        Visit("Shop");
        System.Environment.SetEnvironmentVariable("ADS", null);
        // Visit six would be the next coin offer, but no ad is ready then. Visit seven, with ads
        // back, shows the promotion.
        Visit("Shop");
        Assert.NotNull(GameObject.Find("Promo"));
    }
}
