// A stand-in for the Unity engine: only the members that the game's scripts and its start use.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class MonoBehaviour
    {
        public GameObject gameObject;
    }

    public class GameObject
    {
        readonly List<MonoBehaviour> Components = new List<MonoBehaviour>();
        public string name;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            var component = new T { gameObject = this };
            Components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return Components.OfType<T>().FirstOrDefault();
        }
    }

    public static class Time
    {
        /// <summary>
        /// Unity sets deltaTime each frame to the time that frame took; this stub keeps it fixed at
        /// 0.02 seconds.
        /// </summary>
        public static float deltaTime = 0.02f;
    }

    public static class Random
    {
        static readonly System.Random Source = new System.Random();

        public static float Range(float min, float max)
        {
            return min + (float)Source.NextDouble() * (max - min);
        }

        public static int Range(int min, int max)
        {
            return Source.Next(min, max);
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory for this process, whereas Unity's PlayerPrefs stores them
        /// between runs.
        /// </summary>
        static readonly Dictionary<string, int> Ints = new Dictionary<string, int>();

        public static void SetInt(string key, int value)
        {
            Ints[key] = value;
        }

        public static int GetInt(string key)
        {
            return Ints.GetValueOrDefault(key);
        }
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        public static KeyCode? KeyDown;

        public static bool GetKeyDown(KeyCode key)
        {
            return KeyDown == key;
        }
    }

    public static class Application
    {
        public static bool QuitCalled;

        public static void Quit()
        {
            QuitCalled = true;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }

    public class Slider : MonoBehaviour
    {
        public float value;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static string NextScene;

        public static void LoadScene(string sceneName)
        {
            NextScene = sceneName;
        }
    }
}
