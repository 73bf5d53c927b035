/*
 * Shows the last round's score, coin balance and best score, and updates the stored high score.
 * When the user is signed in, it also submits the score to a leaderboard and reports achievements.
 * It reads the Score and Coins keys that Game.Save writes just before loading this scene.
 */
using UnityEngine;
using UnityEngine.UI;   
using UnityEngine.SceneManagement;

public class GameOver : MonoBehaviour {

    public GameObject leaderboard;
    public Text score;
    public Text highscore;
    public Text coins;
    
    public int scorePoints;
    public int coinsBalance;

	// Use this for initialization
	void Start () {

        scorePoints = PlayerPrefs.GetInt("Score");
        coinsBalance = PlayerPrefs.GetInt("Coins");

        if (Social.localUser.authenticated) {
            Social.ReportScore(scorePoints, GPGSIds.leaderboard_leaderboards, (bool success) => {
            });
            // Adds the round's score to one incremental achievement; the next call adds one per
            // game played.
            GooglePlayGames.PlayGamesPlatform.Instance.IncrementAchievement(GPGSIds.achievement_pixel_addict, scorePoints, (bool success) => {
            });
            GooglePlayGames.PlayGamesPlatform.Instance.IncrementAchievement(GPGSIds.achievement_pixel_square_meter, 1, (bool success) => {
            });

            // The thresholds are checked independently, so a score of 120 unlocks both the 25 and
            // 100 meter achievements.
            if (scorePoints >= 25) {
                Social.ReportProgress(GPGSIds.achievement_25_meters, 100.0f, (bool success) => {
                });
            }
            if (scorePoints >= 100) {
                Social.ReportProgress(GPGSIds.achievement_100_meters, 100.0f, (bool success) => {
                });
            }
            if (scorePoints >= 250) {
                Social.ReportProgress(GPGSIds.achievement_250_meters, 100.0f, (bool success) => {
                });
            }
        } else {
            // Without sign-in, the leaderboard button gets no click handlers and is dimmed to
            // alpha 150 of 255.
            leaderboard.GetComponent<Button>().onClick.RemoveAllListeners();
            leaderboard.GetComponent<Image>().color = new Color32(255,255,255,150);
        }

        


        if (scorePoints > PlayerPrefs.GetInt("Highscore", 0)) {
            PlayerPrefs.SetInt("Highscore", scorePoints);
        }

        score.text = scorePoints.ToString();
        coins.text = coinsBalance.ToString();
        highscore.text = PlayerPrefs.GetInt("Highscore", 0).ToString();
	}


    public void Menu() {
        SceneManager.LoadScene("Menu");
    }

    public void Leaderbords() {
        Social.ShowLeaderboardUI();
    }
}
