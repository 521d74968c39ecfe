/*
 * Spawns four cloud prefabs from four independent coroutines, each with its own timer. When the
 * player dies or the score reaches the level target, the spawners switch to a dense wave across
 * the full width. The wave flags are copied onto each new cloud so Cloud can pick its speed and
 * draw order, and DeployBirds and DeployPoints read Next to stop their own spawning.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class DeployClouds : MonoBehaviour
{
    public GameObject cloud1,cloud2,cloud3,cloud4;
    private float respawnTime1,respawnTime2,respawnTime3,respawnTime4;
    private Vector2 screenBounds;
    private DeployBirds db;
    private Player pl;
    private ScoreManager sm;
    private string sceneName;
    public bool Next;
    /// <summary>
    /// Horizontal inset in world units from each edge for spawn positions; the wave sets it to 0 so
    /// clouds span the full width.
    /// </summary>
    private int barrier = 2;
    public float Speed = 6f;
    void Start()
    {     
        sceneName = SceneManager.GetActiveScene().name;
        sm = GameObject.Find("Canvas").GetComponent<ScoreManager>();
        pl = GameObject.Find("Ballon").GetComponent<Player>();
        db = GameObject.Find("Camera").GetComponent<DeployBirds>();
        // deScale is a field initializer on DeployBirds, so its value is ready here whichever
        // Start runs first. With deScale 4.2, Levels 1 and 2 wait 4.2 to 6.3 s and Level 3 waits
        // 16.8 to 29.4 s. Any other scene name leaves the timers at zero.
        if(sceneName == "Level 2" || sceneName == "Level 1"){
            respawnTime1 = Random.Range(db.deScale,1.5f*db.deScale);
            respawnTime2 = Random.Range(db.deScale,1.5f*db.deScale);
            respawnTime3 = Random.Range(db.deScale,1.5f*db.deScale);
            respawnTime4 = Random.Range(db.deScale,1.5f*db.deScale);
        }else if(sceneName == "Level 3"){
            respawnTime1 = Random.Range(db.deScale * 4,7f*db.deScale);
            respawnTime2 = Random.Range(db.deScale * 4,7f*db.deScale);
            respawnTime3 = Random.Range(db.deScale * 4,7f*db.deScale);
            respawnTime4 = Random.Range(db.deScale * 4,7f*db.deScale);
        }
        screenBounds = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, Camera.main.transform.position.z));
        StartCoroutine(CloudWave1());
        StartCoroutine(CloudWave2());
        StartCoroutine(CloudWave3());
        StartCoroutine(CloudWave4());
    }
    private void Update()
    {
        if(pl.Dead == true){ 
            BigWaveCloud();
        }
        // The target is 50 points times NextLevel.repeat, e.g. 100 when repeat is 2.
        if(sm.score >= 50 * NextLevel.repeat){
            Next = true;
        }
    }
    /// <summary>
    /// Cuts every interval to 0.02 s and drops the inset, so the four spawners flood the whole
    /// width with clouds.
    /// </summary>
    public void BigWaveCloud(){
        respawnTime1 = 0.02f;
        respawnTime2 = 0.02f;
        respawnTime3 = 0.02f;
        respawnTime4 = 0.02f;
        barrier = 0;
    }
    /// <summary>
    /// A living player gets a fresh interval after each spawn. A level transition overrides it with
    /// 0.02 s, and after a death the 0.02 s from BigWaveCloud stays in place. Spawn2 to Spawn4 do
    /// the same with their own prefab and timer.
    /// </summary>
    void Spawn1(){ 
        if(pl.Dead == false){
            respawnTime1 = Random.Range(db.deScale,1.5f*db.deScale);
        }
        if(Next == true){
            respawnTime1 = 0.02f;
            barrier = 0;
        }
        // The flags are written before the cloud's Start runs, which happens before its first
        // frame, so Start sees them.
        GameObject a = Instantiate(cloud1);
        a.GetComponent<Cloud>().Next = Next;
        a.GetComponent<Cloud>().Dead = pl.Dead;
        // Clouds appear two units above the top edge, at a random x inside the inset.
        a.transform.position = new Vector2(Random.Range(-screenBounds.x +barrier,screenBounds.x - barrier), screenBounds.y + 2);
    }
    void Spawn2(){
        if(pl.Dead == false){
            respawnTime2 = Random.Range(db.deScale,1.5f*db.deScale);
        }
        if(Next == true){
            respawnTime2 = 0.02f;
            barrier = 0;
        }
        GameObject a = Instantiate(cloud2);
        a.GetComponent<Cloud>().Next = Next;
        a.GetComponent<Cloud>().Dead = pl.Dead;
        a.transform.position = new Vector2(Random.Range(-screenBounds.x+barrier,screenBounds.x - barrier), screenBounds.y + 2);
    }
    void Spawn3(){
        if(pl.Dead == false){
            respawnTime3 = Random.Range(db.deScale,1.5f*db.deScale);
        }
        if(Next == true){
            respawnTime3 = 0.02f;
            barrier = 0;
        }
        GameObject a = Instantiate(cloud3);
        a.GetComponent<Cloud>().Next = Next;
        a.GetComponent<Cloud>().Dead = pl.Dead;
        a.transform.position = new Vector2(Random.Range(-screenBounds.x+barrier,screenBounds.x - barrier), screenBounds.y + 2);
    }
    void Spawn4(){
        if(pl.Dead == false){
            respawnTime4 = Random.Range(db.deScale,1.5f*db.deScale);
        }
        if(Next == true){
            respawnTime4 = 0.02f;
            barrier = 0;
        }
        GameObject a = Instantiate(cloud4);
        a.GetComponent<Cloud>().Next = Next;
        a.GetComponent<Cloud>().Dead = pl.Dead;
        a.transform.position = new Vector2(Random.Range(-screenBounds.x+barrier,screenBounds.x - barrier), screenBounds.y + 2);
    }
    IEnumerator CloudWave1() {
        while (true) {
            // The interval is read when each wait begins, so a changed interval takes effect only
            // after the current wait ends.
            yield return new WaitForSeconds(respawnTime1);
            Spawn1();
        }
    }
    IEnumerator CloudWave2() {
        while (true) {
            yield return new WaitForSeconds(respawnTime2);
            Spawn2();
        }
    }
    IEnumerator CloudWave3() {
        while (true) {
            yield return new WaitForSeconds(respawnTime3);
            Spawn3();
        }
    }
    IEnumerator CloudWave4() {
        while (true) {
            yield return new WaitForSeconds(respawnTime4);
            Spawn4();
        }
    }
}
