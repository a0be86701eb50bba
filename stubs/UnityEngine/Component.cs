// Stands in for the Unity engine: Component, Behaviour, MonoBehaviour.
namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        // Instantiate copies an engine component field by field
        internal Component Copy() { return (Component)MemberwiseClone(); }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    // Awake, Start and Update are found by reflection (non-public and inherited too) and called by the frame loop
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
    }
}
