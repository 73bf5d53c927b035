/*
 * Main menu: shows the coin balance and switches scenes. It also manages Google Play Games
 * sign-in, storing in PlayerPrefs whether to sign in automatically next time.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class Menu : MonoBehaviour {

    public Text coinBalance;
    public Text signInBtn;

    bool auth;

    private void Awake() {
        if (!Social.localUser.authenticated) {
            // The platform is activated before any Social call so that those calls go to Google
            // Play Games.
            GooglePlayGames.PlayGamesPlatform.Activate();

            if (PlayerPrefs.HasKey("AutomatedSignIn")) {
                SignIn(true);
            }
        }
    }

    // Use this for initialization
    void Start () {
        Time.timeScale = 1;
        coinBalance.text = PlayerPrefs.GetInt("Coins", 0).ToString();
        if (Social.localUser.authenticated) {
            signInBtn.text = "Sign Out";
        }
    }

    public void Play() {
        SceneManager.LoadScene("Game");
    }

    public void Shop() {
        SceneManager.LoadScene("Shop");
    }

    public void Achievments() {
        if (Social.localUser.authenticated) {
            Social.ShowAchievementsUI();
        } else {
            SignIn(false);
        }
    }

    /// <summary>
    /// Acts as a toggle: when already signed in, it signs out and clears the automatic sign-in
    /// flag. Only a successful sign-in with auto true sets that flag, so signing in from the
    /// achievements button leaves it unchanged.
    /// </summary>
    public void SignIn(bool auto = true) {
        if (!Social.localUser.authenticated) {
            // authenticate user:
            Social.localUser.Authenticate((bool success) => {
                if (success) {
                    if (auto) {
                        PlayerPrefs.SetInt("AutomatedSignIn", 0);
                    }
                    
                    signInBtn.text = "Sign Out";
                    Debug.Log("LoggedIn");
                } else {
                    Debug.Log("Login Failure");
                }

            });
        } else {
            GooglePlayGames.PlayGamesPlatform.Instance.SignOut();
            PlayerPrefs.DeleteKey("AutomatedSignIn");
            signInBtn.text = "Sign In";
        }
    }

    public void Wipe() {
        // Clears every stored key, including coins, high score, skins, mute settings and the
        // tutorial flag.
        PlayerPrefs.DeleteAll();
    }
}
