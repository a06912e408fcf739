// Stand-in for the Unity engine: GameObject, its components, activity and place in a scene.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool selfActive = true;
        internal bool isAsset;
        internal SceneData scene;

        public Transform transform { get; private set; }
        /// <summary>
        /// Any string is accepted as a tag in this stub, unlike Unity, which throws when a tag not
        /// defined in the project is set.
        /// </summary>
        public string tag = "Untagged";
        /// <summary>
        /// Any int is accepted as a layer here, while Unity reports an error for a layer outside 0
        /// to 31.
        /// </summary>
        public int layer;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, new Type[0]) { }

        /// <summary>
        /// RectTransform among the types makes the object's transform a RectTransform.
        /// </summary>
        public GameObject(string name, params Type[] components) : this(name, Array.IndexOf(components, typeof(RectTransform)) >= 0, true)
        {
            foreach (var type in components)
            {
                if (!typeof(Transform).IsAssignableFrom(type)) AddComponent(type);
            }
        }

        internal GameObject(string name, bool rect, bool register)
        {
            this.name = name;
            isAsset = Engine.buildingAsset;
            transform = rect ? new RectTransform() : new Transform();
            Attach(transform);
            if (register && !isAsset) Engine.AddRoot(this);
        }

        public GameObject gameObject => this;

        public override HideFlags hideFlags
        {
            get => base.hideFlags;
            set
            {
                base.hideFlags = value;
                if ((value & HideFlags.DontSave) != 0) scene = null;
            }
        }

        public bool activeSelf => selfActive;

        public bool activeInHierarchy => selfActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (value == selfActive) return;
            bool was = activeInHierarchy;
            selfActive = value;
            Engine.ActivityChanged(this, was);
        }

        internal void Attach(Component c)
        {
            c.owner = this;
            components.Add(c);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        /// <summary>
        /// Adds what RequireComponent asks for first; a live active object wakes the new component at once.
        /// </summary>
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(need.m_Type0) == null) AddComponent(need.m_Type0);
            }
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            if (Engine.IsLive(this) && activeInHierarchy) Engine.Activate(this);
            return c;
        }

        public Component GetComponent(Type type)
        {
            foreach (var c in components)
            {
                if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            }
            return null;
        }

        public T GetComponent<T>()
        {
            foreach (var c in components)
            {
                if (!c.destroyed && c is T t) return t;
            }
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            var result = new List<T>();
            foreach (var c in components)
            {
                if (!c.destroyed && c is T t) result.Add(t);
            }
            return result.ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            var all = GetComponentsInChildren<T>();
            return all.Length > 0 ? all[0] : default(T);
        }

        /// <summary>
        /// Active objects only, in hierarchy order, this object first.
        /// </summary>
        public T[] GetComponentsInChildren<T>()
        {
            var result = new List<T>();
            Collect(this, result);
            return result.ToArray();
        }

        private static void Collect<T>(GameObject go, List<T> result)
        {
            if (!go.activeInHierarchy) return;
            foreach (var c in go.components)
            {
                if (!c.destroyed && c is T t) result.Add(t);
            }
            foreach (var child in go.transform.children.ToArray()) Collect(child.gameObject, result);
        }
    }
}
