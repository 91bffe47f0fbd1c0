using UnityEngine;

public class ListenForRestart : MonoBehaviour {


	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Reloads the scene by name, so the scene must be called "Backyard".
        if (Input.GetKeyDown(KeyCode.Backspace))
            Application.LoadLevel("Backyard");
    }
}
