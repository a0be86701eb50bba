// Stands in for the Unity engine: UnityEngine.Object (names, Unity's fake null, Instantiate, Destroy, DontDestroyOnLoad).
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Player")]

namespace UnityEngine
{
    public class Object
    {
        string objName = "";
        internal bool destroyed;

        public virtual string name { get { return objName; } set { objName = value; } }

        // a destroyed object equals null, as in Unity
        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }
        public override int GetHashCode() { return RuntimeHelpers.GetHashCode(this); }
        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        // copies the object tree (or the asset), appends "(Clone)", runs Awake at once
        public static T Instantiate<T>(T original) where T : Object
        {
            if (original is GameObject go) {
                GameObject copy = Engine.Clone(go);
                return copy as T;
            }
            if (original is Component c) {
                GameObject copy = Engine.Clone(c.gameObject);
                int index = c.gameObject.components.IndexOf(c);
                return copy.components[index] as T;
            }
            // A shallow copy: fields holding references stay shared with the original, where
            // Unity's Instantiate copies an asset's serialized data.
            T asset = (T)original.MemberwiseClone();
            asset.name = original.name + "(Clone)";
            return asset;
        }

        // takes effect at the end of the frame
        public static void Destroy(Object obj)
        {
            if (!IsNull(obj)) Engine.DestroyLater(obj);
        }

        public static void DestroyImmediate(Object obj)
        {
            if (!IsNull(obj)) Engine.DestroyNow(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target is Component c ? c.gameObject : target as GameObject;
            if (IsNull(go)) return;
            if (go.transform.parent != null) {
                Engine.Print("DontDestroyOnLoad only works for root GameObjects: " + go.name);
                return;
            }
            go.dontDestroy = true;
        }
    }
}
