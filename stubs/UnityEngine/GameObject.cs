// Stands in for the Unity engine: GameObject (hierarchy, active flags, tags, components, Find).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal readonly bool inScene;  // false for prefab templates loaded by Resources
        internal bool dontDestroy;
        bool active = true;
        Transform tr;

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            this.inScene = inScene;
            tr = new Transform();
            Attach(tr);
            if (inScene) Engine.objects.Add(this);
        }

        public string tag { get; set; } = "Untagged";
        public Transform transform { get { return tr; } }
        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get {
                for (Transform t = tr; t != null; t = t.parent)
                    if (!t.gameObject.active) return false;
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            if (value) Engine.AwakeTree(this);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T t && !c.destroyed) return t;
            return default(T);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        internal Component AddComponent(Type type)
        {
            if (type == typeof(Transform)) return tr;
            if (type == typeof(RectTransform)) {
                if (!(tr is RectTransform)) {
                    RectTransform rt = new RectTransform();
                    rt.TakeOver(tr);
                    components[components.IndexOf(tr)] = rt;
                    rt.gameObject = this;
                    tr = rt;
                }
                return tr;
            }
            Component c = (Component)Activator.CreateInstance(type);
            Attach(c);
            Engine.Added(c);
            return c;
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        // active objects only, anywhere (DontDestroyOnLoad ones too)
        public static GameObject Find(string name)
        {
            // A name with '/' is matched whole against each object's name in this stub, unlike
            // Unity, where Find reads such a name as a path through the hierarchy.
            foreach (GameObject go in Engine.objects)
                if (!go.destroyed && go.name == name && go.activeInHierarchy) return go;
            return null;
        }
    }
}
