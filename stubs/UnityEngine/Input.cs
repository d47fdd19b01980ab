// Stand-in for Unity's Input, Screen, PlayerPrefs, Application and Resources.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// A tap or a button press is seen during the one frame after the host sets it.
    /// </summary>
    public static class Input
    {
        static bool tapped;
        static readonly HashSet<string> pressed = new HashSet<string>();

        public static Vector3 mousePosition { get; private set; }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && tapped;
        }

        public static bool GetButtonDown(string buttonName)
        {
            return pressed.Contains(buttonName);
        }

        /// <summary>
        /// A touch at pixel (x, y), from the bottom left (HOST).
        /// </summary>
        public static void Tap(float x, float y)
        {
            tapped = true;
            mousePosition = new Vector3(x, y, 0f);
        }

        /// <summary>
        /// A named button pressed (HOST).
        /// </summary>
        public static void Press(string buttonName)
        {
            pressed.Add(buttonName);
        }

        internal static void Clear()
        {
            tapped = false;
            pressed.Clear();
        }
    }

    /// <summary>
    /// Set by the host.
    /// </summary>
    public static class Screen
    {
        public static int width { get; set; } = 1080;

        public static int height { get; set; } = 1920;
    }

    /// <summary>
    /// Kept in memory; an unset key reads 0.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly SortedDictionary<string, int> values = new SortedDictionary<string, int>(StringComparer.Ordinal);

        /// <summary>
        /// Every key set, in order (HOST).
        /// </summary>
        public static IEnumerable<KeyValuePair<string, int>> Entries
        {
            get { return values; }
        }

        public static int GetInt(string key)
        {
            return values.TryGetValue(key, out int value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public static class Application
    {
        public static int loadedLevel { get; private set; }

        /// <summary>
        /// Destroys every object of the loaded scene and builds the scene of that index anew.
        /// </summary>
        public static void LoadLevel(int index)
        {
            loadedLevel = index;
            SceneManager.Build(index);
        }
    }

    /// <summary>
    /// Assets from the Resources folder beside the program: NAME.prefab (a component type name a line, "TYPE off"
    /// where that component starts switched off, and an optional "tag TAG" line), NAME.wav (an AudioClip), NAME.mat (a
    /// Material). A missing name gives null.
    /// </summary>
    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            if (!loaded.TryGetValue(path, out Object asset))
            {
                asset = Read(path);
                loaded[path] = asset;
            }
            return asset;
        }

        static Object Read(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            if (File.Exists(file + ".wav"))
            {
                return new AudioClip { name = path };
            }
            if (File.Exists(file + ".mat"))
            {
                return new Material { name = path };
            }
            if (!File.Exists(file + ".prefab"))
            {
                return null;
            }
            GameObject template = new GameObject(path, typeof(Transform), false);
            foreach (string line in File.ReadAllLines(file + ".prefab"))
            {
                if (line.StartsWith("tag "))
                {
                    template.tag = line.Substring(4).Trim();
                }
                else if (line.Trim().Length > 0)
                {
                    string[] words = line.Trim().Split(' ');
                    Component component = template.Attach(ComponentType(words[0]));
                    if (words.Length > 1 && words[1] == "off")
                    {
                        // Behaviours, colliders and renderers each have their own "enabled", as in Unity.
                        component.GetType().GetProperty("enabled").SetValue(component, false);
                    }
                }
            }
            return template;
        }

        static Type ComponentType(string name)
        {
            foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type type = assembly.GetType(name) ?? assembly.GetType("UnityEngine." + name);
                if (type != null && typeof(Component).IsAssignableFrom(type))
                {
                    return type;
                }
            }
            throw new TypeLoadException("No component type " + name);
        }
    }
}
