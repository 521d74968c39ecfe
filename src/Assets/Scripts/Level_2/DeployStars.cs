/*
 * Drops three star prefabs from above the screen, each on its own coroutine with its own interval.
 * Each interval is drawn between deScale and 1.5 times deScale from the camera's DeployBirds, and
 * it is drawn again after every spawn, so the three streams drift apart over time. Each star gets
 * a random x kept one unit inside each side edge and starts two units above the top.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DeployStars : MonoBehaviour
{
    public GameObject star1;
    public GameObject star2;
    public GameObject star3;

    private float respawnTime1;
    private float respawnTime2;
    private float respawnTime3;
    private Vector2 screenBounds;
    DeployBirds db;
    // Start is called before the first frame update
    void Start()
    {
        db = GameObject.Find("Camera").GetComponent<DeployBirds>();
        // The first delays are drawn before any coroutine starts. With a deScale of 2, each lies
        // between 2 and 3 seconds.
        respawnTime1 = Random.Range(db.deScale, 1.5f * db.deScale);
        respawnTime2 = Random.Range(db.deScale, 1.5f * db.deScale);
        respawnTime3 = Random.Range(db.deScale, 1.5f * db.deScale);
        screenBounds = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, Camera.main.transform.position.z));

        StartCoroutine(StarWave1());
        StartCoroutine(StarWave2());
        StartCoroutine(StarWave3());
    }

    void Spawn1()
    {
        respawnTime1 = Random.Range(db.deScale, 1.5f * db.deScale);
        var a = Instantiate(star1);
        a.transform.position = new Vector2(Random.Range(-screenBounds.x + 1, screenBounds.x - 1), screenBounds.y + 2);
    }
    void Spawn2()
    {
        respawnTime2 = Random.Range(db.deScale, 1.5f * db.deScale);
        var a = Instantiate(star2);
        a.transform.position = new Vector2(Random.Range(-screenBounds.x + 1, screenBounds.x - 1), screenBounds.y + 2);
    }
    void Spawn3()
    {
        respawnTime3 = Random.Range(db.deScale, 1.5f * db.deScale);
        var a = Instantiate(star3);
        a.transform.position = new Vector2(Random.Range(-screenBounds.x + 1, screenBounds.x - 1), screenBounds.y + 2);
    }

    IEnumerator StarWave1()
    {
        while (true)
        {
            // Reads respawnTime1 again on every pass, so it picks up the value that Spawn1 just
            // drew.
            yield return new WaitForSeconds(respawnTime1);
            Spawn1();
        }
    }
    IEnumerator StarWave2()
    {
        while (true)
        {
            yield return new WaitForSeconds(respawnTime2);
            Spawn2();
        }
    }
    IEnumerator StarWave3()
    {
        while (true)
        {
            yield return new WaitForSeconds(respawnTime3);
            Spawn3();
        }
    }
}
