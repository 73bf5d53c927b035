/*
 * Plays the game scene end to end. Each test starts at the Menu that Play prepares, clicks Play,
 * then advances time with Engine.Run or Engine.Frame and taps through Program.Tap. It then asserts
 * on positions, shown objects, texts, PlayerPrefs and printed output. The constructor fixes the
 * random seed and sets the Tutorial key before clicking Play, so runs repeat and begin without the
 * tutorial. Climb keeps long runs alive by renewing immortality each second. HitBy forces a
 * contact by putting the player on a tagged object for one frame.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : Play
{
    Game game;
    Player player;

    public GameTests() {
        // With a fixed seed, everything the game draws from Random repeats on every run. Counts
        // and positions asserted below depend on that.
        UnityEngine.Random.InitState(7);
        // Having the key present keeps the tutorial from showing.
        // TheTutorialShowsOnTheFirstRunOnly deletes it to get the tutorial back.
        PlayerPrefs.SetInt("Tutorial", 0);
        Program.Click("Play");
        game = Camera.main.GetComponent<Game>();
        player = game.playerController;
    }

    /// <summary>Runs the game with the player kept immortal, as after a continue.</summary>
    void Climb(float seconds) {
        // Time advances in whole seconds, so Climb(1.5f) runs two seconds, for t = 0 and t = 1.
        // Immortality is renewed before each second.
        for (float t = 0; t < seconds; t += 1) {
            player.SendMessage("Immortal");
            Engine.Run(1);
        }
    }

    void HitBy(string tag) {
        var thing = Engine.Active().First(o => o.tag == tag);
        // The player jumps onto the object and one frame runs, so that frame's physics step can
        // see the two overlap.
        player.transform.position = thing.transform.position;
        Engine.Frame();
    }

    static bool Shown(string name) {
        return GameObject.Find(name) != null;
    }

    [Fact]
    public void ScriptedTapsClimbScoreAndFindWallsAheadWithoutGaps() {
        float camera = 0;
        for (int second = 0; second < 40; second++) {
            // Taps at the screen centre, (270, 480) on the 540 by 960 screen.
            // OnlyTapsInTheMiddleOfTheScreenJump shows that taps near the top or bottom do not
            // jump.
            Program.Tap(270, 480);
            Climb(1);
            camera = Camera.main.transform.position.y;
            // The camera follows 3 units above the player, compared to 3 decimal places.
            Assert.Equal(player.transform.position.y + 3, camera, 3);
            // Walls are told apart by layer 8. A negative x is the left side and a positive x the
            // right.
            var walls = Engine.Active().Where(o => o.layer == 8).Select(o => o.transform.position).ToList();
            // Samples every half unit from camera - 5 up to camera + 4.5, twenty heights. Each
            // needs a wall within 0.75 on both sides, so no gap is wider than the sampling allows.
            for (float y = camera - 5; y < camera + 5; y += 0.5f) {
                Assert.Contains(walls, w => w.x < 0 && Math.Abs(w.y - y) <= 0.75f);
                Assert.Contains(walls, w => w.x > 0 && Math.Abs(w.y - y) <= 0.75f);
            }
        }
        // After 40 seconds of climbing, the player should be high, at full speed, and scoring.
        Assert.True(camera > 300);
        Assert.Equal(10, player.speed);
        Assert.True(game.score > 20);
        Assert.Equal(game.score.ToString(), Text("Score"));
    }

    [Fact]
    public void ObstaclesComeInWholePatternsSoNeitherSideRunsAhead() {
        // One frame lets the scene spawn its first obstacles before they are counted.
        Engine.Frame();
        var spikes = Engine.Active().Where(o => o.tag == "Obstacle").OrderBy(o => o.transform.position.y).ToList();
        Assert.Equal(8, spikes.Count);
        int lead = 0;
        foreach (var spike in spikes) {
            // lead adds -1 for each spike on the left and +1 for each on the right, taken in
            // height order. Left, right, left gives -1, 0, -1 and passes. Two lefts in a row give
            // -2 and fail.
            lead += Math.Sign(spike.transform.position.x);
            Assert.InRange(lead, -1, 1);
        }
    }

    [Fact]
    public void OnlyTapsInTheMiddleOfTheScreenJump() {
        Engine.Run(1);
        // After a second the player clings to one wall, and its x is kept as the reference.
        float wall = player.transform.position.x;
        Program.Tap(270, 100);
        Program.Tap(270, 900);
        Engine.Run(0.5f);
        Assert.Equal(wall, player.transform.position.x);
        Program.Tap(270, 480);
        Engine.Run(0.5f);
        // A centre tap moves the player to the mirrored x on the other wall.
        Assert.Equal(-wall, player.transform.position.x, 3);
    }

    [Fact]
    public void AHitOffersTheContinueWhichCountsDownAndResumesImmortal() {
        Engine.Run(0.5f);
        HitBy("Obstacle");
        Assert.True(Shown("GameoverScreen"));
        // timeScale 0 freezes the run while the continue offer is shown.
        Assert.Equal(0, Time.timeScale);
        // Continue plays an ad. Printed captures the console so the ad's finished result can be
        // checked.
        Assert.Contains("shown: Finished", Printed(() => Program.Click("Continue")));
        Assert.Equal("3", Text("Timer"));
        Engine.Run(1);
        Assert.Equal("2", Text("Timer"));
        // Waiting 2.1 seconds passes the 2 left on the timer, with a margin for the last frame.
        Engine.Run(2.1f);
        Assert.False(Shown("ContinueScreen"));
        Assert.True(Shown("Pause"));
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("Immortal", player.GetComponent<Animator>().state);
        HitBy("Obstacle");
        // Resumed immortal, the same obstacle no longer ends the game.
        Assert.False(game.gameOver);
    }

    [Fact]
    public void NoThanksEndsTheRunAndSavesScoreAndCoins() {
        PlayerPrefs.SetInt("Coins", 6);
        Engine.Run(0.5f);
        HitBy("Obstacle");
        // The score is fixed after the hit so that the saved Score is a known number.
        game.score = 23;
        Program.Click("NoThanks");
        Engine.Run(1);
        Assert.Equal("Gameover", Engine.scene);
        Assert.Equal(23, PlayerPrefs.GetInt("Score"));
        Assert.Equal(10, PlayerPrefs.GetInt("Coins"));
    }

    [Fact]
    public void WithNoAdReadyAHitEndsTheRun() {
        // With no ad ready, no continue is offered. Play clears ADS again before the next test.
        Environment.SetEnvironmentVariable("ADS", "none");
        Engine.Run(0.5f);
        HitBy("Obstacle");
        Assert.False(Shown("GameoverScreen"));
        Engine.Run(1);
        Assert.Equal("Gameover", Engine.scene);
    }

    [Fact]
    public void TheShieldBlocksMeteorsForASecondAndLocksForFour() {
        Engine.Run(0.5f);
        var meteor = Camera.main.GetComponent<MeteorShower>().meteor;
        Program.Click("ShieldBtn");
        Assert.True(Shown("Shield") && Shown("Progress"));
        // The meteor is switched on only so HitBy can find it, and off again straight after so it
        // does not strike during the waits.
        meteor.SetActive(true);
        HitBy("Meteor");
        Assert.False(game.gameOver || Shown("GameoverScreen"));
        meteor.SetActive(false);
        // The shield lasts one second, and a second click then does nothing.
        Engine.Run(1);
        Assert.False(Shown("Shield"));
        Program.Click("ShieldBtn");
        Assert.False(Shown("Shield"));
        // After 1 + 3 seconds the four-second lock has ended and its Progress display is gone.
        // Without the shield, a meteor now ends the run.
        Engine.Run(3);
        Assert.False(Shown("Progress"));
        meteor.SetActive(true);
        HitBy("Meteor");
        Assert.True(Shown("GameoverScreen"));
    }

    [Fact]
    public void MeteorsAreWarnedOnThePlayersSide() {
        Climb(10);
        Engine.Frame();
        // The player's side is read after the frame, so the warning checked is the one shown for
        // where the player stands.
        bool left = player.transform.position.x < 0;
        Assert.True(Shown(left ? "WarningLeft" : "WarningRight"));
        Assert.False(Shown(left ? "WarningRight" : "WarningLeft"));
    }

    [Fact]
    public void PauseStopsAndResumesAndHomeGoesToTheMenu() {
        Program.Click("Pause");
        var y = player.transform.position.y;
        // While paused, a second of Engine.Run must leave the player where it was.
        Engine.Run(1);
        Assert.Equal(y, player.transform.position.y);
        Assert.True(Shown("PauseScreen"));
        Program.Click("Resume");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("PauseScreen"));
        Program.Click("Pause");
        Program.Click("Home");
        Assert.Equal("Menu", Engine.scene);
    }

    [Fact]
    public void TheTutorialShowsOnTheFirstRunOnly() {
        PlayerPrefs.DeleteKey("Tutorial");
        Program.Launch();
        Program.Click("Play");
        Assert.True(Shown("Tutorial"));
        // The player cannot move while the tutorial is shown. After two seconds the tutorial is
        // gone, and the key it leaves keeps it from the next launch.
        Assert.False(Camera.main.GetComponent<Game>().playerController.canMove);
        Engine.Run(2);
        Assert.False(Shown("Tutorial"));
        Program.Launch();
        Program.Click("Play");
        Assert.False(Shown("Tutorial"));
    }

    [Fact]
    public void TheSkyFollowsTheScore() {
        Program.Launch();
        // Signing in first lets the run report achievements, which ShowAchievementsUI prints at
        // the end.
        Program.Click("SignIn");
        Program.Click("Play");
        game = Camera.main.GetComponent<Game>();
        player = game.playerController;
        Climb(2);
        Assert.Contains(Engine.Active(), o => o.name == "Cloud(Clone)");
        Assert.Contains(Engine.labels, l => l.EndsWith("fps)"));
        Climb(14);
        Assert.True(Shown("Plane(Clone)"));
        // The score is pushed past 50 so the next ten seconds reach the night sky with stars, a
        // sputnik and a darker background.
        game.score = 51;
        Climb(10);
        Assert.Contains(Engine.Active(), o => o.name == "Star(Clone)");
        Assert.True(Shown("Sputnik(Clone)"));
        Assert.True(Camera.main.backgroundColor.b < 0.5f);
        Assert.Contains(GPGSIds.achievement_half_way + ": 100", Printed(Social.ShowAchievementsUI));
    }
}
