/*
 * Spawns collectible points above the view from a timer coroutine, but only while the player lives
 * and no level transition is flagged.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DeployPoints : MonoBehaviour
{
    public GameObject point;
    private float respawnTime;
    private Vector2 screenBounds;
    private DeployBirds db;
    private Player pl;
    private DeployClouds dc;
    void Start()
    {
        dc = GameObject.Find("Camera").GetComponent<DeployClouds>();
        pl = GameObject.Find("Ballon").GetComponent<Player>();
        db = GameObject.Find("Camera").GetComponent<DeployBirds>();
        // The interval is 0.3 to 0.5 times deScale, e.g. 1.26 to 2.1 s at the initial 4.2, and it
        // shrinks as DeployBirds lowers deScale. It is drawn again only when a spawn goes ahead.
        respawnTime = Random.Range(0.3f*db.deScale,0.5f*db.deScale);
        screenBounds = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, Camera.main.transform.position.z));
        StartCoroutine(PointWave());
    }

    void Spawn() { 
        if(!pl.Dead && dc.Next == false){
            respawnTime = Random.Range(0.3f*db.deScale,0.5f*db.deScale);
            GameObject a = Instantiate(point);
            a.transform.position = new Vector2(Random.Range(-screenBounds.x,screenBounds.x), screenBounds.y + 2);
        }
    }
    IEnumerator PointWave() {
        while (true) {
            yield return new WaitForSeconds(respawnTime);
            Spawn();
        }
    }
}
