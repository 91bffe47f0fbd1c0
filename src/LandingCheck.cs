/*
 * Reports a stick's first touch of ground or fence to the points counter, once per instance,
 * because the flag is never cleared.
 */
using UnityEngine;

public class LandingCheck : MonoBehaviour
{
    private bool _theEagleHasLanded;


    public void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Ground" || collision.gameObject.tag == "Fence")
            {
                if(!_theEagleHasLanded)
                {
                _theEagleHasLanded = true;
                GameObject.Find("Points Counter").SendMessage("StickLanded");  
                }
            }

      

    }
}
