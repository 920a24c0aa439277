/*
 * Plain stand-in for the Unity engine: objects, components and the behaviours placed on them.
 */
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static T FindObjectOfType<T> () where T : Component
        {
            var all = FindObjectsOfType<T> ();
            return all.Length > 0 ? all [0] : null;
        }

        public static T[] FindObjectsOfType<T> () where T : Component
        {
            var list = new List<T> ();
            // Inactive objects are searched too, where Unity's FindObjectOfType skips them by
            // default.
            foreach (var o in Engine.Objects)
                list.AddRange (o.GetComponents<T> ());
            return list.ToArray ();
        }
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component> ();
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject (string name)
        {
            this.name = name;
            transform = AddComponent<Transform> ();
            Engine.Objects.Add (this);
        }

        /// <summary>
        /// Only flips the flag: no OnEnable or OnDisable runs, as Unity would call.
        /// </summary>
        public void SetActive (bool value) { activeSelf = value; }

        public T AddComponent<T> () where T : Component, new()
        {
            var c = new T { gameObject = this, name = name };
            components.Add (c);
            return c;
        }

        public T GetComponent<T> () where T : Component
        {
            foreach (var c in components)
                if (c is T t)
                    return t;
            return null;
        }

        public T[] GetComponents<T> () where T : Component
        {
            var list = new List<T> ();
            foreach (var c in components)
                if (c is T t)
                    list.Add (t);
            return list.ToArray ();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine (string methodName)
        {
            var m = GetType ().GetMethod (methodName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
            StartCoroutine ((IEnumerator)m.Invoke (this, null));
        }

        public void StartCoroutine (IEnumerator routine) { Engine.StartCoroutine (this, routine); }
    }

    public class Transform : Component
    {
        /// <summary>
        /// position and localPosition are separate fields with no parent to link them, where Unity
        /// derives one from the other.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3 (1, 1, 1);
        public Vector3 localPosition;
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class AudioSource : Behaviour
    {
        public static readonly List<string> Played = new List<string> ();
        public float pitch = 1f;
        public float volume = 1f;
        /// <summary>
        /// Plays no sound; it only records the component's name in Played.
        /// </summary>
        public void Play () { Played.Add (name); }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool> ();
        public void SetBool (string name, bool value) { bools [name] = value; }
        public bool GetBool (string name) { return bools.TryGetValue (name, out var v) && v; }
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public struct ContactPoint
    {
        public Vector3 normal;
    }

    public class Collision
    {
        public ContactPoint[] contacts = new ContactPoint[0];
    }
}
