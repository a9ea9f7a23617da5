// Stand-in for the Unity engine: values, time, input and the components the scripts use. It
// renders nothing and plays no sound: it prints.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z = 0)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public override string ToString() => "(" + Show(x) + ", " + Show(y) + ")";
        // Rounded first, so that a tiny negative shows as 0, not -0.
        static string Show(float f) => (MathF.Round(f, 2) + 0f).ToString("0.##");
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

    public static class Time
    {
        public static float timeScale = 1.0f;
        // Application.targetFrameRate is 60.
        public static float deltaTime => timeScale / 60;
    }

    public enum KeyCode
    {
        Space = 32
    }

    public static class Input
    {
        // Held by the host for one frame.
        public static bool bSpace;
        public static bool bMouse;

        public static bool anyKey => bSpace || bMouse;
        public static bool GetKeyDown(KeyCode key) => key == KeyCode.Space && bSpace;
        public static bool GetMouseButtonDown(int button) => button == 0 && bMouse;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        public static int targetFrameRate = -1;
        public static bool bQuit;       // the host ends after the frame

        public static void Quit()
        {
            bQuit = true;
        }
    }

    public static class Screen
    {
        public static int width;
        public static int height;
        public static bool fullScreen;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }

    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    public class AudioSource : Component
    {
        public AudioClip clip;

        public void Play()
        {
            Console.WriteLine("sound " + clip.name);
        }
    }

    public class SpriteRenderer : Component
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    // A box centred on its object.
    public class Collider2D : Component
    {
        public float width = 1;
        public float height = 1;

        internal bool Overlaps(Collider2D other)
        {
            Vector3 d = transform.position - other.transform.position;
            return Math.Abs(d.x) < (width + other.width) / 2 && Math.Abs(d.y) < (height + other.height) / 2;
        }
    }

    // Parameters only; with no controller the current state has no name.
    public class Animator : Component
    {
        readonly Dictionary<string, bool> dicBools = new Dictionary<string, bool>();
        public readonly List<string> listTriggers = new List<string>();

        public bool GetBool(string name) => dicBools.TryGetValue(name, out bool value) && value;
        public void SetBool(string name, bool value) => dicBools[name] = value;
        public void SetTrigger(string name) => listTriggers.Add(name);
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo();
    }

    public struct AnimatorStateInfo
    {
        public bool IsName(string name) => false;
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The build settings, by index; the host fills them.
        public static readonly List<(string name, Action build)> listScenes = new List<(string name, Action build)>();
        internal static int iPending = -1;

        // Carried out at the end of the frame.
        public static void LoadScene(int sceneBuildIndex)
        {
            iPending = sceneBuildIndex;
        }

        public static void LoadScene(string sceneName)
        {
            LoadScene(listScenes.FindIndex(scene => scene.name == sceneName));
        }
    }
}
