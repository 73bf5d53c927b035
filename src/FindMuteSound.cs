/*
 * Wires its button to toggle sound on the persistent AudioPlayer. Listeners run in the order
 * added, so the flag flips before the icon reads it.
 */
using UnityEngine;
using UnityEngine.UI;

public class FindMuteSound : MonoBehaviour {

    // Use this for initialization
    void Start () {
        GetComponent<Button>().onClick.AddListener(() => {
            GameObject.Find("AudioPlayer").GetComponent<AudioManager>().MuteSound();
        });
        GetComponent<Button>().onClick.AddListener(() => {
            GameObject.Find("AudioPlayer").GetComponent<AudioManager>().MuteSoundChangeIcon();
        });

    }
}
