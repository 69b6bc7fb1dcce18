// Stand-in for the Unity engine: objects, components and behaviours, as the game's scripts use them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>Copies the object with its children and components (field values kept), under parent when given.</summary>
        public static GameObject Instantiate(GameObject original, Transform parent = null) => original.Copy(parent, original.name + "(Clone)");

        /// <summary>Destroys at the end of the current frame.</summary>
        public static void Destroy(GameObject obj) => Engine.DestroyLater(obj);

        /// <summary>Destroys at once; an object already destroyed is left alone.</summary>
        public static void DestroyImmediate(GameObject obj, bool allowDestroyingAssets) => Engine.DestroyNow(obj);

        public override string ToString() => name;
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.Attach(this);
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => active = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T AddComponent<T>() where T : Component, new() => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.Attach(this);
            components.Add(c);
            if (c is MonoBehaviour b)
                Engine.behaviours.Add(b);
            return c;
        }

        /// <summary>Calls the named method on every MonoBehaviour of this object that has one.</summary>
        public void SendMessage(string methodName)
        {
            // When no script has the method nothing happens here, whereas Unity's SendMessage logs
            // an error by default.
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
                Engine.Call(b, methodName);
        }

        /// <summary>The first active object of that name in the scene, or null.</summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        internal GameObject Copy(Transform parent, string copyName)
        {
            GameObject copy = new GameObject(copyName);
            copy.active = active;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.eulerAngles = transform.eulerAngles;
            copy.transform.SetParent(parent);
            foreach (Component c in components.Skip(1))
            {
                Component cc = c.CloneFor(copy);
                copy.components.Add(cc);
                if (cc is MonoBehaviour b)
                    Engine.behaviours.Add(b);
            }
            foreach (Transform child in transform.children.ToList())
                child.gameObject.Copy(copy.transform, child.gameObject.name);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; private set; }
        public Transform transform => gameObject.transform;

        internal void Attach(GameObject owner)
        {
            gameObject = owner;
            name = owner.name;
        }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public void SendMessage(string methodName) => gameObject.SendMessage(methodName);

        internal virtual Component CloneFor(GameObject owner)
        {
            Component c = (Component)MemberwiseClone();
            c.Attach(owner);
            return c;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        public bool isActiveAndEnabled => enabled && !destroyed && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

        public void StopAllCoroutines() => Engine.StopCoroutines(this);

        internal override Component CloneFor(GameObject owner)
        {
            MonoBehaviour b = (MonoBehaviour)base.CloneFor(owner);
            b.started = false;
            return b;
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 localPosition;
        Vector3 angles;

        /// <summary>Read back within 0 to 360 degrees, as a rotation is.</summary>
        public Vector3 eulerAngles
        {
            get => angles;
            set => angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z));
        }

        static float Wrap(float degrees) => ((degrees % 360f) + 360f) % 360f;

        public Vector3 position
        {
            // Adds only the parent's position; Unity also applies the parent's rotation and scale.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }
    }

    public class YieldInstruction { }

    public class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object waiting;
        internal int frame;
        internal double resumeAt;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }
}
