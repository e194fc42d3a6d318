// Stand-in for the Unity engine: game objects and the components that the scripts use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        // Makes a new object in the scene with a new instance of each component, their public
        // fields copied as the engine's serialisation does (lists are copied, not shared).
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only a GameObject can be copied here, and the rotation argument is ignored, unlike
            // Unity, which also clones single components and applies the rotation.
            GameObject source = (GameObject)original;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.transform.position = position;
            copy.transform.localScale = source.transform.localScale;
            // The transform, always the first component, is set above.
            foreach (Component component in source.components.Skip(1))
            {
                Component clone = copy.AddComponent(component.GetType());
                foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    object value = field.GetValue(component);
                    if (value is IList && !(value is Array))
                    {
                        value = Activator.CreateInstance(field.FieldType, value);
                    }
                    field.SetValue(clone, value);
                }
            }
            return copy;
        }

        // The object leaves the scene at the end of the frame.
        public static void Destroy(Object obj)
        {
            ((GameObject)obj).destroyed = true;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
    }

    public class GameObject : Object
    {
        public string name;
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;

        public bool activeSelf { get; private set; } = true;

        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            AddComponent(typeof(Transform));
            if (inScene)
            {
                Engine.objects.Add(this);
            }
        }

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        internal Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }
    }

    public class Animator : Component
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            return bools.TryGetValue(name, out bool value) && value;
        }
    }

    public class SpriteRenderer : Component
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class TextAsset : Object
    {
    }

    // A silent clip: only its length is kept.
    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            // The name and channel count are dropped, unlike Unity, where the clip keeps its name
            // and channels.
            return new AudioClip { length = (float)lengthSamples / frequency };
        }
    }

    // Plays nothing: its time runs with game time from Play until the end of its clip.
    public class AudioSource : Component
    {
        public AudioClip clip;
        bool playing;
        float startTime;

        public bool isPlaying
        {
            get { return playing && Time.time - startTime < clip.length; }
        }

        public float time
        {
            get { return isPlaying ? Time.time - startTime : 0; }
            set { startTime = Time.time - value; }
        }

        public void Play()
        {
            playing = true;
            startTime = Time.time;
        }
    }
}
