/*
 * Follows the player vertically, 3 units above and at x 0, while move stays true.
 */
using UnityEngine;

public class CameraMove : MonoBehaviour {

    public bool move = true;
	void Update () {
        if (move) {
            transform.position = new Vector3(0, Camera.main.GetComponent<Game>().player.transform.position.y + 3, -10);
        }
	}
}
