using UnityEngine;

public class CloudMovement : MonoBehaviour {

    float speed;

	// Use this for initialization
	void Start () {
        speed = 5;
	}
	
	// Update is called once per frame
	void Update () {
        // Speed is set in Start, not the inspector, so it is always 5 units per second upward.
        transform.Translate(Vector3.up * speed * Time.deltaTime);
	}
}
