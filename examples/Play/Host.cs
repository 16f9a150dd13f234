/*
 * Plays the game without a player by turning text commands into engine input and fixed-length
 * frames. Start resets the engine and state shared across runs, then applies the screen, platform
 * and language settings. It routes engine logs to Out and hooks animator parameter changes so that
 * known clips queue timed events. Then it loads a scene and runs one frame. Frame advances the
 * engine by a fixed step, fires the queued events that are due, and stops timelines whose duration
 * has passed. The input helpers set pointer, mouse, touch or scroll state and then call Frame. Run
 * parses one line, dispatches it to those helpers, and prints each on-screen text that the command
 * changed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.UI;

namespace Play
{
    /// <summary>
    /// Does the engine's part for the game: sets up the screen and the store, runs the frame loop,
    /// fires the animation events that the scripts expect, stops the credits when their time is up,
    /// and carries out the player's commands.
    /// </summary>
    public static class Host
    {
        /// <summary>
        /// Every Frame advances time by exactly this step, so Wait(1) runs 60 frames whatever the
        /// real time.
        /// </summary>
        public const float FrameTime = 1f / 60f;

        // Animation events: the parameter that starts a clip, and the methods the clip calls, when
        // (no method: the clip ends with its object hidden).
        static readonly Dictionary<string, (float time, string method)[]> s_clipEvents = new Dictionary<string, (float, string)[]>
        {
            // Times are seconds after the parameter goes true. For example, Animation_Started set
            // at time 10 queues the star call at 10.75 and the count update at 11.5.
            ["Animation_Started"] = new[] { (0.75f, "Set_Star_to_Animate_Yellow"), (1.5f, "Update_Star_Count_after_Animation") },
            ["PopUp_Finish"] = new[] { (0.4167f, (string)null) },
        };

        /// <summary>
        /// Pending clip events, added by the ParameterSet hook and removed by Frame once
        /// Time.unscaledTime reaches their time.
        /// </summary>
        static readonly List<(float time, GameObject target, string method)> s_events = new List<(float, GameObject, string)>();

        /// <summary>
        /// All of Host's output goes through this writer, so assigning another writer captures it.
        /// </summary>
        public static TextWriter Out = Console.Out;

        /// <summary>Starts the game at the main menu with a save kept in prefsFile (null: kept in memory only).</summary>
        public static void Start(string prefsFile, int width = 1920, int height = 1080,
            RuntimePlatform platform = RuntimePlatform.LinuxPlayer, SystemLanguage language = SystemLanguage.English, int scene = Scenes.MainMenu)
        {
            // The engine reset and the cleared event queue stop a second Start from seeing objects
            // or events left over from an earlier run.
            Engine.Reset();
            s_events.Clear();
            PlayerPrefs.UseFile(prefsFile);
            Screen.width = width;
            Screen.height = height;
            Application.platform = platform;
            Application.systemLanguage = language;
            Application.QuitRequested = false;
            Engine.LogHandler = message => Out.WriteLine("  " + message);
            // Only names listed in s_clipEvents that are set to true queue anything. Times count
            // from unscaled time, so the speed slider's time scale does not stretch them.
            Animator.ParameterSet = (animator, name, value) =>
            {
                if (value && s_clipEvents.TryGetValue(name, out var clip))
                    foreach (var e in clip)
                        s_events.Add((Time.unscaledTime + e.time, animator.gameObject, e.method));
            };
            // The scene builder has to be in place before LoadScene so the load can construct the
            // scene. The single Frame lets the new objects run their first update.
            Engine.SceneBuilder = Scenes.Build;
            Engine.LoadScene(scene);
            Frame();
        }

        /// <summary>One frame of the game.</summary>
        public static void Frame()
        {
            Engine.Step(FrameTime);
            // The loop walks a copy because it removes events from s_events, and a method it sends
            // can queue new ones. Those new events are checked on the next frame.
            foreach (var e in s_events.ToArray())
            {
                if (Time.unscaledTime < e.time)
                    continue;
                s_events.Remove(e);
                // A destroyed target compares equal to null in Unity, so its event is dropped
                // after removal without being sent.
                if (e.target != null && e.method == null)
                    e.target.SetActive(false);
                else if (e.target != null)
                    Engine.SendToObject(e.target, e.method);
            }
            // Directors are checked against time since the level loaded, so a director must start
            // with its scene for its duration to mean seconds of play.
            foreach (PlayableDirector director in UnityEngine.Object.FindObjectsOfType<PlayableDirector>())
                if (director.state == PlayState.Playing && Time.timeSinceLevelLoad >= director.duration)
                    director.Stop();
        }

        public static void Wait(float seconds)
        {
            // Seconds become whole frames, rounded up: 0.5 s becomes 30 frames and 0.01 s becomes
            // 1. Waiting stops early once a quit is requested.
            for (int i = 0; i < Mathf.CeilToInt(seconds / FrameTime) && !Application.QuitRequested; i++)
                Frame();
        }

        /// <summary>The active object with this name; "name#2" is the second one with that name.</summary>
        public static GameObject Find(string name)
        {
            // "Sun#2" splits into the name "Sun" with n = 2. A name with no #digits suffix is used
            // whole with n = 1.
            int n = 1;
            Match numbered = Regex.Match(name, "^(.*)#([0-9]+)$");
            if (numbered.Success)
            {
                name = numbered.Groups[1].Value;
                n = int.Parse(numbered.Groups[2].Value);
            }
            // n counts down only on name matches, so the nth match in FindObjectsOfType order is
            // returned. "#0" never reaches zero and ends in the exception.
            foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
                if (t.name == name && --n == 0)
                    return t.gameObject;
            // Run catches this exception and prints its message instead of stopping.
            throw new ArgumentException("No active object named '" + name + "'");
        }

        public static void Click(string name)
        {
            // Press and release each get their own frame, so scripts see the pointer down before
            // it goes up.
            GameObject target = Find(name);
            Engine.PointerDown(target);
            Frame();
            Engine.PointerUp(target);
            Frame();
        }

        public static void Hold(string name)
        {
            Engine.PointerDown(Find(name));
            Frame();
        }

        public static void Release(string name)
        {
            Engine.PointerUp(Find(name));
            Frame();
        }

        /// <summary>Presses the mouse on a world object and drags it to (x, y) in small steps.</summary>
        public static void Drag(string name, float x, float y)
        {
            // The mouse starts at the object's screen point. The target keeps the object's z, so
            // every projected point has the same depth as the object.
            GameObject target = Find(name);
            Camera camera = Camera.main;
            Vector3 from = target.transform.position;
            Vector3 to = new Vector3(x, y, from.z);
            Input.SetMouse(camera.WorldToScreenPoint(from), true);
            Frame();
            // Steps are at most 0.1 world units long. A drag from (0,0) to (1,0.5) covers 1.118
            // units and takes 12 steps. With no distance there are no steps, only the press and
            // the release.
            int steps = Mathf.CeilToInt((to - from).magnitude / 0.1f);
            for (int i = 1; i <= steps; i++)
            {
                Input.SetMouse(camera.WorldToScreenPoint(Vector3.Lerp(from, to, (float)i / steps)), true);
                Frame();
            }
            Input.SetMouse(camera.WorldToScreenPoint(to), false);
            Frame();
        }

        public static void Slide(string name, float value)
        {
            Slider slider = Find(name).GetComponent<Slider>();
            // A slider that is not interactable keeps its value, but a frame still passes.
            if (slider.interactable)
                slider.value = value;
            Frame();
        }

        /// <summary>Fingers on the screen (pixels) for one frame; the first one is also the mouse.</summary>
        public static void Touch(params Vector2[] fingers)
        {
            // Every finger is reported as Moved. Its delta is measured against the touch with the
            // same index from the last call, or is zero for a finger that was not there before.
            UnityEngine.Touch[] touches = new UnityEngine.Touch[fingers.Length];
            for (int i = 0; i < fingers.Length; i++)
            {
                Vector2 previous = i < Input.touchCount ? Input.GetTouch(i).position : fingers[i];
                touches[i] = new UnityEngine.Touch { fingerId = i, position = fingers[i], deltaPosition = fingers[i] - previous, phase = TouchPhase.Moved };
            }
            Input.SetTouches(touches);
            // With no fingers, the touches are cleared and the mouse is released where it is.
            if (fingers.Length > 0)
                Input.SetMouse(fingers[0], true);
            else
                Input.SetMouse(Input.mousePosition, false);
            Frame();
        }

        public static void Scroll(float delta)
        {
            Input.SetScroll(delta);
            Frame();
        }

        /// <summary>Runs one command line; returns false on quit.</summary>
        public static bool Run(string line)
        {
            // Blank lines and lines starting with "#" are skipped without printing and do not end
            // the run.
            string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0].StartsWith("#"))
                return true;
            Out.WriteLine("> " + line.Trim());
            // The scene and the visible texts are recorded before the command so that only what
            // changed is reported after it.
            int scene = Engine.ActiveScene;
            Dictionary<Text, string> before = new Dictionary<Text, string>();
            foreach (Text text in OnScreenTexts())
                before[text] = Visible(text.text);
            // The rest of the line keeps its inner spaces, so "click Start Button" targets the
            // object named "Start Button".
            string rest = words.Length > 1 ? line.Trim().Substring(words[0].Length).Trim() : "";
            try
            {
                switch (words[0])
                {
                    case "quit":
                        return false;
                    case "click": Click(rest); break;
                    case "hold": Hold(rest); break;
                    case "release": Release(rest); break;
                    case "wait": Wait(Number(Word(words, 1))); break;
                    case "scroll": Scroll(Number(Word(words, 1))); break;
                    case "show": Show(); break;
                    // Enum.Parse throws an ArgumentException for an unknown orientation name,
                    // which the catch below prints.
                    case "turn": Input.deviceOrientation = Enum.Parse<DeviceOrientation>(Word(words, 1)); break;
                    case "drag":
                        // The last two words are x and y and everything between is the name, so
                        // "drag Big Sun 3 -2" moves "Big Sun". With fewer than three words,
                        // string.Join throws ArgumentOutOfRangeException, which the catch also
                        // handles.
                        Drag(string.Join(" ", words, 1, words.Length - 3), Number(words[words.Length - 2]), Number(words[words.Length - 1]));
                        break;
                    case "slide":
                        Slide(string.Join(" ", words, 1, words.Length - 2), Number(words[words.Length - 1]));
                        break;
                    case "touch":
                        // Words are read as x,y pairs, so "touch 100 200 300 400" makes two
                        // fingers. An unpaired last word is ignored, and "touch" alone lifts every
                        // finger.
                        Vector2[] fingers = new Vector2[(words.Length - 1) / 2];
                        for (int i = 0; i < fingers.Length; i++)
                            fingers[i] = new Vector2(Number(words[1 + 2 * i]), Number(words[2 + 2 * i]));
                        Touch(fingers);
                        break;
                    default:
                        Out.WriteLine("  unknown command; commands: click, hold, release, drag, slide, touch, scroll, turn, wait, show, quit");
                        break;
                }
            }
            catch (ArgumentException e)
            {
                Out.WriteLine("  " + e.Message);
            }
            // A new scene is news enough; within a scene, every text that changed or came on screen.
            if (Engine.ActiveScene == scene)
                foreach (Text text in OnScreenTexts())
                    if (before.TryGetValue(text, out string old) ? old != Visible(text.text) : Visible(text.text).Length > 0)
                        Out.WriteLine("  text " + text.name + ": " + Visible(text.text));
            // Scripts can request a quit during the command, which ends the run just like the quit
            // command.
            return !Application.QuitRequested;
        }

        /// <summary>
        /// The invariant culture makes "0.5" parse the same on every system locale.
        /// </summary>
        static float Number(string word) => float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float number)
            ? number : throw new ArgumentException("'" + word + "' is not a number");

        /// <summary>
        /// A missing value, as in "wait" alone, becomes an ArgumentException that names the
        /// command.
        /// </summary>
        static string Word(string[] words, int i) => i < words.Length ? words[i] : throw new ArgumentException("'" + words[0] + "' needs a value");

        /// <summary>Prints the scene, the visible texts and the bodies.</summary>
        public static void Show()
        {
            // Time scale uses invariant formatting so the printed number does not depend on
            // locale.
            Out.WriteLine("  scene " + Engine.ActiveScene + ", time scale " + Time.timeScale.ToString(CultureInfo.InvariantCulture));
            Out.WriteLine("  screen " + Screen.orientation);
            foreach (Text text in OnScreenTexts())
                if (Visible(text.text).Length > 0)
                    Out.WriteLine("  text " + text.name + ": " + Visible(text.text));
            // Game bodies and main-menu bodies are separate types, and every one found is listed.
            foreach (Orbit orbit in UnityEngine.Object.FindObjectsOfType<Orbit>())
                Out.WriteLine("  body " + orbit.name + " at " + orbit.transform.position + " moving " + orbit.Get_Velocity());
            foreach (Orbit_Menu orbit in UnityEngine.Object.FindObjectsOfType<Orbit_Menu>())
                Out.WriteLine("  body " + orbit.name + " at " + orbit.transform.position + " moving " + orbit.Get_Velocity());
        }

        /// <summary>The active texts that are on the screen (UI is placed in screen pixels) and not scaled to nothing.</summary>
        static List<Text> OnScreenTexts()
        {
            // A text counts when its position lies within 0..Screen.width and 0..Screen.height,
            // edges included, and its lossy x scale is not zero.
            List<Text> result = new List<Text>();
            foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>())
            {
                Vector3 p = text.transform.position;
                if (text.transform.lossyScale.x != 0 && p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height)
                    result.Add(text);
            }
            return result;
        }

        /// <summary>A text as shown: rich-text tags removed, and what a transparent colour hides left out.</summary>
        public static string Visible(string text)
        {
            // A colour tag whose alpha byte is 00 is removed together with its contents, up to the
            // first closing tag. "Hi<color=#FFFFFF0000>x</color>!" cannot match because it needs
            // exactly six hex digits before the 00, but "Hi<color=#FFFFFF00>x</color>!" becomes
            // "Hi!". After that, every remaining tag is stripped.
            text = Regex.Replace(text, "<color=#[0-9a-fA-F]{6}00>.*?</color>", "");
            return Regex.Replace(text, "<[^>]*>", "").Trim();
        }
    }
}
