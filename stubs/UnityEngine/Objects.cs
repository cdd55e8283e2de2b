// Stand-in for UnityEngine (Unity is a whole engine and is not rebuilt): Object, Component,
// Behaviour, MonoBehaviour, GameObject and Transform, with the members the game's scripts call
// and what a host needs to build a level (new GameObject, AddComponent).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;
    }

    public enum SendMessageOptions { DontRequireReceiver }
    public enum Space { World }

    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public AudioSource audio { get { return gameObject.audio; } }
        public GUIText guiText { get { return gameObject.guiText; } }
        public GUITexture guiTexture { get { return gameObject.guiTexture; } }

        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public void SendMessage(string methodName, SendMessageOptions options) { gameObject.SendMessage(methodName, null, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { gameObject.SendMessage(methodName, value, options); }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool active = true;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal int level;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            c.name = name;
            components.Add(c);
            Engine.Added(c);
            return c;
        }

        public Component GetComponent(Type type)
        {
            return components.Find(type.IsInstanceOfType);
        }

        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public GUIText guiText { get { return GetComponent<GUIText>(); } }
        public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

        /// <summary>An active object of the loaded level with that name, as Unity finds it.</summary>
        public static GameObject Find(string name)
        {
            // The name is compared whole, so a name with slashes finds no nested object here,
            // whereas Unity reads it as a hierarchy path; the first match in Engine.objects order
            // wins.
            return Engine.objects.Find(o => o.active && o.name == name);
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            object[] args = value == null ? new object[0] : new object[] { value };
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour) Engine.Invoke(c, methodName, args);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Transform parent;

        public Vector3 localPosition
        {
            // Only the parent's position is taken away, not its rotation or scale as in Unity, and
            // position is stored on its own, so moving the parent leaves the child where it is,
            // unlike Unity.
            get { return parent == null ? position : position - parent.position; }
            set { position = parent == null ? value : parent.position + value; }
        }

        public void Rotate(float x, float y, float z) { rotation = rotation * Quaternion.Euler(x, y, z); }
        public void Rotate(Vector3 eulerAngles) { Rotate(eulerAngles.x, eulerAngles.y, eulerAngles.z); }
        public void Translate(float x, float y, float z) { position = position + rotation * new Vector3(x, y, z); }
        public void Translate(Vector3 translation, Space relativeTo) { position = position + translation; }
    }
}
