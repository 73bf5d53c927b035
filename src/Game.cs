/*
 * Runs one round: it finds the player, shows the score, tints the background past 50 points,
 * floats a plane or satellite by, and handles pause and the tutorial. On death, Over offers a
 * single continue through a rewarded ad. A finished ad runs a three-second countdown with time
 * frozen, then makes the player briefly immortal. Otherwise the player drops, and Save writes
 * score and coins before loading the Gameover scene. Player and CameraMove reach this component
 * through Camera.main.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class Game : MonoBehaviour {

    public GameObject player;
    public Player playerController;
    public int maxRender = 10;
    public int ChunkCount;

    public int score;
    public Text scoreCounter;
    public bool gameOver;
    public bool usedContinue;
    public GameObject gameoverScreen;
    public GameObject continueScreen;
    public GameObject pauseScreen;
    public GameObject pauseBtn;
    public bool pause;
    public GameObject tutorial;
    public Text continueTimer;
    public Color firstLayerCol;

    /// <summary>
    /// Lets the half-way achievement be reported at most once per round.
    /// </summary>
    private bool reportProgress = true;
    public GameObject plane;
    public GameObject sputnik;
    void Start () {
        Time.timeScale = 1;
        player = GameObject.FindGameObjectWithTag("Player");
        playerController = player.GetComponent<Player>();

        // Replaces the prefab references with scene instances, which are then repositioned and
        // reused rather than spawned again.
        sputnik = (GameObject)Instantiate(sputnik);
        plane = (GameObject)Instantiate(plane);

        sputnik.SetActive(false);
        plane.SetActive(false);

        Invoke("BackgroundObject", 15f);

        if (PlayerPrefs.HasKey("Tutorial")) {
            tutorial.SetActive(false);
        } else {
            playerController.canMove = false;
            Invoke("Tutorial", 2f);
        }
    }
	
	void Update () {
        if (score > 50) {
            if (reportProgress && Social.localUser.authenticated) {
                reportProgress = false;
                Social.ReportProgress(GPGSIds.achievement_half_way, 100.0f, (bool success) => {
                });
            }
            Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, firstLayerCol, Time.deltaTime);
        }


        scoreCounter.text = score.ToString();
	}

    /// <summary>
    /// First runs at 15 seconds, then reschedules itself every 7 to 10 seconds. Above 30 points the
    /// satellite replaces the plane. Integer Random.Range places it 7, 8 or 9 units above the
    /// camera.
    /// </summary>
    void BackgroundObject() {
        if (score > 30) {
            sputnik.SetActive(true);
            sputnik.transform.position = new Vector3(5, Camera.main.transform.position.y + Random.Range(7, 10));
        } else {
            plane.SetActive(true);
            plane.transform.position = new Vector3(5, Camera.main.transform.position.y + Random.Range(7, 10));
        }
        Invoke("BackgroundObject", Random.Range(7f, 10f));
    }

    public void Pause() {
        // The time scale doubles as the pause state, so the toggle reads it rather than the pause
        // field.
        if (Time.timeScale == 0) {
            pauseScreen.SetActive(false);
            Time.timeScale = 1;
            pause = false;
        } else {
            pauseScreen.SetActive(true);
            Time.timeScale = 0;
            pause = true;
        }

    }

    public void Over() {
        Debug.Log("Game Over");
        pauseBtn.SetActive(false);
        // The continue offer appears at most once per round and only when a rewarded ad is ready;
        // otherwise the round ends at once.
        if (Advertisement.IsReady("rewardedVideo") && !usedContinue) {
            Camera.main.GetComponent<CameraMove>().move = false;
            gameoverScreen.SetActive(true);
            Time.timeScale = 0;
            usedContinue = true;
        } else {
            DontContinue();
        }
    }

    public void Continue() {
        Debug.Log("Continue game");
        ShowOptions options = new ShowOptions();
        options.resultCallback = HandleShowResult;
        Advertisement.Show("rewardedVideo", options);
    }

    void Save() {
        PlayerPrefs.SetInt("Score", score);
        // Coins earned are score divided by 5, rounded down by integer division: a score of 23
        // adds 4.
        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins", 0) + Mathf.FloorToInt(score / 5));
        player = null;
        playerController = null;
        ChunkCount = 0;
        maxRender = 0;
        score = 0;
        // GameOver reads the Score and Coins keys written above when that scene starts.
        SceneManager.LoadScene("Gameover");
    }

    void DontContinue() {
        gameOver = true;
        Debug.Log("Dont Continue");
        gameoverScreen.SetActive(false);
        // Time must run again so the fall and the delayed Save invoke can happen.
        Time.timeScale = 1;
        playerController.canMove = false;
        playerController.scorePoints = false;
        player.GetComponent<Rigidbody2D>().velocity = new Vector2(0, -10);
        Invoke("Save", 0.7f);
    }

    /// <summary>
    /// Waits on unscaled time because the time scale is still 0 here. It shows 3, 2, 1 for one real
    /// second each, then resumes play.
    /// </summary>
    IEnumerator Timer() {
        bool done = false;
        while (!done) {
            for (int i = 3; i > 0; i--) {
                continueTimer.text = i.ToString();
                var time = Time.unscaledTime + 1f;
                while(Time.unscaledTime<time){
                    yield return null;
                }
            }
            done = true;
        }
        continueScreen.SetActive(false);
        Camera.main.GetComponent<CameraMove>().move = true;
        // Player.Immortal gives three seconds without dying after the resume.
        playerController.SendMessage("Immortal");
        Time.timeScale = 1;
        pauseBtn.SetActive(true);
    }

    void HandleShowResult(ShowResult result) {
        switch (result) {
            case ShowResult.Finished:
                Debug.Log("Video completed. Continuing game.");
                gameoverScreen.SetActive(false);
                continueScreen.SetActive(true);
                StartCoroutine("Timer");
                break;
            // Skipped and Failed only log, so the game-over screen stays up with time stopped.
            case ShowResult.Skipped:
                Debug.LogWarning("Video was skipped.");
                break;
            case ShowResult.Failed:
                Debug.LogError("Video failed to show.");
                break;
        }
    }

    void Tutorial() {
        tutorial.SetActive(false);
        playerController.canMove = true;
        // Presence of the key marks the tutorial as seen, so Start hides it on later rounds.
        PlayerPrefs.SetInt("Tutorial", 0);
    }

    public void Home() {
        SceneManager.LoadScene("Menu");
    }
}
