/*
 * Every half second while enabled, hides its object once it is more than 6 units below the camera.
 */
using UnityEngine;

public class Destroy : MonoBehaviour {

    private void OnEnable() {
        InvokeRepeating("DestroyObj", 0.5f, 0.5f);
    }

    void DestroyObj() {
		if (Camera.main.transform.position.y -6 > transform.position.y) {
			gameObject.SetActive(false);
		}
	}

    private void OnDisable() {
        CancelInvoke();
    }
}
