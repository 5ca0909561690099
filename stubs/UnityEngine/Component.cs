// Stand-in for UnityEngine.Component (the Unity engine does not run here).
using System;

namespace UnityEngine
{
    public class Component : Object
    {
        private GameObject owner;

        internal virtual void Attach(GameObject go)
        {
            owner = go;
        }

        public GameObject gameObject
        {
            get { return owner; }
        }

        public Transform transform
        {
            get { return owner.transform; }
        }

        public string tag
        {
            get { return owner.tag; }
            set { owner.tag = value; }
        }

        public override string name
        {
            get { return owner.name; }
            set { owner.name = value; }
        }

        public T GetComponent<T>()
        {
            return owner.GetComponent<T>();
        }

        public Component GetComponent(Type type)
        {
            return owner.GetComponent(type);
        }

        public Component GetComponent(string type)
        {
            return owner.GetComponent(type);
        }
    }

    /// <summary>A component that can be switched on and off; OnEnable and OnDisable follow.</summary>
    public class Behaviour : Component
    {
        private bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                EngineLoop.EnabledChanged(this);
            }
        }

        /// <summary>
        /// Host side, with no counterpart in Unity: it sets the flag without the OnEnable or
        /// OnDisable message that the enabled setter sends.
        /// </summary>
        internal void SetEnabledQuietly(bool value)
        {
            isEnabled = value;
        }
    }
}
