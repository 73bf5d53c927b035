/*
 * Decides on each shop visit whether to show a rewarded-ad offer, and grants the reward. A
 * PlayerPrefs counter tracks visits. The character offer is used while the FirstTime key is
 * missing, and the coin offer after that.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class Promotion : MonoBehaviour {

    public GameObject Promo;
    public Sprite[] Item_images;
    public Text Promo_text;
    public Image Promo_image;
    int Promo_id;

	// Use this for initialization
	void Start () {
        Debug.Log(PlayerPrefs.GetInt("ShopEntered"));
		if(Advertisement.IsReady()) {
			if (!PlayerPrefs.HasKey("FirstTime")) {
				// Forcing the counter to 3 makes the character offer appear on every visit with an
				// ad ready until that reward is claimed, since only claiming it sets FirstTime.
				PlayerPrefs.SetInt("ShopEntered", 3);
				Promo_id = 0;
			} else {
				Promo_id = 1;
			}

			// After that, the coin offer appears on every third visit: the first one with an ad ready
			// once the counter has reached 3.
			if (PlayerPrefs.GetInt("ShopEntered", 0) >= 3) {
				switch (Promo_id) {
					case 0:
						Promo_text.text = "Watch a video and get this character for free!";
						Promo_image.sprite = Item_images[0];
						break;
                    case 1:
                        Promo_text.text = "Watch a video and get 15 coins for free!";
                        Promo_image.gameObject.SetActive(false);
                        break;
				}
				
                // Reset to 0 here and raised to 1 below, so the count restarts after each offer
                // shown.
                PlayerPrefs.SetInt("ShopEntered", 0);
				Promo.SetActive(true);
			}
		}
        // Counts every visit, including ones with no ad ready.
        PlayerPrefs.SetInt("ShopEntered", PlayerPrefs.GetInt("ShopEntered", 0) + 1);
    }
	
	public void ShowAd() {
		ShowOptions options = new ShowOptions();
		options.resultCallback = HandleShowResult;
		Advertisement.Show("rewardedVideo", options);
	}

	public void ClosePopup() {
		Promo.SetActive(false);
	}

	void HandleShowResult(ShowResult result) {
		switch (result) {
			case ShowResult.Finished:
				switch (Promo_id) {
					case 0:
						PlayerPrefs.SetInt("boughtSkin4", 0);
                        PlayerPrefs.SetInt("SelectedSkin", 4);
						if (!PlayerPrefs.HasKey("FirstTime")) {
							PlayerPrefs.SetInt("FirstTime", 0);
						}
						// Reloading the scene refreshes the shop with the new skin or coin
						// balance.
						SceneManager.LoadScene(SceneManager.GetActiveScene().name);
						break;
					case 1:
                        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins", 0) + 15);
                        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
                        break;
				}
				// Reward player
				break;
			case ShowResult.Skipped:
				Debug.LogWarning("Video was skipped.");
				break;
			case ShowResult.Failed:
				Debug.LogError("Video failed to show.");
				break;
		}
	}
}
