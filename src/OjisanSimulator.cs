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
        // Only one stick may exist: neither a loose one nor one tagged "Stick".
        if (GameObject.Find("newStick") == null && GameObject.FindGameObjectWithTag("Stick") == null)
        {
            GameObject arco = Instantiate(Stick, LaunchPosition.transform.position, LaunchPosition.transform.rotation) as GameObject;
            arco.SetActive(true);
            arco.rigidbody.isKinematic = false;
            arco.collider.enabled = true;
            arco.name = "newStick";
            // Half the source scale, matching dropped sticks.
            arco.transform.localScale = Stick.transform.localScale * 0.5f;

            // Random target among all entries; Targets must not be empty.
            int random = UnityEngine.Random.Range(0, Targets.Count);

            Vector3 direction = Targets[random].transform.position - LaunchPosition.transform.position;
            direction.Normalize();
            // Random strength between 700 and 1100 toward the target, plus spin about the launch
            // point's right axis.
            arco.rigidbody.AddForce(UnityEngine.Random.Range(700, 1100) * direction);
            arco.rigidbody.AddTorque(LaunchPosition.transform.right * 50.0f);
            GetComponent<Animator>().CrossFade("SwingArm", 0.1f);
            // Starts the retrieval clock for scoring.
            GameObject.Find("Points Counter").SendMessage("StickThrown");
        }
    }

}
