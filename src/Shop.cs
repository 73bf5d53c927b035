/*
 * Runs the skin shop screen. It steps through item_name, item_sprite and item_price together using
 * one shared skin index, and it stores coins, purchases and the chosen skin in PlayerPrefs. Next
 * and Prev move the index and call Change, which updates the title and image and then calls
 * Refresh. Refresh rewires the single button to Buy or to Select, depending on whether a
 * boughtSkin key exists for the item. Purchases and rewarded ads change coins and save them at
 * once, and Update copies coins into the balance text every frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;

public class Shop : MonoBehaviour
{
    public Text balance;
    public int coins;

    int selectedSkin;
    int skin;

    public Text title;
    public Image skinImg;
    public Text price;
    public GameObject btn;

    /// <summary>
    /// All three item arrays are indexed by the same skin value and must have the same length; Next
    /// and Prev bound the index by item_name only.
    /// </summary>
    public string[] item_name;
    public Sprite[] item_sprite;
    public int[] item_price;

    public GameObject popup;
    public Text popup_text;

    void Start()
    {
        // Ownership is tested with HasKey rather than by value, so writing 0 here marks skin 0 as
        // owned from the start.
        PlayerPrefs.SetInt("boughtSkin0", 0);
        coins = PlayerPrefs.GetInt("Coins");
        selectedSkin = PlayerPrefs.GetInt("SelectedSkin");

        title.text = item_name[0];
        skinImg.sprite = item_sprite[0];

        // Only item 0 is shown at start, and it is always owned. It therefore reads Selected, or,
        // when another skin is chosen, Bought with Select wired to the button.
        if (selectedSkin == 0)
        {
            price.text = "Selected";
        }
        else
        {
            price.text = "Bought";
            btn.GetComponent<Button>().onClick.AddListener(() => Select());
        }
    }

    void Update()
    {
        balance.text = coins.ToString();
    }

    public void Next()
    {
        // GetUpperBound(0) is Length - 1, so with three items the index runs 0, 1, 2 and then
        // wraps back to 0.
        if (skin < item_name.GetUpperBound(0))
        {
            skin++;
        }
        else
        {
            skin = 0;
        }
        Change();
    }

    public void Prev()
    {
        if (skin > 0)
        {
            skin--;
        }
        else
        {
            skin = item_name.GetUpperBound(0);
        }
        Change();
    }

    void Change()
    {
        title.text = item_name[skin];
        skinImg.sprite = item_sprite[skin];

        Refresh();
    }

    void Buy()
    {
        Debug.Log("Buy item with id " + skin.ToString());
        // Example: with 30 coins and a price of 50 the result is -20, so the purchase is refused
        // with a popup and nothing is saved.
        int newBalance = coins - item_price[skin];
        if (newBalance >= 0)
        {
            coins = newBalance;
            PlayerPrefs.SetInt("Coins", coins);
            // The stored value is ignored; the presence of the key is what records ownership for
            // Refresh.
            PlayerPrefs.SetInt("boughtSkin" + skin.ToString(), 0);
            // A bought skin is selected straight away.
            PlayerPrefs.SetInt("SelectedSkin", skin);
            selectedSkin = skin;

            // Achievement calls are skipped when no user is signed in, and their callbacks ignore
            // the success flag.
            if (Social.localUser.authenticated)
            {
                Social.ReportProgress(GPGSIds.achievement_shopping_time, 100.0f, (bool success) => {
                });
            }
            
            if (Social.localUser.authenticated)
            {
                // Advances the collector achievement by one step per purchase.
                GooglePlayGames.PlayGamesPlatform.Instance.IncrementAchievement(GPGSIds.achievement_collector, 1, (bool success) =>
                {
                });
            }
            Refresh();
        }

        else
        {
            ShowPopup("Not enough money!");
        }
    }

    void Select()
    {

        Debug.Log("Selected item with id " + skin.ToString());
        PlayerPrefs.SetInt("SelectedSkin", skin);
        selectedSkin = PlayerPrefs.GetInt("SelectedSkin");
        Refresh();
    }

    /// <summary>
    /// Called after every change of index or ownership so that the button's single listener matches
    /// the state of the shown item.
    /// </summary>
    void Refresh()
    {
        if (PlayerPrefs.HasKey("boughtSkin" + skin.ToString()))
        {
            //to make sure that is removed from buying event
            btn.GetComponent<Button>().onClick.RemoveAllListeners();

            btn.GetComponent<Button>().onClick.AddListener(() => Select());
            btn.GetComponentInChildren<Text>().text = "Select";

            if (skin == selectedSkin)
            {
                price.text = "Selected";
            }
            else
            {
                price.text = "Bought";
            }
        }

        else
        {
            price.text = item_price[skin].ToString();
            //to make sure that is removed from selecting event
            btn.GetComponent<Button>().onClick.RemoveAllListeners();

            btn.GetComponent<Button>().onClick.AddListener(() => Buy());
            btn.GetComponentInChildren<Text>().text = "Buy";
        }
    }

    //Reward
    public void GetCoin()
    {
        // Shows the rewarded video only when the ad service reports it ready; HandleShowResult
        // then receives the outcome.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            ShowOptions options = new ShowOptions();
            options.resultCallback = HandleShowResult;

            Advertisement.Show("rewardedVideo", options);
        }
        else
        {
            ShowPopup("No ads avaible. Try later.");
        }
    }

    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                // Only a fully watched video pays; the 10 coins are saved at once so they survive
                // leaving the scene.
                coins += 10;
                PlayerPrefs.SetInt("Coins", coins);
                ShowPopup("You earned 10 coins!");
                break;
            case ShowResult.Skipped:
                Debug.LogWarning("Video was skipped.");
                break;
            case ShowResult.Failed:
                Debug.LogError("Video failed to show.");
                break;
        }
    }

    public void Menu()
    {
        SceneManager.LoadScene("Menu");
    }

    void ShowPopup(string text)
    {
        popup_text.text = text;
        popup.SetActive(true);
    }

    public void ClosePopup()
    {
        popup.SetActive(false);
    }
}
