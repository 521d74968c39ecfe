/*
 * Sets a spawned cloud's fall speed, draw order and scene tint in Start, and destroys it three
 * units below the view. DeployClouds copies Next and Dead onto the cloud just after instantiating
 * it. Either flag switches the cloud to the fast foreground wave.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class Cloud : MonoBehaviour
{
    public float Speed;
    public bool Next,Dead; 
    public Color newColor;
    private string sceneName;
    private Rigidbody2D rb;
    private Vector2 screenBounds;
    private DeployBirds db;
    private SpriteRenderer sprite;
    private Questionary qe;
    void Start()
    {   
        sceneName = SceneManager.GetActiveScene().name;
        sprite = GetComponent<SpriteRenderer>();
        db = GameObject.Find("Camera").GetComponent<DeployBirds>();
        qe = GameObject.Find("Canvas").GetComponent<Questionary>();
        rb = GetComponent<Rigidbody2D>();
        screenBounds = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, Camera.main.transform.position.z));
        
        // Normal clouds fall at Speed × inScale / 1.25, e.g. 0.8 × Speed at the initial inScale of
        // 1. The next block runs afterwards and overrides this velocity whenever either flag is
        // set.
        if(Dead == false || Next == false){
            rb.velocity = new Vector2(0, Speed * (-db.inScale/1.25f));
        }
        if(Dead == true || Next == true){
            sprite.sortingOrder = 50;
            Speed = 6f;
            rb.velocity = new Vector2(0, -Speed);
        }
        switch (sceneName){
            case "Level 1":
                newColor = new Color(1, 1, 1, 1);
            break;
            case "Level 2":
                newColor = new Color(0.9433962f,0.7288669f,0.2269491f, 1);
            break;
            case "Level 3":
                newColor = new Color(0.4501157f,0.5925853f,0.8018868f, 1);
            break;
            case "Question":
                Debug.Log(qe.final);
                // In the quiz scene the tint follows NextLevel.level only while the quiz is not
                // final; otherwise newColor keeps its inspector value.
                if(qe.final == false && NextLevel.level == 2){
                    newColor = new Color(0.9433962f,0.7288669f,0.2269491f, 1);
                }else if(qe.final == false && NextLevel.level == 3){
                    newColor = new Color(0.4501157f,0.5925853f,0.8018868f, 1);
                }
            break;
        }
        sprite.color = newColor;
    }
    void Update(){ 
        if (transform.position.y < -screenBounds.y - 3) {
            Destroy(gameObject);
        }
    }
}
