/*
 * Handles the end of a level. On start it carries score and difficulty over from NextLevel, and
 * each frame it checks for the player's death or for the score reaching 50 times NextLevel.repeat.
 * Either condition starts End, which waits 2 times deScale seconds. It then reloads the current
 * level through Retry or moves to the Question scene through Win.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneMenager : MonoBehaviour
{
    public string sceneName;
    Player pl;
    DeployBirds db;
    ScoreManager sm;
    
    void Start()
    {
        pl = GameObject.Find("Ballon").GetComponent<Player>();
        db = GameObject.Find("Camera").GetComponent<DeployBirds>();
        sm = GameObject.Find("Canvas").GetComponent<ScoreManager>();
        //conferir a cena
        sceneName = SceneManager.GetActiveScene().name;

        if(NextLevel.points > 0)
        {
            sm.score = NextLevel.points;
            // Runs only when points were carried over. With repeat at 2, inScale is divided by 2.5
            // and deScale is doubled.
            db.inScale /= (NextLevel.repeat + .5f);
            db.deScale *= NextLevel.repeat;
            
        }
    }
    void Update()
    {
        if(pl.Dead)
        {
            StartCoroutine(End());
        }
        if(sm.score >= 50f * NextLevel.repeat)
        {
            StartCoroutine(End());
        }
    }
    public void Retry()
    {
        if(sceneName == "Level 1")
        {
            SceneManager.LoadScene("Level 1");
        }
        if(sceneName == "Level 2")
        {
            SceneManager.LoadScene("Level 2");
        }
        if(sceneName == "Level 3")
        {
            SceneManager.LoadScene("Level 3");
        }        
    }
    public void Win()
    {
        if(sceneName == "Level 3")
        {
            NextLevel.points = sm.score;
            // Only a win in Level 3 banks the score and raises repeat, so the next target becomes
            // 50 times the new repeat, which is 100 after the first such win.
            NextLevel.repeat++;
        }
        Destroy(GameObject.Find("Canvas"));
        Destroy(GameObject.Find("AudioManager"));
        SceneManager.LoadScene("Question");
    }

    IEnumerator End()
    {
        while(true)
        {
            yield return new WaitForSeconds(2 * db.deScale);
            if(pl.Dead)
            {
                Retry();
            }
            if(sm.score >= 50f * NextLevel.repeat)
            {
                Win();
            }
        }
    }
}
