/*
 * Spawns birds from a timer coroutine and raises difficulty as the score grows, through inScale
 * and deScale, which Bird, Cloud, Point, DeployClouds and DeployPoints read. No bird spawns while
 * the player is dead or while DeployClouds has flagged the level transition.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class DeployBirds : MonoBehaviour
{
    public GameObject bird, redBird;
    private float respawnTime, scoreCount = 5f;
    private int rareBirdChance;
    /// <summary>
    /// inScale multiplies flight and fall speeds; deScale multiplies spawn intervals.
    /// </summary>
    public float inScale = 1f, deScale = 4.2f;
    public int dir;
    private float Count;
    private string sceneName;
    private Vector2 screenBounds;
    private GameObject a;
    private ScoreManager sm;
    private AudioManager am;
    private Player pl;
    private DeployClouds dc;
    void Start()
    {   
        dc = GameObject.Find("Camera").GetComponent<DeployClouds>();
        pl = GameObject.Find("Ballon").GetComponent<Player>();
        am = GameObject.Find("AudioManager").GetComponent<AudioManager>();
        sm = GameObject.Find("Canvas").GetComponent<ScoreManager>();
        respawnTime = Random.Range(2f*deScale,4f*deScale);
        screenBounds = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, Camera.main.transform.position.z));
        StartCoroutine(BirdWave());
        sceneName = SceneManager.GetActiveScene().name;
    }
    void Update()
    {
        // From the initial threshold of 5, a score of 6 gives Count 0.1, inScale 1.5 and deScale
        // 3.9, and sets the next threshold near 10; later thresholds are near 20, 30 and so on.
        if(sm.score > scoreCount){
            Count += 0.1f;
            inScale += 0.5f;
            deScale -= 0.3f;
            scoreCount = 100f*Count;
        }
    }
    void Spawn() {
        if(!pl.Dead && dc.Next == false){
            // Integer Random.Range excludes the maximum, so this draws -1, 0 or 1 and retries
            // until the result is nonzero.
            while (dir == 0){
                dir = Random.Range(-1,2);
            }
            respawnTime = Random.Range(2f*deScale,4f*deScale);
            // Level 1 draws 1 to 3, so only ordinary birds appear there. Other scenes draw 1 to 4,
            // which gives a red bird one time in four.
            if(sceneName == "Level 1"){
                rareBirdChance = Random.Range(1,4);
            }else{
                rareBirdChance = Random.Range(1,5);
            }
            if(rareBirdChance > 3){
                AudioManager.Instance.PlaySFX("Irra");
                a = Instantiate(redBird);
            }else if(rareBirdChance <= 3){ 
                AudioManager.Instance.PlaySFX("Passaro");
                a = Instantiate(bird);
            }
            a.GetComponent<Bird>().dir = dir;
            // Birds start one unit past the edge they fly away from.
            if(dir > 0){
                a.transform.position = new Vector2(-screenBounds.x - 1, Random.Range(2*inScale, -screenBounds.y/3));
            }else{    
                a.transform.position = new Vector2(screenBounds.x + 1, Random.Range(2*inScale, -screenBounds.y/3));
            }
            dir = 0;
        }
    }
    IEnumerator BirdWave() {
        while (true) {
            yield return new WaitForSeconds(respawnTime);
            Spawn();
        }
    }
}
