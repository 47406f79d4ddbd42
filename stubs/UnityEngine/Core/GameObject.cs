// Stand-in for the Unity engine: GameObject. Scene objects are registered with the Engine;
// prefab assets (Engine.Prefab) are not part of the scene and get no life cycle.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool isAsset;
        bool selfActive = true;

        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public Transform transform { get { return (Transform)components[0]; } }

        public GameObject(string name, params Type[] componentTypes)
        {
            this.name = name;
            bool rect = Array.IndexOf(componentTypes, typeof(RectTransform)) >= 0;
            Transform t = rect ? new RectTransform() : new Transform();
            t.owner = this;
            components.Add(t);
            Engine.Register(this);
            foreach (Type type in componentTypes) if (type != typeof(RectTransform)) AddComponent(type);
        }

        public bool activeSelf { get { return selfActive; } }
        public bool activeInHierarchy
        {
            get
            {
                if (!selfActive) return false;
                Transform p = transform.parent;
                return p == null || p.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (selfActive == value) return;
            bool wasActive = activeInHierarchy;
            selfActive = value;
            Engine.ActiveChanged(this, wasActive);
        }

        internal void SetActiveQuietly(bool value) { selfActive = value; }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.owner = this;
            Cloner.FillSerialised(component);
            components.Add(component);
            Engine.ComponentAdded(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components) if (c is T t && !c.isDestroyed) return t;
            return default(T);
        }

        public static GameObject FindWithTag(string tag)
        {
            foreach (GameObject g in Engine.ActiveSceneObjects()) if (g.tag == tag) return g;
            return null;
        }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            List<GameObject> found = new List<GameObject>();
            foreach (GameObject g in Engine.ActiveSceneObjects()) if (g.tag == tag) found.Add(g);
            return found.ToArray();
        }
        public static GameObject Find(string name)
        {
            foreach (GameObject g in Engine.ActiveSceneObjects()) if (g.name == name) return g;
            return null;
        }
    }
}
