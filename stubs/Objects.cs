// A plain stand-in for the Unity engine, not the engine: objects, components, transforms and
// behaviours, with only the members that the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>Takes effect at the end of the frame, with the object's children.</summary>
        public static void Destroy(Object obj)
        {
            // A component passed here is ignored in this stub, whereas Unity destroys the
            // component.
            if (obj is GameObject o && !Host.Doomed.Contains(o))
            {
                Host.Emit(Host.Path(o) + " removed");
                Host.Doomed.Add(o);
            }
        }

        /// <summary>An active copy with the name, the tag and the given pose.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // The copy is a bare object with only the name, tag and pose, whereas Unity also
            // copies the original's components and children.
            var copy = new GameObject(original.name + "(Clone)") { tag = ((GameObject)original).tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Host.Emit(copy.name + " added");
            return copy;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        /// <summary>Joins the current scene.</summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.Objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (value != active) Host.Emit(Host.Path(this) + (value ? " shown" : " hidden"));
            active = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public AudioSource audio => GetComponent<AudioSource>();
        public Rigidbody rigidbody => GetComponent<Rigidbody>();
        public Renderer renderer => GetComponent<Renderer>();
        public Collider collider => GetComponent<Collider>();
        public Animation animation => GetComponent<Animation>();

        public static GameObject Find(string name) => Host.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Host.Objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        public AudioSource audio => gameObject.audio;
        public Rigidbody rigidbody => gameObject.rigidbody;
        public Renderer renderer => gameObject.renderer;
        public Collider collider => gameObject.collider;
        public Animation animation => gameObject.animation;
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        /// <summary>Set by the host; a child's position is its own.</summary>
        public Transform parent;

        /// <summary>Turning is about the vertical alone, so up stays up.</summary>
        public Vector3 up => Vector3.up;

        /// <summary>A direct child by name, hidden ones too.</summary>
        public Transform FindChild(string name) =>
            Host.Objects.Select(o => o.transform).FirstOrDefault(t => t.parent == this && t.gameObject.name == name);

        /// <summary>
        /// The move is along the world axes in this stub, whereas Unity's Translate uses the
        /// object's own rotated axes by default.
        /// </summary>
        public void Translate(float x, float y, float z) => position += new Vector3(x, y, z);

        public void LookAt(Vector3 worldPosition)
        {
            var heading = worldPosition - position;
            if (heading.x == 0 && heading.z == 0) return;
            // The stub turns only about the vertical axis, whereas Unity's LookAt also tilts
            // towards a target above or below.
            var half = Math.Atan2(heading.x, heading.z) / 2;
            rotation = new Quaternion(0, (float)Math.Sin(half), 0, (float)Math.Cos(half));
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        /// <summary>Runs to the first yield at once; yield null waits a frame.</summary>
        public void StartCoroutine(IEnumerator routine) => Host.Begin(this, routine);

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Host.Begin(this, Repeat(methodName, time, repeatRate));

        IEnumerator Repeat(string methodName, float time, float repeatRate)
        {
            yield return new WaitForSeconds(time);
            while (true)
            {
                Host.Call(this, methodName);
                yield return new WaitForSeconds(repeatRate);
            }
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
