// Stand-in for the Unity engine (not Unity itself): GameObject and its components, with only what the game's scripts use.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;
    }

    public class GameObject : Object
    {
        public bool activeSelf = true;
        private readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
        }

        public void SetActive(bool value)
        {
            // Only sets the flag: unlike Unity, no OnEnable or OnDisable runs, and Update keeps
            // running.
            activeSelf = value;
        }

        // Adds the component and calls its Awake at once, as Unity does; a MonoBehaviour joins the player loop.
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            component.name = name;
            components.Add(component);
            if (component is MonoBehaviour behaviour)
            {
                PlayerLoop.Add(behaviour);
            }
            return component;
        }

        /// <summary>
        /// Unlike Unity, a GameObject here has no Transform unless one is added.
        /// </summary>
        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
    }

    public class Behaviour : Component
    {
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion localRotation;
    }

    public class RectTransform : Transform
    {
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    // No sound device: a played clip is logged by name.
    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip)
        {
            Debug.Log("Sound: " + clip.name);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    public static class Input
    {
        /// <summary>
        /// Unlike Unity, nothing here reads the pointer; it holds whatever is set.
        /// </summary>
        public static Vector3 mousePosition;
    }
}
