/*
 * Gives a star a downward velocity of Speed scaled by inScale, set at Start, and destroys it once
 * it is more than one unit below the screen.
 */
using UnityEngine;

public class Star : MonoBehaviour
{
    public float Speed;
    private Rigidbody2D rb;
    private Vector2 screenBounds;
    DeployBirds db;

    void Start()
    {
        db = GameObject.Find("Camera").GetComponent<DeployBirds>();
        rb = GetComponent<Rigidbody2D>();
        // Set only once, so later changes to inScale do not reach stars that are already falling.
        rb.velocity = new Vector2(0, -(Speed * (db.inScale/1.25f)));
        screenBounds = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width,Screen.height, Camera.main.transform.position.z));

    }

    
    void Update()
    {

        if(transform.position.y < -screenBounds.y - 1)
        {
            Destroy(this.gameObject);
        }
    }
}
