// Stands in for Unity: objects, game objects, components, scripts and transforms.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        public static void Destroy(Object obj)
        {
            // Anything but a game object is left alone here, unlike Unity, which also removes
            // components. The object also goes at once, whereas Unity waits until the current
            // frame's updates are done.
            if (!(obj is GameObject gameObject))
                return;
            Engine.Objects.Remove(gameObject);
            gameObject.activeSelf = false;
            Console.WriteLine(gameObject.name + " destroyed");
        }

        /// <summary>
        /// Clones a game object with copies of its components, its tag and its active state.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var copy = (GameObject)original.MemberwiseClone();
            copy.name += "(Clone)";
            copy.Components = copy.Components.Select(c => c.CopyTo(copy)).ToList();
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.Objects.Add(copy);
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal List<Component> Components = new List<Component>();
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.Objects.Add(this);
        }

        public bool activeSelf { get; internal set; } = true;
        public Transform transform => GetComponent<Transform>();
        public Rigidbody rigidbody => GetComponent<Rigidbody>();
        public Collider collider => GetComponent<Collider>();
        public GUIText guiText => GetComponent<GUIText>();

        // Both see active objects only.
        public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.activeSelf && o.name == name);
        public static GameObject FindGameObjectWithTag(string tag) => Engine.Objects.FirstOrDefault(o => o.activeSelf && o.tag == tag);

        public T GetComponent<T>() where T : Component => Components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            Components.Add(component);
            return component;
        }

        public void SetActive(bool value)
        {
            if (value != activeSelf)
                Console.WriteLine(name + (value ? " shown" : " hidden"));
            activeSelf = value;
        }

        /// <summary>
        /// Calls the named method on every script here, disabled ones too; nothing while inactive.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            // A method that no script has is skipped silently here, unlike Unity, whose
            // SendMessage logs an error by default when nothing receives it.
            if (activeSelf)
                foreach (var script in Components.OfType<MonoBehaviour>().ToList())
                    script.Call(methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public GUIText guiText => gameObject.guiText;

        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);

        internal Component CopyTo(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            if (copy is MonoBehaviour script)
                script.Started = false;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool Started;

        internal void Call(string methodName, object value = null)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null,
                method.GetParameters().Length == 0 ? null : new[] { value }, null);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 forward => rotation * new Vector3(0, 0, 1);
        public Vector3 right => rotation * new Vector3(1, 0, 0);

        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            rotation = Quaternion.YawPitchRoll(Math.Atan2(d.x, d.z), -Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)));
        }

        /// <summary>
        /// Turns by Euler angles in degrees about the object's own axes.
        /// </summary>
        public void Rotate(Vector3 eulerAngles) => rotation = rotation * Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z);
    }
}
