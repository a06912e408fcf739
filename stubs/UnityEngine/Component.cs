// Stand-in for the Unity engine: a part attached to a GameObject.
namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject owner;
        internal bool awoken;
        internal bool enableSent;
        internal bool started;

        public GameObject gameObject => owner;

        public Transform transform => owner.transform;

        public override string name { get => owner.name; set => owner.name = value; }

        public string tag { get => owner.tag; set => owner.tag = value; }

        public Component GetComponent(System.Type type) => owner.GetComponent(type);

        public T GetComponent<T>() => owner.GetComponent<T>();

        public T GetComponentInChildren<T>() => owner.GetComponentInChildren<T>();

        public T[] GetComponentsInChildren<T>() => owner.GetComponentsInChildren<T>();
    }
}
