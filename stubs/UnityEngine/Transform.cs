// Stand-in for the Unity engine: position and scale in a parent chain (no rotation), and ordered children.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;

        public Transform parent
        {
            get => parentTransform;
            set => SetParent(value);
        }

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public Vector3 lossyScale => parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale);

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + Vector3.Scale(parentTransform.lossyScale, localPosition);
            set => localPosition = parentTransform == null ? value : Divide(value - parentTransform.position, parentTransform.lossyScale);
        }

        public void SetParent(Transform newParent) => SetParent(newParent, true);

        /// <summary>
        /// With worldPositionStays the world position and scale are kept, as in Unity.
        /// </summary>
        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            // No check stops a transform from becoming its own ancestor here; Unity refuses such a
            // parent.
            if (newParent == parentTransform) return;
            bool was = gameObject.activeInHierarchy;
            Vector3 world = position;
            Vector3 scale = lossyScale;
            SceneData scene = Engine.SceneOf(gameObject);
            if (parentTransform != null) parentTransform.children.Remove(this);
            else Engine.roots.Remove(gameObject);
            parentTransform = newParent;
            if (newParent != null) newParent.children.Add(this);
            else if (!gameObject.isAsset)
            {
                gameObject.scene = scene;
                Engine.roots.Add(gameObject);
            }
            if (worldPositionStays)
            {
                position = world;
                localScale = newParent == null ? scale : Divide(scale, newParent.lossyScale);
            }
            Engine.ActivityChanged(gameObject, was);
        }

        public void SetSiblingIndex(int index)
        {
            // A root keeps its place here; Unity's SetSiblingIndex also reorders the root objects
            // of the scene.
            if (parentTransform == null) return;
            var list = parentTransform.children;
            list.Remove(this);
            list.Insert(Mathf.Clamp(index, 0, list.Count), this);
        }

        private static Vector3 Divide(Vector3 a, Vector3 b) =>
            new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);
    }
}
