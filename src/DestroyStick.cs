/*
 * Removes any object named newStick that enters this trigger and tells the points counter it was
 * retrieved.
 */
using UnityEngine;

public class DestroyStick : MonoBehaviour {
    
	
	public DestroyStick() {
	}

	private void OnTriggerEnter(Collider other) {
		if (other.name == "newStick")
		{
		    Destroy(other.gameObject);
            GameObject.Find("Points Counter").SendMessage("StickRetrieved", false);
        }
	}

}
