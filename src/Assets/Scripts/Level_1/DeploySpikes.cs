/*
 * Drops spike prefabs from just above the top edge of the screen on a repeating timer, and
 * switches to a pair of side-by-side spikes after a random number of single drops. SpikeWave waits
 * respawnTime, then calls Spawn or DoubleSpawn depending on spawnDouble. Spawn counts
 * spawnsBeforeDouble down and raises the flag, and DoubleSpawn resets the counter and clears it.
 * Intervals scale with deScale on the camera's DeployBirds, and drops stop while the player is
 * dead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DeploySpikes : MonoBehaviour
{
    public GameObject spike; 
    private float respawnTime;
    /// <summary>
    /// Single drops left before a pair. It is a float but is filled from the integer Random.Range,
    /// so it holds 2 to 4 at start and 1 to 3 after each pair.
    /// </summary>
    private float spawnsBeforeDouble;
    bool spawnDouble = false;

    private Vector2 screenBounds;
    DeployBirds db;
    Player pl;
    DeployClouds dc;

    void Start()
    {
        dc = GameObject.Find("Camera").GetComponent<DeployClouds>();
        pl = GameObject.Find("Ballon").GetComponent<Player>();
        db = GameObject.Find("Camera").GetComponent<DeployBirds>();
        respawnTime = Random.Range(2 * db.deScale,3 * db.deScale);
        spawnsBeforeDouble = Random.Range(2,5);
        screenBounds = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width,Screen.height, Camera.main.transform.position.z));
        StartCoroutine(SpikeWave());
     }
     void Spawn()
    {
        if(!pl.Dead && !dc.Next)
        {
            respawnTime = Random.Range(2.5f * db.deScale, 5 * db.deScale);
            var a = Instantiate(spike) ;
            // Keeps x at least 2 units inside each side edge. With screenBounds.x of 8, the range
            // is -6 to 6.
            a.transform.position = new Vector2(Random.Range(2 + -screenBounds.x, screenBounds.x - 2), screenBounds.y + 2);
            spawnsBeforeDouble--;
            if (spawnsBeforeDouble <= 0)
            {
                spawnDouble = true;
            }
        }    
    }
    void DoubleSpawn()
    {
        if(!pl.Dead)
        {
            spawnsBeforeDouble = Random.Range(1,4);
            var a = Instantiate(spike);
            var b = Instantiate(spike);
            a.transform.position = new Vector2(Random.Range(2 + -screenBounds.x, screenBounds.x - 2), screenBounds.y + 2);
            // The second spike sits 2 units to the right of the first, at the same height.
            b.transform.position = new Vector2(a.transform.position.x + 2, a.transform.position.y);

            if(b.transform.position.x > screenBounds.x)
            {
                b.transform.position = new Vector2(a.transform.position.x - 2, a.transform.position.y);
            }
            spawnDouble = false;
        }
    }
    IEnumerator SpikeWave()
    {
        while(true)
        {
            yield return new WaitForSeconds(respawnTime);
            if(!spawnDouble)
            {
                Spawn();
            }
            else
            {
                DoubleSpawn();
            }
        }
    }
}
