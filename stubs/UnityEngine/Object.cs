// Stand-in for Unity's object model: Object, GameObject, Component, Transform and MonoBehaviour.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        internal virtual bool Dead { get { return destroyed; } }

        public static implicit operator bool(Object o) {
            return !ReferenceEquals(o, null) && !o.Dead;
        }

        /// <summary>Clones a GameObject with its children and its components' field values.</summary>
        public static Object Instantiate(Object original) {
            return Instantiate(original, ((GameObject)original).transform.position, Quaternion.identity);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
            // Only a GameObject can be cloned here, since any other Object fails the cast. Unity
            // instead clones a Component's whole GameObject and returns the copied component.
            var copy = ((GameObject)original).Clone(null);
            copy.name += "(Clone)";
            copy.transform.position = position;
            Engine.Wake(copy);
            return copy;
        }

        /// <summary>Takes effect at the end of the frame; the object gets no more messages.</summary>
        public static void Destroy(Object o) {
            o.destroyed = true;
            var go = o as GameObject;
            if (go == null) return;
            foreach (var b in go.components.OfType<MonoBehaviour>()) Engine.Forget(b);
            foreach (var child in go.transform.children) Destroy(child.gameObject);
        }

        public static void DontDestroyOnLoad(Object o) {
            ((GameObject)o).keep = true;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public readonly Transform transform;
        public bool activeSelf { get; private set; } = true;
        internal bool keep, prefab;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name) {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value) {
            if (value == activeSelf) return;
            bool was = activeInHierarchy;
            activeSelf = value;
            if (prefab || destroyed) return;
            if (!was && activeInHierarchy) Engine.Wake(this);
            else if (was && !activeInHierarchy) Engine.Sleep(this);
        }

        public T GetComponent<T>() {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>This object first, then its active children, depth first.</summary>
        public T GetComponentInChildren<T>() where T : class {
            // This object's own component is returned even while the object is inactive, whereas
            // Unity returns components only from active GameObjects.
            return GetComponent<T>() ?? transform.children.Where(c => c.gameObject.activeInHierarchy)
                .Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
        }

        public T AddComponent<T>() where T : Component, new() {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public void SendMessage(string methodName, object value = null) {
            // A message that no behaviour handles is skipped silently, while Unity's SendMessage
            // logs an error by default when there is no receiver.
            foreach (var b in components.OfType<MonoBehaviour>().ToList()) Engine.Send(b, methodName, value);
        }

        /// <summary>Active objects only.</summary>
        public static GameObject Find(string name) {
            return Engine.Active().FirstOrDefault(o => o.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag) {
            return Engine.Active().FirstOrDefault(o => o.tag == tag);
        }

        internal GameObject Clone(Transform parent) {
            var copy = new GameObject(name) { tag = tag, layer = layer, activeSelf = activeSelf };
            copy.transform.parent = parent;
            copy.transform.local = transform.local;
            foreach (var c in components) copy.components.Add(c.Copy(copy));
            foreach (var child in transform.children.ToList()) child.gameObject.Clone(copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        internal override bool Dead { get { return destroyed || gameObject.destroyed; } }

        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }

        public T GetComponent<T>() {
            return gameObject.GetComponent<T>();
        }


        public T GetComponentInChildren<T>() where T : class {
            return gameObject.GetComponentInChildren<T>();
        }

        public void SendMessage(string methodName) {
            gameObject.SendMessage(methodName);
        }

        internal virtual Component Copy(GameObject owner) {
            var c = (Component)MemberwiseClone();
            c.gameObject = owner;
            return c;
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal Vector3 local;
        internal readonly List<Transform> children = new List<Transform>();

        /// <summary>Setting the parent keeps the world position; children follow their parent.</summary>
        public Transform parent {
            get { return parentTransform; }
            set {
                var world = position;
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
                position = world;
            }
        }

        public Vector3 position {
            // Positions are plain sums of offsets, with no parent rotation or scale applied,
            // unlike Unity's transform hierarchy.
            get { return parentTransform == null ? local : parentTransform.position + local; }
            set { local = parentTransform == null ? value : value - parentTransform.position; }
        }

        public void Translate(Vector3 translation) {
            position += translation;
        }

        public Transform FindChild(string name) {
            return children.FirstOrDefault(c => c.gameObject.name == name);
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awake, started;

        internal override Component Copy(GameObject owner) {
            var b = (MonoBehaviour)base.Copy(owner);
            b.awake = b.started = false;
            return b;
        }

        public void Invoke(string methodName, float time) {
            Engine.Schedule(this, methodName, time, 0);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate) {
            Engine.Schedule(this, methodName, time, repeatRate);
        }

        public void CancelInvoke() {
            Engine.Forget(this);
        }

        public void CancelInvoke(string methodName) {
            Engine.Forget(this, methodName);
        }

        public void StartCoroutine(string methodName) {
            Engine.StartCoroutine(this, methodName);
        }
    }
}
