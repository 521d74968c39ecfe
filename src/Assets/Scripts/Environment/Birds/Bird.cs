/*
 * Moves a bird across the screen at a speed scaled by the spawner's inScale, faces its sprite
 * along its direction, and destroys it once it leaves the view.
 */
using UnityEngine;

public class Bird : MonoBehaviour
{
    public float SpeedX, SpeedY;
    private Rigidbody2D rb;
    private Vector2 screenBounds;
    public int dir;
    private DeployBirds db;
    void Start()
    {
        db = GameObject.Find("Camera").GetComponent<DeployBirds>();
        rb = GetComponent<Rigidbody2D>();
        rb.velocity = new Vector2(SpeedX * db.inScale * dir, SpeedY * -db.inScale);
        screenBounds = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, Camera.main.transform.position.z));
    }

    void Update()
    {
        // A 180-degree turn about Y mirrors the sprite for birds flying right.
        if(dir > 0){
            transform.rotation = Quaternion.Euler(0f, -180f, 0f);
        }
        if (transform.position.x > screenBounds.x + 1) {
            Destroy(gameObject);
        }
        if(dir < 0){
            transform.rotation = Quaternion.Euler(0f, 0f, 0f);
	    }
	    // The negated corner serves as the left and bottom edges, so these checks treat the view
	    // as centered on the origin.
	    if(transform.position.x < -screenBounds.x - 1) {
		    Destroy(gameObject);
	    } 

	    if (transform.position.y < -screenBounds.y - 1) {
		    Destroy(gameObject);
	    }
    }
}
