/*
 * Moves the balloon sideways from input, adds a point for each collectible, and ends the run on
 * touching an enemy. The end sets Dead, which the spawners read, and playerDead, which
 * AudioManager reads. A wall lock keeps the balloon from pushing further into a wall it touches.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class Player : MonoBehaviour
{
    public float Speed;
    /// <summary>
    /// 0 means free movement. -1 blocks rightward or zero input and 1 blocks leftward or zero
    /// input; each is set while touching a wall.
    /// </summary>
    private int canMove;
    public bool Dead;
    private Rigidbody2D rb;
    private ScoreManager sm;
    private DeployClouds dc;
    private AudioManager am;
    private Vector3 movement;
    void Start()
    {   
        am = GameObject.Find("AudioManager").GetComponent<AudioManager>();
        dc = GameObject.Find("Camera").GetComponent<DeployClouds>();
        rb = GetComponent<Rigidbody2D>();
        sm = GameObject.Find("Canvas").GetComponent<ScoreManager>();
        am.playerDead = false;
    }
    void Update(){
        Debug.Log(canMove);
        Move();
    }
    void Move(){
        // E.g. pressing right against a wall sets canMove to -1. Input of zero or more then gives
        // no movement, and the first leftward input moves the balloon and clears the lock.
        if((Input.GetAxis("Horizontal") >= 0f && canMove == -1) || (Input.GetAxis("Horizontal") <= 0f && canMove == 1)){
            movement = new Vector3(0f, 0f, 0f);
        }else{
            movement = new Vector3(Input.GetAxis("Horizontal"), 0f, 0f);
            canMove = 0;
        }
        transform.position += Speed * Time.deltaTime * movement;
    }
    public void OnTriggerEnter2D(Collider2D other){
        if(other.gameObject.tag == "Enemy")
        {              
            End();
        }
        if(other.gameObject.tag == "Coletavel"){
            sm.Point();
            Destroy(other.gameObject);
            AudioManager.Instance.PlaySFX("Coleta");
        }
    }
    void OnCollisionStay2D(Collision2D other){
        if(other.gameObject.tag == "Wall" && canMove == 0){
            if(Input.GetAxis("Horizontal") > 0.5){
                canMove = -1;
            }
            if(Input.GetAxis("Horizontal") < -0.5){
                canMove = 1;
            }
        }
    }
    void End(){
        // Destroy takes effect at the end of the frame, so the lines below still run. ToggleMusic
        // flips mute, and AudioManager unmutes again once playerDead is false.
        Destroy(gameObject);
        AudioManager.Instance.PlaySFX("Dead");
        AudioManager.Instance.ToggleMusic();
        Dead = true;
        am.playerDead = true;
    }
}
