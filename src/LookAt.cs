/*
 * Keeps this object facing the dog, re-aimed every physics step.
 */
using UnityEngine;

public class LookAt : MonoBehaviour {

    public GameObject Dog;

    void Start () {
	}
	
    void FixedUpdate () {
        transform.LookAt(Dog.transform);
    }
}
