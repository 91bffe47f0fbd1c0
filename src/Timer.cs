/*
 * Counts TimeLeft down on this GUIText and then ends the round. It hides the timer and the dog,
 * shows the score and the start camera, and resets to 60 seconds.
 */
using UnityEngine;

public class Timer : MonoBehaviour
{
    public GameObject ScoreScreen;
    
    public float TimeLeft;

    public GameObject StartScreenCamera;
    public GameObject PointsCounter;
   
    // Update is called once per frame
    void Update ()
    {
        TimeLeft -= Time.deltaTime;
        GetComponent<GUIText>().text = "Time: " + Mathf.Floor(TimeLeft).ToString();
            
        // Truncation reaches zero once TimeLeft drops below 1, which is when the floored display
        // already reads 0.
        if((int)TimeLeft == 0)
        {
            gameObject.SetActive(false);
            TimeLeft = 60.0f;
            ScoreScreen.SetActive(true);
            PointsCounter.SendMessage("SetScore");
            GameObject.Find("Dog").SetActive(false);
            StartScreenCamera.SetActive(true);
        }
    }
}
