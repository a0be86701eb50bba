// Stands in for the Unity engine: Transform (parent, children, positions composed through the parents) and RectTransform.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTr;

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);

        internal Vector3 lossyScale
        {
            get {
                Vector3 s = localScale;
                if (parentTr != null) {
                    Vector3 p = parentTr.lossyScale;
                    s = new Vector3(s.x * p.x, s.y * p.y, s.z * p.z);
                }
                return s;
            }
        }

        public Vector3 position
        {
            get {
                if (parentTr == null) return localPosition;
                // Parent rotation plays no part here, unlike Unity, where a child's world position
                // also turns with each parent's rotation, and SetParent likewise keeps no
                // rotation.
                Vector3 p = parentTr.position, s = parentTr.lossyScale, l = localPosition;
                return new Vector3(p.x + l.x * s.x, p.y + l.y * s.y, p.z + l.z * s.z);
            }
            set {
                if (parentTr == null) { localPosition = value; return; }
                Vector3 p = parentTr.position, s = parentTr.lossyScale;
                localPosition = new Vector3((value.x - p.x) / s.x, (value.y - p.y) / s.y, (value.z - p.z) / s.z);
            }
        }

        // setting parent keeps the world position, as SetParent(p) does
        public Transform parent { get { return parentTr; } set { SetParent(value); } }

        public void SetParent(Transform p) { SetParent(p, true); }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 pos = position, scale = lossyScale;
            if (parentTr != null) parentTr.children.Remove(this);
            parentTr = p;
            if (p != null) p.children.Add(this);
            if (worldPositionStays) {
                position = pos;
                Vector3 ps = p != null ? p.lossyScale : new Vector3(1f, 1f, 1f);
                localScale = new Vector3(scale.x / ps.x, scale.y / ps.y, scale.z / ps.z);
            }
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        // direct children only, active or not
        public Transform Find(string n)
        {
            // A name with a slash matches nothing here, unlike Unity, whose Find also walks a path
            // such as "Body/Arm".
            foreach (Transform c in children)
                if (c.gameObject.name == n) return c;
            return null;
        }

        // a RectTransform replaces this Transform on the same object
        internal void TakeOver(Transform old)
        {
            localPosition = old.localPosition;
            localScale = old.localScale;
            parentTr = old.parentTr;
            if (parentTr != null) parentTr.children[parentTr.children.IndexOf(old)] = this;
            foreach (Transform c in old.children) {
                c.parentTr = this;
                children.Add(c);
            }
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition { get; set; }
        public Vector2 sizeDelta { get; set; }
    }
}
