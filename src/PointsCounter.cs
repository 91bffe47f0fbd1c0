/*
 * Scores each fetch. A throw restarts the clock, and a landing sets an optimal time from the dog's
 * distance to the stick. A retrieval then scores the elapsed time against that optimal time and
 * adds the result to the total.
 */
using UnityEngine;

public class PointsCounter : MonoBehaviour
{
    public GameObject Ojiisan;
    public GameObject Dog;
    private float startTime;
    private float stickPickupTime;
    public int TotalScore;
    private float optimalTime;

    public bool HasStickLanded { get; private set; }


	private void Start ()
	{
	    startTime = Time.time;
        optimalTime = 0;
	    HasStickLanded = true;
	}

    public void StickRetrieved(bool catchedInMidAir)
    {
        int baseScore = (int) (optimalTime * 100);
        stickPickupTime = Time.time - startTime;
        // Example: a stick landing 10 units away gives optimalTime 4 and baseScore 400, and a
        // pickup 8 s after the throw scores 4/8 × 400 = 200. A faster pickup scores more.
        int finalScore = (int)(optimalTime / stickPickupTime * baseScore);
        guiText.text = finalScore + "p";
        TotalScore += finalScore;
        GameObject.Find("Total score").guiText.text = TotalScore.ToString();
        FadeOutText script = GetComponent<FadeOutText>();
        script.enabled = true;
        // Sending Start restarts the fade at full opacity.
        script.SendMessage("Start");

        HasStickLanded = true;
    }

    public void StickLanded()
    {
        GameObject stick = GameObject.Find("newStick");

        float distance = Vector3.Distance(Dog.transform.position, stick.transform.position);
        // This allows two seconds per five units, which is 0.4 s per unit of distance.
        optimalTime = distance / 5.0f * 2.0f;
        HasStickLanded = true;

    }

    public void StickThrown()
    {
        startTime = Time.time;
        HasStickLanded = false;
    }

    public void SetScore()
    {
        GameObject.Find("Score screen").guiText.text = TotalScore + " points!";
    }
}
