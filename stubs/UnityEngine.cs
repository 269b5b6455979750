// Stand-in for the Unity engine, the game's host, which is not rebuilt here. It holds only the
// members that the game's scripts and its start (example/) call, each doing plainly what the
// scripts rely on: no rendering, no sound device, no scene loading.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        private bool destroyed;

        // As in Unity, a missing or destroyed object counts as false.
        public static implicit operator bool(Object obj)
        {
            return (object)obj != null && !obj.destroyed;
        }

        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
            GameObject gameObject = obj as GameObject;
            if (gameObject != null)
            {
                foreach (Component component in gameObject.components)
                {
                    component.destroyed = true;
                }
            }
        }

        // There is no scene loading here, so there is nothing to keep the object through.
        public static void DontDestroyOnLoad(Object target)
        {
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        // Calls the method of that name, public or not, on each component that has it.
        public void SendMessage(string methodName)
        {
            foreach (Component component in components.ToArray())
            {
                MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, Type.EmptyTypes);
                if (method != null)
                {
                    method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
                }
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
    }

    public class MonoBehaviour : Component
    {
    }

    public class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent)
        {
        }
    }

    public class AudioClip : Object
    {
    }

    public class Sprite : Object
    {
    }

    // There is no sound device: playing writes one line naming the clip.
    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop;
        public bool mute;

        public bool isPlaying { get; private set; }

        public void PlayOneShot(AudioClip clip)
        {
            Write("plays", clip);
        }

        public void Play()
        {
            isPlaying = true;
            Write(loop ? "loops" : "plays", clip);
        }

        public void Stop()
        {
            isPlaying = false;
        }

        private void Write(string what, AudioClip played)
        {
            Console.WriteLine("[sound] " + what + " " + played.name + (mute ? " (muted)" : ""));
        }
    }

    public static class Resources
    {
        // One AudioClip per file in Assets/Resources/<path>, which the build copies beside the binaries.
        public static Object[] LoadAll(string path)
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Assets", "Resources", path);
            if (!Directory.Exists(folder))
            {
                return new Object[0];
            }
            return Directory.GetFiles(folder).Select(file => new AudioClip { name = Path.GetFileNameWithoutExtension(file) }).ToArray();
        }
    }

    public static class Debug
    {
        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + message);
        }
    }

    // Kept as key=value lines in a small file in the working folder, so that values survive a restart.
    public static class PlayerPrefs
    {
        private const string file = "playerprefs.txt";

        public static int GetInt(string key)
        {
            int value;
            return Read().TryGetValue(key, out value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            Dictionary<string, int> prefs = Read();
            prefs[key] = value;
            File.WriteAllLines(file, prefs.Select(pref => pref.Key + "=" + pref.Value));
        }

        private static Dictionary<string, int> Read()
        {
            Dictionary<string, int> prefs = new Dictionary<string, int>();
            if (File.Exists(file))
            {
                foreach (string line in File.ReadAllLines(file))
                {
                    int split = line.LastIndexOf('=');
                    prefs[line.Substring(0, split)] = int.Parse(line.Substring(split + 1));
                }
            }
            return prefs;
        }
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Time
    {
        public static float timeScale = 1;

        // Every frame lasts 1/60 s.
        public static float deltaTime
        {
            get { return timeScale / 60f; }
        }
    }

    public static class Mathf
    {
        public static float Abs(float f)
        {
            return Math.Abs(f);
        }
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        public static float Range(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public struct Color32
    {
        public byte r;
        public byte g;
        public byte b;
        public byte a;

        public Color32(byte r, byte g, byte b, byte a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static implicit operator Color(Color32 c)
        {
            return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
        }
    }
}
