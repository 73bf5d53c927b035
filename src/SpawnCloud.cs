/*
 * Spawns a background cloud 5.5 units above the main camera, first after 1.5 seconds and then
 * every 3 seconds. Once the Game score on the main camera exceeds 40, it spawns a star instead.
 */
using UnityEngine;
using System;

public class SpawnCloud : MonoBehaviour
{
    public GameObject[] clouds, stars;
    GameObject gmObj;
    float position;

    // Use this for initialization
    void Start()
    {
        InvokeRepeating("Spawn", 1.5f, 3f);
    }

    void Spawn()
    {
        if (Camera.main.GetComponent<Game>().score > 40)
        {
            // Stars use a narrower x range, -1 to 1, than clouds, which use -2 to 2.
            position = UnityEngine.Random.Range(-1f, 1f);
            gmObj = stars[Mathf.FloorToInt(UnityEngine.Random.Range(0, stars.Length))];
        }
        else
        {
            position = UnityEngine.Random.Range(-2f, 2f);
            gmObj = clouds[Mathf.FloorToInt(UnityEngine.Random.Range(0, clouds.Length))];
        }
        
        Instantiate(gmObj, new Vector3(position, Camera.main.gameObject.transform.position.y + 5.5f), Quaternion.identity);
    }
}
