/*
 * Static values shared across scenes; repeat multiplies the 50-point level target that
 * AudioManager and DeployClouds use.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class NextLevel : MonoBehaviour{
    public static int level;
    public static int points = 0;
    public static float repeat = 1;
}
