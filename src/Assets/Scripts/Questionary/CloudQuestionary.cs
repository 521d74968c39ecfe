/*
 * Runs a quiz-scene cloud that falls at a fixed 6 units per second in front of other sprites,
 * takes a tint from NextLevel.level, and is destroyed three units below the view.
 */
using UnityEngine;
using UnityEngine.UI;
public class CloudQuestionary : MonoBehaviour
{
    private Rigidbody2D rb;
    private Vector2 screenBounds;
    private SpriteRenderer sprite;
    private Questionary qe;
    public Color newColor;
    void Start(){
        sprite = GetComponent<SpriteRenderer>();
        rb = GetComponent<Rigidbody2D>();
        qe = GameObject.Find("Canvas").GetComponent<Questionary>();
        screenBounds = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, Camera.main.transform.position.z));
        sprite.sortingOrder = 50;
        rb.velocity = new Vector2(0, -6f);
        // Once the quiz is final, levels 2 and 3 get their own tint; other levels keep the
        // inspector color.
        if(qe.final == true){
            switch(NextLevel.level){
                case(2):
                    newColor = new Color(0.9433962f,0.7288669f,0.2269491f, 1);
                break;
                case(3):
                    newColor = new Color(0.4501157f,0.5925853f,0.8018868f, 1);
                break;
            }
            sprite.color = newColor;
        }
    }
    void Update(){
        // Before the quiz is final, level 3 shows the Level 2 tint, applied again every frame.
        if(qe.final == false && NextLevel.level == 3){
            newColor = new Color(0.9433962f,0.7288669f,0.2269491f, 1);
            sprite.color = newColor;
        }  
        if (transform.position.y < -screenBounds.y - 3) {
            Destroy(gameObject);
        }
    }
}
