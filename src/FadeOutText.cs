/*
 * Fades this GUIText out by lowering its alpha by 0.01 every Interval seconds, then disables
 * itself. Calling Start again resets it to full opacity.
 */
using UnityEngine;

public class FadeOutText : MonoBehaviour {
    private float _lastUpdate;
    public float Interval;

    private void Start() {
        _lastUpdate = Time.time;
        guiText.material.color = new Color(guiText.material.color.r, guiText.material.color.g,
                                                 guiText.material.color.b, 1);
    }
    
    private void Update() {
        if(Time.time - _lastUpdate  >= Interval)
        {
            _lastUpdate = Time.time;
            guiText.material.color = new Color(guiText.material.color.r, guiText.material.color.g,
                                                             guiText.material.color.b, guiText.material.color.a - 0.01F);
            // About 100 steps bring alpha to zero; for example, with Interval 0.02 that takes
            // roughly 2 seconds.
            if (guiText.material.color.a <= 0)
            {
                enabled = false;
            }
        }
    }
}
