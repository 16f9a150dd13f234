// Stand-in for the Unity engine's services: Time, Input, Screen, Application, PlayerPrefs, Debug,
// Resources, the yield instructions and the attributes. Clocks advance only through Engine.Step;
// screen, platform, language and input are state that the host sets.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        internal static float s_timeSinceLevelLoad;
        internal static bool s_inFixedStep;
        static float s_deltaTime;

        public static float timeScale = 1;
        public static float fixedDeltaTime = 0.02f;
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static int frameCount { get; private set; }
        public static float timeSinceLevelLoad => s_timeSinceLevelLoad;
        public static float deltaTime => s_inFixedStep ? fixedDeltaTime : s_deltaTime;

        /// <summary>
        /// Frame times are taken as given: Unity caps deltaTime at Time.maximumDeltaTime and drives
        /// realtimeSinceStartup from the real clock, while here both grow only by the dt of each
        /// Engine.Step.
        /// </summary>
        internal static void BeginFrame(float dt)
        {
            frameCount++;
            unscaledDeltaTime = dt;
            unscaledTime += dt;
            realtimeSinceStartup += dt;
            s_deltaTime = dt * timeScale;
            time += s_deltaTime;
            s_timeSinceLevelLoad += s_deltaTime;
        }

        internal static void Reset()
        {
            timeScale = 1;
            fixedDeltaTime = 0.02f;
            time = unscaledTime = unscaledDeltaTime = realtimeSinceStartup = s_deltaTime = s_timeSinceLevelLoad = 0;
            frameCount = 0;
            s_inFixedStep = false;
        }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;
    }

    public enum DeviceOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, FaceUp, FaceDown }

    public static class Input
    {
        static bool s_button;
        static bool s_down;
        static bool s_up;
        static float s_scroll;
        static readonly List<Touch> s_touches = new List<Touch>();

        public static Vector3 mousePosition { get; private set; }
        public static DeviceOrientation deviceOrientation { get; set; } = DeviceOrientation.LandscapeLeft;
        public static int touchCount => s_touches.Count;

        public static Touch GetTouch(int index) => s_touches[index];
        /// <summary>
        /// Only button 0 can read as pressed here; Unity also reports the right and middle buttons.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && s_button;
        public static bool GetMouseButtonDown(int button) => button == 0 && s_down;
        public static bool GetMouseButtonUp(int button) => button == 0 && s_up;
        /// <summary>
        /// Any axis but the scroll wheel gives 0 here, whereas Unity reads the axes set in the
        /// Input Manager and throws for a name it doesn't know.
        /// </summary>
        public static float GetAxis(string axisName) => axisName == "Mouse ScrollWheel" ? s_scroll : 0;

        /// <summary>Host: moves the pointer and presses or releases the main button.</summary>
        public static void SetMouse(Vector3 position, bool pressed)
        {
            mousePosition = position;
            if (pressed && !s_button)
                s_down = true;
            if (!pressed && s_button)
                s_up = true;
            s_button = pressed;
        }

        /// <summary>Host: the fingers on the screen this frame.</summary>
        public static void SetTouches(params Touch[] touches)
        {
            s_touches.Clear();
            s_touches.AddRange(touches);
        }

        /// <summary>Host: the scroll wheel's movement this frame.</summary>
        public static void SetScroll(float delta) { s_scroll = delta; }

        internal static void EndFrame()
        {
            s_down = s_up = false;
            s_scroll = 0;
        }

        internal static void Reset()
        {
            s_button = s_down = s_up = false;
            s_scroll = 0;
            s_touches.Clear();
            mousePosition = Vector3.zero;
            deviceOrientation = DeviceOrientation.LandscapeLeft;
        }
    }

    public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }

    public static class Screen
    {
        public static int width { get; set; } = 1920;
        public static int height { get; set; } = 1080;
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
    }

    public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer, LinuxEditor, WebGLPlayer }

    public enum SystemLanguage { Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, Hungarian, Unknown }

    public static class Application
    {
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
        public static int targetFrameRate { get; set; } = -1;

        /// <summary>Every URL the game asked to open, in order.</summary>
        public static readonly List<string> OpenedUrls = new List<string>();

        /// <summary>Set once the game has asked to quit.</summary>
        public static bool QuitRequested { get; set; }

        public static void OpenURL(string url)
        {
            OpenedUrls.Add(url);
            Engine.Log("Open URL: " + url);
            // On a phone, a link to another app (not a web page) opens that app: this one pauses.
            bool phone = platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer;
            if (phone && !url.StartsWith("http://") && !url.StartsWith("https://"))
                Engine.SendToAll("OnApplicationPause", true);
        }

        /// <summary>
        /// The program keeps running here: only QuitRequested is set, while a built Unity player
        /// closes on Quit.
        /// </summary>
        public static void Quit()
        {
            QuitRequested = true;
            Engine.Log("Application.Quit");
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Log(message?.ToString()); }
        public static void LogWarning(object message) { Engine.Log("Warning: " + message); }
        public static void LogError(object message) { Engine.Log("Error: " + message); }
    }

    /// <summary>Key-value storage; kept in a file when the host gives one (see UseFile).</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> s_values = new Dictionary<string, object>();
        static string s_path;
        static bool s_dirty;

        /// <summary>Host: loads the store from this file and writes every change back to it.</summary>
        public static void UseFile(string path)
        {
            s_values.Clear();
            s_path = path;
            if (path == null || !File.Exists(path))
                return;
            foreach (string line in File.ReadAllLines(path))
            {
                string[] parts = line.Split('\t');
                if (parts.Length != 3)
                    continue;
                string key = Uri.UnescapeDataString(parts[1]);
                if (parts[0] == "i")
                    s_values[key] = int.Parse(parts[2], CultureInfo.InvariantCulture);
                else
                    s_values[key] = float.Parse(parts[2], CultureInfo.InvariantCulture);
            }
        }

        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => s_values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key) => GetFloat(key, 0);
        public static float GetFloat(string key, float defaultValue) => s_values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        public static bool HasKey(string key) => s_values.ContainsKey(key);

        public static void Save() { Flush(); }

        static void Set(string key, object value)
        {
            s_values[key] = value;
            s_dirty = true;
        }

        /// <summary>
        /// Engine.Step calls this at the end of every frame, so each change reaches the file within
        /// that frame; Unity writes PlayerPrefs to disk on Save or when the application quits.
        /// </summary>
        internal static void Flush()
        {
            if (!s_dirty || s_path == null)
                return;
            s_dirty = false;
            List<string> lines = new List<string>();
            foreach (var pair in s_values)
            {
                string kind = pair.Value is int ? "i" : "f";
                lines.Add(kind + "\t" + Uri.EscapeDataString(pair.Key) + "\t" + ((IFormattable)pair.Value).ToString(null, CultureInfo.InvariantCulture));
            }
            File.WriteAllLines(s_path, lines);
        }
    }

    /// <summary>Assets under Resources folders, registered by name by the host.</summary>
    public static class Resources
    {
        static readonly Dictionary<string, Object> s_assets = new Dictionary<string, Object>();

        /// <summary>Host: makes an asset loadable under this path.</summary>
        public static void Register(string path, Object asset) { s_assets[path] = asset; }

        public static Object Load(string path) => s_assets.TryGetValue(path, out Object asset) ? asset : null;

        public static Object Load(string path, System.Type systemTypeInstance)
        {
            Object asset = Load(path);
            return asset != null && systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
        }

        public static T Load<T>(string path) where T : Object => Load(path) as T;
    }

    public static class QualitySettings
    {
        public static int antiAliasing { get; set; }
    }

    public static class SortingLayer
    {
        public static int NameToID(string name) => StringComparer.Ordinal.GetHashCode(name) & 0x7fffffff;
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_owner;
        internal IEnumerator m_routine;
        internal object m_wait;
        internal int m_frame;
        internal float m_resumeTime;
        internal bool m_done;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_seconds;
        public WaitForSeconds(float seconds) { m_seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        void IEnumerator.Reset() { }
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        readonly float m_seconds;
        float m_until = -1;

        public WaitForSecondsRealtime(float time) { m_seconds = time; }

        public override bool keepWaiting
        {
            get
            {
                if (m_until < 0)
                    m_until = Time.realtimeSinceStartup + m_seconds;
                return Time.realtimeSinceStartup < m_until;
            }
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal bool m_done;
        public bool isDone => m_done;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        public readonly float min;
        public readonly float max;
        public RangeAttribute(float min, float max) { this.min = min; this.max = max; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class TextAreaAttribute : Attribute
    {
        public TextAreaAttribute(int minLines, int maxLines) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class DisallowMultipleComponent : Attribute { }
}
