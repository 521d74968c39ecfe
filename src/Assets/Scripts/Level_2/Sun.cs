using UnityEngine;

public class Sun : MonoBehaviour
{
    int Count = 1;
    float Count2 = -8;

    ScoreManager sm;
    void Start()
    {
        sm = GameObject.Find("Canvas").GetComponent<ScoreManager>();
    }

    void Update()
    {
        if(sm.score == Count)
        {
            transform.position = new Vector2(Count2, 10.47f);
            Count2 += 0.35f;
            Count++;
        }
    }
}
