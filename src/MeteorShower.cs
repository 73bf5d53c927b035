/*
 * Every 5 seconds after the first 10, shows a warning on one side. After 1.5 more seconds it drops
 * a single reused meteor from 7 units above the camera on that side, and hides it once it is 5
 * units below. The side follows the player's direction when the warning appears: 1 means the left
 * warning and a spawn 1 unit inside the left bound.
 */
using UnityEngine;

public class MeteorShower : MonoBehaviour {

    public GameObject meteor, warning_left, warning_right;
    Player player;
    int freezed_dir;
    float lPos, rPos;
    bool muteSound;
    AudioSource sfx;


    // Use this for initialization
    void Start () {
        // Read once, so toggling sound during a round does not change the warning sound.
        muteSound = PlayerPrefs.HasKey("SoundMuted");
        sfx = GetComponent<AudioSource>();
        InvokeRepeating("Prepare", 10, 5);
        player = GetComponent<Game>().playerController;
        lPos = GetComponent<RenderLevel>().xPosL;
        rPos = GetComponent<RenderLevel>().xPosR;
        meteor = (GameObject)Instantiate(meteor);
        meteor.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
        if (meteor.transform.position.y < Camera.main.transform.position.y - 5) {
            meteor.SetActive(false);
        }
	}

    void Prepare() {

        if (!muteSound) sfx.Play();

        if (player.direction == 1) {
            warning_left.SetActive(true);
        } else {
            warning_right.SetActive(true);
        }
        freezed_dir = player.direction;
        Invoke("Spawn", 1.5f);
    }

    void Spawn() {
        meteor.SetActive(true);
        if (freezed_dir == 1) {
            meteor.transform.position = new Vector3(lPos+1f, Camera.main.transform.position.y + 7f);
        } else {
            meteor.transform.position = new Vector3(rPos-1f, Camera.main.transform.position.y + 7f);
        }

        DeactivateWarning();

    }

    void DeactivateWarning() {
        warning_left.SetActive(false);
        warning_right.SetActive(false);
    }
}
