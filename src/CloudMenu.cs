using UnityEngine;

public class CloudMenu : MonoBehaviour {

    Vector3 dir;
    public int speed;

    // Use this for initialization
    void Start () {
        dir = Vector3.up;
        // Flips direction every 3.8 seconds, so the cloud bobs up and down around its start.
        InvokeRepeating("DirChange", 3.8f, 3.8f);
    }
	
	// Update is called once per frame
	void Update () {
        transform.Translate(dir * Time.deltaTime * speed);
	}

    void DirChange() {
        if (dir == Vector3.down) {
            dir = Vector3.up;
        } else {
            dir = Vector3.down;
        }
    }
}
