// Stands in for Unity: the frame loop, the scene's objects, levels, time and input.
// No rendering, no real audio; what a player would see or hear is printed one line each.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Drives the stand-in: the host registers how each scene is built and runs the frames.
    /// </summary>
    public static class Engine
    {
        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        private static int _frames;

        /// <summary>
        /// Runs one frame with the named button or key down, or none.
        /// </summary>
        public static void Frame(string pressed = null)
        {
            Load();
            Input.Pressed = pressed;
            Time.time = ++_frames * Time.deltaTime;
            // Objects activated during the frame run from the next one.
            var scripts = Objects.Where(o => o.activeSelf).SelectMany(o => o.Components.OfType<MonoBehaviour>()).ToList();
            foreach (var script in scripts.Where(s => Live(s) && !s.Started))
            {
                script.Started = true;
                script.Call("Start");
            }
            foreach (var script in scripts.Where(Live))
                script.Call("FixedUpdate");
            foreach (var o in Objects.ToList())
                Fall(o);
            foreach (var script in scripts.Where(Live))
                script.Call("Update");
            Input.Pressed = null;
            Load();
        }

        private static bool Live(MonoBehaviour script) => script.enabled && script.gameObject.activeSelf;

        /// <summary>
        /// A free body falls under gravity until it rests on the ground (y = 0), which it hits once.
        /// </summary>
        private static void Fall(GameObject o)
        {
            Rigidbody body = o.rigidbody;
            if (!o.activeSelf || body == null || body.isKinematic || body.Resting)
                return;
            body.velocity += new Vector3(0, -9.81f * Time.deltaTime, 0);
            Transform transform = o.transform;
            transform.position += body.velocity * Time.deltaTime;
            if (transform.position.y > 0)
                return;
            transform.position.y = 0;
            body.velocity = new Vector3(0, 0, 0);
            body.Resting = true;
            GameObject ground = GameObject.FindGameObjectWithTag("Ground");
            Console.WriteLine(o.name + " hits " + ground.name);
            o.SendMessage("OnCollisionEnter", new Collision { gameObject = ground });
        }

        private static void Load()
        {
            string level = Application.Pending;
            if (level == null)
                return;
            Application.Pending = null;
            Console.WriteLine("loading " + level);
            Objects.Clear();
            Application.loadedLevelName = level;
            Scenes[level]();
        }
    }

    public static class Application
    {
        internal static string Pending;
        public static string loadedLevelName { get; internal set; }

        /// <summary>
        /// The level is built anew at the end of the frame.
        /// </summary>
        public static void LoadLevel(string name) => Pending = name;
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime => 0.02f;
    }

    public enum KeyCode { Backspace, R }

    public static class Input
    {
        internal static string Pressed;

        public static bool GetButtonDown(string buttonName) => buttonName == Pressed;
        public static bool GetKeyDown(KeyCode key) => key.ToString() == Pressed;
    }
}
