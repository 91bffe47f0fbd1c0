// Stands in for Unity's physics, animation, audio and GUI components: plain state, printed where
// a player would see or hear it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Mass 1; the engine's plain physics moves it with its velocity under gravity.
    /// </summary>
    public class Rigidbody : Component
    {
        public bool isKinematic;
        public Vector3 velocity;
        internal bool Resting;

        public void AddForce(Vector3 force) => velocity += force * Time.deltaTime;

        // Spin is not simulated.
        public void AddTorque(Vector3 torque) { }
    }

    public class Collider : Behaviour { }

    public class Collision
    {
        public GameObject gameObject;
    }

    /// <summary>
    /// Set by the host's motor.
    /// </summary>
    public class CharacterController : Component
    {
        public Vector3 velocity;
        public bool isGrounded = true;
    }

    public class Animator : Component
    {
        public readonly Dictionary<string, object> Values = new Dictionary<string, object>();

        public void CrossFade(string stateName, float transitionDuration) => Console.WriteLine(name + " animates " + stateName);
        public void SetFloat(string name, float value) => Values[name] = value;
        public void SetBool(string name, bool value) => Values[name] = value;
    }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            PlayOneShot(clip);
        }

        public void PlayOneShot(AudioClip oneShot) => Console.WriteLine(name + " plays " + oneShot.name);
        public void Stop() => isPlaying = false;
    }

    public class Material
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class GUIText : Component
    {
        private string _text;
        public Material material = new Material();

        public string text
        {
            get => _text;
            set
            {
                if (value != _text)
                    Console.WriteLine(name + ": " + value);
                _text = value;
            }
        }
    }
}
