/*
 * Eases the start-screen camera toward an unrotated pose and waits for keys. Backspace starts play
 * by switching to the dog and the timer, and R reloads the level.
 */
using UnityEngine;

public class LookUpAndDown : MonoBehaviour {

    public GameObject Dog;
    public GameObject Timer;

    void Start () {
	
	}

    // Update is called once per frame
    void Update ()
    {
            Quaternion target = Quaternion.identity;
            // A small interpolation factor each frame covers a fraction of the remaining angle, so
            // the turn slows as it nears identity.
            transform.rotation = Quaternion.Slerp(transform.rotation, target, Time.deltaTime*0.1f);
        
        if(Input.GetKeyDown(KeyCode.Backspace))
        {
            Dog.SetActive(true);
            gameObject.SetActive(false);
            // Find only returns active objects, so the null checks skip screens that are already
            // hidden.
            if (GameObject.Find("Startup logo") != null)
                GameObject.Find("Startup logo").SetActive(false);
            if (GameObject.Find("Score screen") != null)
                GameObject.Find("Score screen").SetActive(false);
            Timer.SetActive(true);
        }
        else if (Input.GetKeyDown(KeyCode.R))
        {
            Application.LoadLevel(Application.loadedLevelName);
        }

    }

    public void HideIntro()
    {
        GameObject.Find("Startup logo").SetActive(false);
    }
}
