/*
 * Moves the sun 0.35 units right for each point scored: a score of 1 puts it at x -8, and a score
 * of 2 puts it at -7.65.
 */
using UnityEngine;

public class Sun : MonoBehaviour
{
    int Count = 1;
    float positionX = -8;

    ScoreManager sm;
    void Start()
    {
        sm = GameObject.Find("Canvas").GetComponent<ScoreManager>();
    }

    void Update()
    {
        if(sm.score == Count)
        {
            transform.position = new Vector2(positionX, 10.47f);
            positionX += 0.35f;
            Count++;
        }
    }
}
