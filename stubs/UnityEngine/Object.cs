// Stand-in for the Unity engine: the base of every engine object, with Unity's null rules.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// A destroyed object compares equal to null and is false in a condition, as in Unity.
    /// </summary>
    public class Object
    {
        private static int nextId;
        internal readonly int id = ++nextId;
        internal bool destroyed;
        private string objectName = "";
        private HideFlags flags;

        public virtual string name { get => objectName; set => objectName = value; }

        public virtual HideFlags hideFlags { get => flags; set => flags = value; }

        private static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;

        public static implicit operator bool(Object o) => !IsNull(o);

        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => other is Object o ? this == o : other == null && IsNull(this);

        public override int GetHashCode() => id;

        public override string ToString() => name;

        /// <summary>
        /// Copies the whole hierarchy of a GameObject or of a component's GameObject; the copy is a live
        /// root of the active scene, named with "(Clone)".
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original is Component c ? c.gameObject : original as GameObject;
            if (source == null) throw new ArgumentException("Instantiate needs a GameObject or a component");
            var map = new Dictionary<object, object>();
            Engine.suspend++;
            GameObject copy;
            try
            {
                copy = Serialization.CloneHierarchy(source, map);
                copy.name = source.name + "(Clone)";
                copy.transform.position = position;
            }
            finally
            {
                Engine.suspend--;
            }
            Engine.AddRoot(copy);
            if (Engine.suspend == 0 && copy.activeInHierarchy) Engine.Activate(copy);
            return (T)map[original];
        }

        /// <summary>
        /// The object goes at the end of the frame; a GameObject takes its children with it.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (!IsNull(obj) && !Engine.toDestroy.Contains(obj)) Engine.toDestroy.Add(obj);
        }

        public static Object FindObjectOfType(Type type)
        {
            foreach (var go in Engine.Hierarchy(true))
            {
                var c = go.GetComponent(type);
                if (c != null) return c;
            }
            return null;
        }
    }
}
