/*
 * Generates an endless vertical level from object pools. Start builds pools of inactive wall and
 * obstacle instances, and Update calls SpawnChunk whenever the main camera climbs past nextCamPos.
 * Each chunk runs ten rounds of InstantiateWall and SpawnObstacles. InstantiateWall reactivates
 * pooled walls as left and right rows at yPos. SpawnObstacles steps through a randomly drawn
 * pattern of left and right obstacles placed at yPosObs. This class creates objects only in Start,
 * so how far the level can run ahead is bounded by the pool sizes. yPos, yPosObs, obstacleId and
 * iterator carry state from one call to the next.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class RenderLevel : MonoBehaviour
{

    /// <summary>
    /// Inset in screen pixels from each side edge where the wall columns sit; Start converts it to
    /// the world x values xPosL and xPosR.
    /// </summary>
    private const int tileWidth = 38;
    /// <summary>
    /// InstantiateWall and InstantiateObstacle use these counts as loop bounds over the pools built
    /// in Start, so they must not change after Start has run.
    /// </summary>
    public int pooledWallsAmount = 40;
    public int pooledObstaclesAmount = 4;

    List<GameObject> walls;
    List<GameObject> obstaclesLeft;
    List<GameObject> obstaclesRight;

    /// <summary>
    /// Index 0 is the player's platform, placed once in Start; indices 1 and up are the wall
    /// prefabs drawn into the pool, so at least two entries are needed.
    /// </summary>
    public GameObject[] Elements;
	public GameObject[] ObstaclesLeft;
	public GameObject[] ObstaclesRight;

    Camera cam;
    public float xPosR;
    public float xPosL;
    float yPos;
    /// <summary>
    /// Height of the next obstacle: it starts at 7.5 and rises 4.5 per placed obstacle, giving 7.5,
    /// 12, 16.5 and so on.
    /// </summary>
    float yPosObs = 7.5f;
    float zPos;
    int block;

    /// <summary>
    /// Current pattern: row r holds a pool index in column 0 and a side in column 1 (0 left, 1
    /// right). It starts empty so that the first SpawnObstacles call draws a pattern.
    /// </summary>
    int[,] obstacleId = new int[0, 0];
    /// <summary>
    /// Row of obstacleId to place next.
    /// </summary>
    int iterator = 0;

    bool canSpawnObstacles;

    /// <summary>
    /// Camera height that triggers the next chunk; it starts at 0 and grows by 5 per chunk.
    /// </summary>
    float nextCamPos;

    enum Pattern
    {
        LeftRight,
        RightLeft,
        DoubleCross,
    }
    /// <summary>
    /// Picks a uniformly random member of enum T; the integer Random.Range excludes its maximum, so
    /// the index runs from 0 to Length - 1.
    /// </summary>
    static T GetPattern<T>()
    {
        var v = Enum.GetValues(typeof(T));
        return (T)v.GetValue(UnityEngine.Random.Range(0, v.Length));
    }

    Pattern pattern;

    void Start()
    {
        cam = GetComponent<Camera>();

        xPosL = 0;
        xPosR = Mathf.Abs(xPosL);

        // Instantiate second platform, the player's one
        Instantiate(Elements[0], cam.ScreenToWorldPoint(new Vector3(cam.pixelWidth / 2, 60f, cam.nearClipPlane)), Quaternion.identity);
        // yPos is still 0 at this point, so this gives the world y of screen row 0, where the
        // first wall row goes.
        yPos = cam.ScreenToWorldPoint(new Vector3(0, yPos, 0)).y;

        // Cache the positions
        xPosL = cam.ScreenToWorldPoint(new Vector3(tileWidth, 0, 0)).x;
        xPosR = cam.ScreenToWorldPoint(new Vector3(cam.pixelWidth - tileWidth, 0, 0)).x;
        // World depth of the near clip plane, used as the z of every obstacle.
        zPos = cam.ScreenToWorldPoint(new Vector3(0, 0, cam.nearClipPlane)).z;

        // canSpawnObstacles starts false, so this single toggle sets it to true half a second
        // after Start.
        Invoke("canSpawnObstaclesSwitch", 0.5f);

        walls = new List<GameObject>();
        for (var i = 0; i < pooledWallsAmount; i++)
        {
            // The integer Range skips index 0, the platform; with four Elements, for example, the
            // pool draws from indices 1, 2 and 3.
            int rand = Mathf.FloorToInt(UnityEngine.Random.Range(1, Elements.Length));
            GameObject newWall = (GameObject)Instantiate(Elements[rand]);
            newWall.SetActive(false);
            walls.Add(newWall);
        }

        obstaclesLeft = new List<GameObject>();
        obstaclesRight = new List<GameObject>();
        for (var i = 0; i < pooledObstaclesAmount; i++)
        {
            // Each slot gets its random prefab once, and reactivating the slot later reuses that
            // same prefab.
            int rand = Mathf.FloorToInt(UnityEngine.Random.Range(0, ObstaclesLeft.Length));
            GameObject newObs = (GameObject)Instantiate(ObstaclesLeft[rand]);
            newObs.SetActive(false);
            obstaclesLeft.Add(newObs);

            rand = Mathf.FloorToInt(UnityEngine.Random.Range(0, ObstaclesRight.Length));
            newObs = (GameObject)Instantiate(ObstaclesRight[rand]);
            newObs.SetActive(false);
            obstaclesRight.Add(newObs);
        }
    }

    /// <summary>
    /// Places one left and one right wall on the same row. A slot is taken only if the next slot is
    /// also free. yPos advances by 1.5 only when the row was placed, so a full pool leaves no gap.
    /// </summary>
    void InstantiateWall()
    {
        // Stops one short of the end because each check also reads walls[i + 1].
        for (var i = 0; i < pooledWallsAmount - 1; i++)
        {
            if (!walls[i].activeInHierarchy && !walls[i + 1].activeInHierarchy)
            {
                walls[i].transform.position = new Vector3(xPosL, yPos);
                walls[i].SetActive(true);
                break;
            }
        }
       
        // The search runs again after the left wall has been activated, so the right wall takes a
        // later slot.
        for (var i = 0; i < pooledWallsAmount - 1; i++)
        {
            if (!walls[i].activeInHierarchy && !walls[i + 1].activeInHierarchy)
            {
                walls[i].transform.position = new Vector3(xPosR, yPos);
                walls[i].SetActive(true);
                yPos += 1.5f;
                break;
            }
        }
    }

    /// <summary>
    /// Activates the first inactive obstacle in the pool for the given side (0 is left, any other
    /// value is right) at x 0 and height yPosObs. If no obstacle is free, nothing is placed and
    /// yPosObs does not move.
    /// </summary>
    void InstantiateObstacle(int id, int side)
    {
        if (side == 0)
        {
            for (var i = 0; i < pooledObstaclesAmount; i++)
            {
                if (!obstaclesLeft[i].activeInHierarchy && !obstaclesLeft[i].activeInHierarchy)
                {
                    obstaclesLeft[i].transform.position = new Vector3(0, yPosObs, zPos);
                    obstaclesLeft[i].SetActive(true);
                    yPosObs += 4.5f;
                    break;
                }
            }
        }
        else
        {
            for (var i = 0; i < pooledObstaclesAmount; i++)
            {
                if (!obstaclesRight[i].activeInHierarchy && !obstaclesRight[i].activeInHierarchy)
                {
                    obstaclesRight[i].transform.position = new Vector3(0, yPosObs, zPos);
                    obstaclesRight[i].SetActive(true);
                    yPosObs += 4.5f;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Lays up to ten rows, as many as the pool has free walls for, each time the camera trigger
    /// moves 5, so walls stay ahead of the camera.
    /// </summary>
    void SpawnChunk()
    {
        for (var i = 0; i < 10; i++)
        {
            InstantiateWall();
            SpawnObstacles();
        }
        // The trigger moves once per chunk, so a camera jump of more than 5 still spawns at most
        // one chunk per frame and catches up over later frames.
        nextCamPos += 5f;
    }

    void SpawnObstacles()
    {
        // Once iterator has passed the last row the pattern is dropped, and the empty array
        // forces a new draw below.
        if (obstacleId.GetUpperBound(0) < iterator)
        {
            // Trace for a two-row pattern: GetUpperBound(0) is 1 and iterator goes 0, 1, 2; at 2
            // the pattern is dropped. The initial 0-by-0 array has an upper bound of -1, so the
            // very first call also lands here.
            iterator = 0;
            obstacleId = new int[0, 0];
        }

      
        // A pattern is drawn only when no rows remain, so its rows are spread over successive
        // calls, one per wall row.
        if (obstacleId.Length == 0)
        {
            pattern = GetPattern<Pattern>();
       
            switch (pattern)
            {
                case Pattern.LeftRight:
                    // Two rows: left, then right.
                    obstacleId = new int[2,2];
                    obstacleId[0,0] = Mathf.FloorToInt(UnityEngine.Random.Range(0, obstaclesLeft.Count));
                    obstacleId[0,1] = 0;

                    obstacleId[1,0] = Mathf.FloorToInt(UnityEngine.Random.Range(0, obstaclesRight.Count));
                    obstacleId[1,1] = 1;
                    break;

                case Pattern.RightLeft:
                    obstacleId = new int[2, 2];
                    obstacleId[0,0] = Mathf.FloorToInt(UnityEngine.Random.Range(0, obstaclesRight.Count));
                    obstacleId[0,1] = 1;

                    obstacleId[1,0] = Mathf.FloorToInt(UnityEngine.Random.Range(0, obstaclesLeft.Count));
                    obstacleId[1,1] = 0;
                    break;

                case Pattern.DoubleCross:
                    // Four rows alternating left, right, left, right.
                    obstacleId = new int[4, 2];
                    obstacleId[0,0] = Mathf.FloorToInt(UnityEngine.Random.Range(0, obstaclesLeft.Count));
                    obstacleId[0,1] = 0;

                    obstacleId[1,0] = Mathf.FloorToInt(UnityEngine.Random.Range(0, obstaclesRight.Count));
                    obstacleId[1,1] = 1;

                    obstacleId[2,0] = Mathf.FloorToInt(UnityEngine.Random.Range(0, obstaclesLeft.Count));
                    obstacleId[2,1] = 0;

                     obstacleId[3,0] = Mathf.FloorToInt(UnityEngine.Random.Range(0, obstaclesRight.Count));
                     obstacleId[3,1] = 1;
                    break;
            }
        }

        if(obstacleId.Length > 0){
            if(obstacleId[iterator,1] == 0)
            {
                    InstantiateObstacle(obstacleId[iterator,0], 0);
            } else {
                    InstantiateObstacle(obstacleId[iterator,0], 1);
            }
                 
            // Moves past the last row too, so the next call drops the pattern before a lookup.
            iterator++;
        }
    }

    
	void Update () {
        // Reads Camera.main rather than the cam field, so the trigger follows whichever camera is
        // tagged main.
        if (Camera.main.transform.position.y >= nextCamPos)
        {
            SpawnChunk();
        }
    }

    /// <summary>
    /// Invoke in Start calls this by its name, so renaming the method means changing that string as
    /// well.
    /// </summary>
    void canSpawnObstaclesSwitch()
    {
        canSpawnObstacles = !canSpawnObstacles;
    }
}
