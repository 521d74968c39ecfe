/*
 * Holds the run's score and shows it as text such as "3 POINTS"; Player calls Point once for each
 * collectible.
 */
using UnityEngine;
using UnityEngine.UI;
public class ScoreManager : MonoBehaviour
{
    public Text scoreText;
    public int score;
    void Start(){
        scoreText.text = score.ToString() + " POINTS";        
    }
    public void Point(){ 
        score += 1;
        scoreText.text = score.ToString() + " POINTS"; 
    }
}
