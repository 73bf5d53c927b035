/*
 * Keeps one music player alive across scene loads and picks one of two tracks at random. It
 * mirrors two mute flags stored in PlayerPrefs onto the Sound and Music button icons of whichever
 * scene is loaded. Buttons elsewhere call a toggle method and then the matching icon method. A
 * flag counts as set when its key exists, whatever value it holds.
 */
using UnityEngine;
using UnityEngine.UI;

public class AudioManager : MonoBehaviour {

    private AudioSource audio;
    public Sprite[] icons;
    public AudioClip[] clips;
    /// <summary>
    /// Index into clips. It is drawn again on every scene load but only used when nothing is
    /// already playing.
    /// </summary>
    int clipId;

    /// <summary>
    /// Static, so it survives scene loads and marks that the first instance has taken the role;
    /// later copies destroy themselves.
    /// </summary>
    private static bool created = false;

    void Awake() {
        if (!created) {
            DontDestroyOnLoad(this.gameObject);
            created = true;
            // The scene that the game starts with gets no OnLevelWasLoaded, and it is build index 0.
            OnLevelWasLoaded(0);
        } else {
            Destroy(this.gameObject);
        }
        
    }

    void OnLevelWasLoaded(int level) {

        // Integer Random.Range excludes the upper bound, so this yields 0 or 1, and clips needs at
        // least two entries.
        clipId = Random.Range(0,2);
        Debug.Log(clipId);

        audio = GetComponent<AudioSource>();
        if (PlayerPrefs.HasKey("SoundMuted")) {
            GameObject.Find("Sound").GetComponent<Image>().sprite = icons[1];
        }
        else {
            GameObject.Find("Sound").GetComponent<Image>().sprite = icons[0];
        }

        if (PlayerPrefs.HasKey("MusicMuted")) {
            audio.mute = true;
            GameObject.Find("Music").GetComponent<Image>().sprite = icons[3];
        }
        else {
            audio.mute = false;
            GameObject.Find("Music").GetComponent<Image>().sprite = icons[2];
        }

        // Keeps the current track running across scenes instead of restarting it on every load.
        if (!audio.isPlaying) {
            audio.clip = clips[clipId];
            audio.Play();
        }
    }

    public void MuteSound() {
        if (PlayerPrefs.HasKey("SoundMuted")) {
            Debug.Log("Unmute Sound");
            PlayerPrefs.DeleteKey("SoundMuted");
        }else {
            Debug.Log("Mute Sound");
            // Only the key's presence matters. Player and MeteorShower read it when they start, so
            // the change reaches sound effects from then on.
            PlayerPrefs.SetInt("SoundMuted", 0);
        }
    }

    public void MuteMusic() {
        if (PlayerPrefs.HasKey("MusicMuted")) {
            Debug.Log("Unmute Music");
            audio.mute = false;
            PlayerPrefs.DeleteKey("MusicMuted");
        }
        else {
            Debug.Log("Mute Music");
            audio.mute = true;
            PlayerPrefs.SetInt("MusicMuted", 0);
        }
    }

    public void MuteSoundChangeIcon() {
        if (PlayerPrefs.HasKey("SoundMuted")) {
            GameObject.Find("Sound").GetComponent<Image>().sprite = icons[1];
        }
        else {
            GameObject.Find("Sound").GetComponent<Image>().sprite = icons[0];
        }
    }

    public void MuteMusicChangeIcon() {
        if (PlayerPrefs.HasKey("MusicMuted")) {
            GameObject.Find("Music").GetComponent<Image>().sprite = icons[3];
        }
        else {
            GameObject.Find("Music").GetComponent<Image>().sprite = icons[2];
        }
    }

}
