/*
 * When asked by message, throws a new stick from a launch point toward a randomly chosen target,
 * plays the throw animation and notifies the points counter.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class OjisanSimulator : MonoBehaviour
{
    public GameObject Stick;
    public List<GameObject> Targets;

    public GameObject LaunchPosition;


    public void ThrowStick()
    {
        // Find only sees active objects, so a throw happens only when neither a loose newStick nor
        // an active Stick-tagged object exists.
        if (GameObject.Find("newStick") == null && GameObject.FindGameObjectWithTag("Stick") == null)
        {
            GameObject stick = Instantiate(Stick, LaunchPosition.transform.position, LaunchPosition.transform.rotation) as GameObject;
            stick.SetActive(true);
            stick.rigidbody.isKinematic = false;
            stick.collider.enabled = true;
            stick.name = "newStick";
            stick.transform.localScale = Stick.transform.localScale * 0.5f;

            // The integer Range excludes Targets.Count, so every index is valid for a non-empty
            // list.
            int random = UnityEngine.Random.Range(0, Targets.Count);

            Vector3 direction = Targets[random].transform.position - LaunchPosition.transform.position;
            direction.Normalize();
            // The integer Range excludes its upper bound, so the force along the unit direction is
            // 700 to 1099.
            stick.rigidbody.AddForce(UnityEngine.Random.Range(700, 1100) * direction);
            stick.rigidbody.AddTorque(LaunchPosition.transform.right * 50.0f);
            GetComponent<Animator>().CrossFade("SwingArm", 0.1f);
            GameObject.Find("Points Counter").SendMessage("StickThrown");
        }
    }

}
