// Stand-in for the part of the Unity engine that runs the scripts: the object registry, the
// messages (Awake, OnEnable, Start, FixedUpdate, Update, LateUpdate, triggers, mouse), coroutines,
// Invoke, deferred Destroy, Instantiate and scene loading. A host drives it with Step and builds
// each scene's objects through SceneBuilder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static class Engine
    {
        internal sealed class PendingInvoke
        {
            public string m_method;
            public float m_time;
            public float m_repeat;
        }

        static readonly List<GameObject> s_objects = new List<GameObject>();
        // Scripts in the order they were added: Start, Update and the other messages follow it.
        static readonly List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
        static readonly List<(Object obj, float time)> s_destroys = new List<(Object, float)>();
        static readonly List<Component> s_pendingAwake = new List<Component>();
        static readonly Dictionary<(System.Type, string, int), MethodInfo> s_methods = new Dictionary<(System.Type, string, int), MethodInfo>();
        static readonly HashSet<(Collider, Collider)> s_contacts = new HashSet<(Collider, Collider)>();
        static bool s_loading;
        static float s_fixedAccumulator;
        static int s_pendingScene = -1;
        static AsyncOperation s_pendingOperation;
        static GameObject s_mouseHover;
        static GameObject s_mouseDown;

        internal static bool BuildingPrefab;

        /// <summary>Builds the objects of the scene with this build index; set by the host.</summary>
        public static Action<int> SceneBuilder;

        /// <summary>Receives every Debug.Log line and every exception a script throws.</summary>
        public static Action<string> LogHandler;

        /// <summary>Exceptions thrown by scripts; like Unity, the loop logs them and goes on.</summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();

        public static int ActiveScene { get; private set; } = -1;

        /// <summary>Objects built inside this call are prefabs: no messages, not in any scene.</summary>
        public static GameObject Prefab(string name, Action<GameObject> build)
        {
            bool previous = BuildingPrefab;
            BuildingPrefab = true;
            try
            {
                GameObject go = new GameObject(name);
                build?.Invoke(go);
                return go;
            }
            finally
            {
                BuildingPrefab = previous;
            }
        }

        /// <summary>Clears every object, pending call, input and time value (a fresh start).</summary>
        public static void Reset()
        {
            foreach (GameObject go in s_objects)
            {
                go.m_destroyed = true;
                foreach (Component c in go.m_components)
                    c.m_destroyed = true;
            }
            s_objects.Clear();
            s_behaviours.Clear();
            s_coroutines.Clear();
            s_destroys.Clear();
            s_pendingAwake.Clear();
            s_contacts.Clear();
            Exceptions.Clear();
            s_fixedAccumulator = 0;
            s_pendingScene = -1;
            s_pendingOperation = null;
            s_mouseHover = null;
            s_mouseDown = null;
            ActiveScene = -1;
            Time.Reset();
            Input.Reset();
        }

        internal static void Log(string message)
        {
            LogHandler?.Invoke(message);
        }

        internal static void Report(Exception e)
        {
            if (e is TargetInvocationException && e.InnerException != null)
                e = e.InnerException;
            Exceptions.Add(e);
            Log(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
        }

        // ------------------------------------------------------------------ registry

        internal static void Register(GameObject go)
        {
            if (!go.m_prefab)
                s_objects.Add(go);
        }

        internal static List<GameObject> SceneObjects()
        {
            List<GameObject> result = new List<GameObject>(s_objects.Count);
            foreach (GameObject go in s_objects)
                if (!go.m_destroyed)
                    result.Add(go);
            return result;
        }

        internal static IEnumerable<T> FindObjects<T>() where T : Object
        {
            foreach (GameObject go in SceneObjects())
            {
                if (!go.activeInHierarchy)
                    continue;
                if (go is T t)
                {
                    yield return t;
                    continue;
                }
                foreach (Component c in go.GetComponents<Component>())
                    if (c is T found)
                        yield return found;
            }
        }

        internal static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target is Component c ? c.gameObject : target as GameObject;
            if (go != null)
                go.transform.root.gameObject.m_persistent = true;
        }

        // ------------------------------------------------------------------ messages

        static MethodInfo FindMethod(System.Type type, string name, int parameters)
        {
            var key = (type, name, parameters);
            if (s_methods.TryGetValue(key, out MethodInfo found))
                return found;
            for (System.Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && m.GetParameters().Length == parameters)
                    {
                        found = m;
                        break;
                    }
                }
                if (found != null)
                    break;
            }
            s_methods[key] = found;
            return found;
        }

        /// <summary>Calls a message on one script, with or without its argument, as Unity does.</summary>
        internal static void Send(Component c, string name, object argument = null)
        {
            if (!(c is MonoBehaviour) || c.m_destroyed)
                return;
            MethodInfo m = FindMethod(c.GetType(), name, 1);
            object[] args = null;
            if (m != null)
                args = new[] { argument };
            else
                m = FindMethod(c.GetType(), name, 0);
            if (m == null)
                return;
            try
            {
                m.Invoke(c, args);
            }
            catch (Exception e)
            {
                Report(e);
            }
        }

        /// <summary>Sends a message to every script on an object (collisions, mouse, pause).</summary>
        public static void SendToObject(GameObject go, string name, object argument = null)
        {
            foreach (Component c in go.GetComponents<MonoBehaviour>())
                Send(c, name, argument);
        }

        /// <summary>Sends a message to every running script (the application's pause).</summary>
        internal static void SendToAll(string name, object argument)
        {
            foreach (MonoBehaviour b in LiveBehaviours())
                Send(b, name, argument);
        }

        /// <summary>
        /// Messages follow the order in which scripts were added; Unity follows the Script
        /// Execution Order settings and otherwise gives no fixed order.
        /// </summary>
        static List<MonoBehaviour> LiveBehaviours()
        {
            s_behaviours.RemoveAll(b => b.m_destroyed);
            return s_behaviours.FindAll(b => b.m_enabled && b.gameObject.activeInHierarchy);
        }

        static void Awaken(Component c)
        {
            if (c is MonoBehaviour b && !b.m_awakeDone)
            {
                b.m_awakeDone = true;
                Send(b, "Awake");
            }
            if (c is Behaviour be && be.m_enabled && !c.m_destroyed && c.gameObject.activeInHierarchy)
                Send(c, "OnEnable");
            if (c is IActivationHook hook)
                hook.OnActivated();
        }

        internal static void ComponentAdded(Component c)
        {
            if (c.gameObject.m_prefab)
                return;
            if (c is MonoBehaviour b)
                s_behaviours.Add(b);
            if (c.gameObject.activeInHierarchy)
                Wake(c);
        }

        // The object and the descendants whose active state follows it (those active themselves).
        static void Hierarchy(GameObject go, List<GameObject> result)
        {
            result.Add(go);
            foreach (Transform child in go.transform.m_children)
                if (child.gameObject.m_activeSelf)
                    Hierarchy(child.gameObject, result);
        }

        static void Wake(Component c)
        {
            if (s_loading)
                s_pendingAwake.Add(c);
            else
                Awaken(c);
        }

        static void WakeActive(List<GameObject> objects)
        {
            foreach (GameObject g in objects)
                if (g.activeInHierarchy)
                    foreach (Component c in g.m_components.ToArray())
                        Wake(c);
        }

        internal static void ActiveChanged(GameObject go, bool wasActive)
        {
            if (go.m_prefab || wasActive == go.activeInHierarchy)
                return;
            List<GameObject> changed = new List<GameObject>();
            Hierarchy(go, changed);
            if (!wasActive)
            {
                WakeActive(changed);
                return;
            }
            foreach (GameObject g in changed)
            {
                foreach (Component c in g.m_components.ToArray())
                {
                    if (c is MonoBehaviour b)
                    {
                        b.StopAllCoroutines();
                        if (b.m_enabled && b.m_awakeDone)
                            Send(b, "OnDisable");
                    }
                }
            }
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (b.gameObject.m_prefab || !b.gameObject.activeInHierarchy)
                return;
            if (b.m_enabled)
                Awaken(b);
            else
                Send(b, "OnDisable");
        }

        // ------------------------------------------------------------------ coroutines and Invoke

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                // Unity logs this as an error; here it reaches LogHandler as a plain line, with no
                // Error: prefix.
                Log("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine { m_owner = owner, m_routine = routine };
            owner.m_coroutines.Add(c);
            s_coroutines.Add(c);
            Advance(c);
            return c;
        }

        static void Advance(Coroutine c)
        {
            bool more;
            try
            {
                more = c.m_routine.MoveNext();
            }
            catch (Exception e)
            {
                Report(e);
                more = false;
            }
            if (!more || c.m_done)
            {
                Finish(c);
                return;
            }
            c.m_wait = c.m_routine.Current;
            c.m_frame = Time.frameCount;
            if (c.m_wait is WaitForSeconds w)
                c.m_resumeTime = Time.time + w.m_seconds;
            else if (c.m_wait is CustomYieldInstruction custom)
                _ = custom.keepWaiting;
        }

        static void Finish(Coroutine c)
        {
            c.m_done = true;
            c.m_owner.m_coroutines.Remove(c);
        }

        static bool Ready(Coroutine c, bool endOfFrame)
        {
            object wait = c.m_wait;
            if (wait is WaitForEndOfFrame)
                return endOfFrame;
            if (endOfFrame)
                return false;
            switch (wait)
            {
                case WaitForSeconds _:
                    return Time.frameCount > c.m_frame && Time.time >= c.m_resumeTime;
                case CustomYieldInstruction custom:
                    return Time.frameCount > c.m_frame && !custom.keepWaiting;
                case AsyncOperation operation:
                    return operation.isDone;
                case Coroutine other:
                    return other.m_done;
                default:
                    return Time.frameCount > c.m_frame;
            }
        }

        static void RunCoroutines(bool endOfFrame)
        {
            List<Coroutine> now = new List<Coroutine>(s_coroutines);
            foreach (Coroutine c in now)
            {
                if (c.m_done || c.m_owner.m_destroyed)
                    continue;
                if (Ready(c, endOfFrame))
                    Advance(c);
            }
            s_coroutines.RemoveAll(c => c.m_done || c.m_owner.m_destroyed);
        }

        internal static void Invoke(MonoBehaviour owner, string method, float time, float repeat)
        {
            owner.m_invokes.Add(new PendingInvoke { m_method = method, m_time = Time.time + time, m_repeat = repeat });
        }

        static void RunInvokes()
        {
            foreach (GameObject go in SceneObjects())
            {
                foreach (Component c in go.m_components.ToArray())
                {
                    if (!(c is MonoBehaviour b) || b.m_invokes.Count == 0)
                        continue;
                    foreach (PendingInvoke pending in b.m_invokes.ToArray())
                    {
                        if (Time.time < pending.m_time || b.m_destroyed)
                            continue;
                        if (pending.m_repeat > 0)
                            pending.m_time += pending.m_repeat;
                        else
                            b.m_invokes.Remove(pending);
                        MethodInfo m = FindMethod(b.GetType(), pending.m_method, 0);
                        if (m == null)
                        {
                            Log("Trying to Invoke method: " + b.GetType().Name + "." + pending.m_method + " couldn't be called.");
                            continue;
                        }
                        try
                        {
                            m.Invoke(b, null);
                        }
                        catch (Exception e)
                        {
                            Report(e);
                        }
                    }
                }
            }
        }

        // ------------------------------------------------------------------ Destroy and Instantiate

        internal static void Destroy(Object obj, float t)
        {
            if (obj is null || obj.m_destroyed)
                return;
            s_destroys.Add((obj, Time.time + t));
        }

        static void RunDestroys()
        {
            foreach (var pending in s_destroys.ToArray())
            {
                if (Time.time < pending.time && pending.time > 0)
                    continue;
                s_destroys.Remove(pending);
                DestroyNow(pending.obj);
            }
        }

        static void DestroyNow(Object obj)
        {
            if (obj.m_destroyed)
                return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.m_children.ToArray())
                    DestroyNow(child.gameObject);
                bool active = go.activeInHierarchy;
                foreach (Component c in go.m_components.ToArray())
                    DestroyComponent(c, active);
                go.m_destroyed = true;
                if (go.transform.m_parent != null)
                    go.transform.m_parent.m_children.Remove(go.transform);
                s_objects.Remove(go);
            }
            else if (obj is Component c && !(c is Transform))
            {
                DestroyComponent(c, c.gameObject.activeInHierarchy);
                c.gameObject.m_components.Remove(c);
            }
            else
            {
                obj.m_destroyed = true;
            }
        }

        static void DestroyComponent(Component c, bool active)
        {
            if (c is MonoBehaviour b)
            {
                b.StopAllCoroutines();
                if (active && b.m_enabled && b.m_awakeDone)
                    Send(b, "OnDisable");
                if (b.m_awakeDone)
                    Send(b, "OnDestroy");
            }
            c.m_destroyed = true;
        }

        internal static Object Instantiate(Object original, Transform parent, bool hasPose, (Vector3 position, Quaternion rotation)? pose)
        {
            GameObject source = original is Component oc ? oc.gameObject : (GameObject)original;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            List<GameObject> created = new List<GameObject>();
            GameObject root = Clone(source, map, created);
            foreach (var pair in map)
                pair.Value.CopyFrom(pair.Key, map);
            root.name = source.name + "(Clone)";
            if (parent != null)
                root.transform.SetParent(parent, false);
            if (hasPose)
            {
                root.transform.position = pose.Value.position;
                root.transform.rotation = pose.Value.rotation;
            }
            foreach (GameObject go in created)
            {
                Register(go);
                if (!go.m_prefab)
                    foreach (Component c in go.m_components)
                        if (c is MonoBehaviour b)
                            s_behaviours.Add(b);
            }
            if (!root.m_prefab)
                WakeActive(created);
            return map[original];
        }

        static GameObject Clone(GameObject source, Dictionary<Object, Object> map, List<GameObject> created)
        {
            GameObject copy = new GameObject(source.name, BuildingPrefab);
            created.Add(copy);
            map[source] = copy;
            foreach (Component c in source.m_components)
            {
                if (c.m_destroyed)
                    continue;
                Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
                cc.gameObject = copy;
                copy.m_components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in source.transform.m_children)
            {
                GameObject childCopy = Clone(child.gameObject, map, created);
                childCopy.transform.m_parent = copy.transform;
                copy.transform.m_children.Add(childCopy.transform);
            }
            return copy;
        }

        // ------------------------------------------------------------------ scenes

        /// <summary>Loads a scene now: used by the host for the first scene.</summary>
        public static void LoadScene(int buildIndex)
        {
            s_pendingScene = buildIndex;
            DoPendingLoad();
        }

        /// <summary>
        /// Loads, async or not, happen in one go at the end of the current frame through
        /// DoPendingLoad in Step, and the operation only turns isDone then; Unity's LoadSceneAsync
        /// spreads loading over later frames.
        /// </summary>
        internal static void RequestLoad(int buildIndex, AsyncOperation operation)
        {
            s_pendingScene = buildIndex;
            s_pendingOperation = operation;
        }

        static void DoPendingLoad()
        {
            if (s_pendingScene < 0)
                return;
            int index = s_pendingScene;
            AsyncOperation operation = s_pendingOperation;
            s_pendingScene = -1;
            s_pendingOperation = null;
            foreach (GameObject go in SceneObjects())
                if (go.transform.m_parent == null && !go.m_persistent)
                    DestroyNow(go);
            s_destroys.RemoveAll(d => d.obj.m_destroyed);
            s_contacts.Clear();
            s_mouseHover = null;
            s_mouseDown = null;
            ActiveScene = index;
            Time.s_timeSinceLevelLoad = 0;
            s_loading = true;
            try
            {
                SceneBuilder?.Invoke(index);
            }
            catch (Exception e)
            {
                Report(e);
            }
            finally
            {
                s_loading = false;
            }
            HashSet<Component> seen = new HashSet<Component>();
            List<Component> pending = s_pendingAwake.FindAll(c => seen.Add(c));
            s_pendingAwake.Clear();
            foreach (Component c in pending)
                if (!c.m_destroyed && c.gameObject.activeInHierarchy)
                    Awaken(c);
            if (operation != null)
                operation.m_done = true;
            Log("Scene " + index + " loaded");
        }

        // ------------------------------------------------------------------ the frame

        static void RunStarts()
        {
            bool any = true;
            while (any)
            {
                any = false;
                foreach (MonoBehaviour b in LiveBehaviours())
                {
                    if (b.m_started || !b.m_awakeDone || b.m_destroyed || !b.m_enabled || !b.gameObject.activeInHierarchy)
                        continue;
                    b.m_started = true;
                    any = true;
                    Send(b, "Start");
                }
            }
        }

        static void SendAll(string message)
        {
            foreach (MonoBehaviour b in LiveBehaviours())
                if (b.m_started && b.m_enabled && !b.m_destroyed && b.gameObject.activeInHierarchy)
                    Send(b, message);
        }

        /// <summary>Runs one frame of dt seconds of real time.</summary>
        public static void Step(float dt)
        {
            Time.BeginFrame(dt);
            RunStarts();
            s_fixedAccumulator += Time.deltaTime;
            // Fixed steps per frame have no cap here: a frame with dt of 1 s runs FixedUpdate
            // about 1/fixedDeltaTime times (around 50 at the 0.02 default), while Unity stops
            // catching up once Time.maximumDeltaTime's worth has run.
            while (s_fixedAccumulator >= Time.fixedDeltaTime && Time.fixedDeltaTime > 0)
            {
                s_fixedAccumulator -= Time.fixedDeltaTime;
                Time.s_inFixedStep = true;
                try
                {
                    SendAll("FixedUpdate");
                    Physics.Simulate(Time.fixedDeltaTime);
                    Triggers();
                }
                finally
                {
                    Time.s_inFixedStep = false;
                }
                RunStarts();
            }
            MouseEvents();
            SendAll("Update");
            RunInvokes();
            RunCoroutines(false);
            SendAll("LateUpdate");
            // Nothing is drawn: each active camera's object gets OnPreCull and then OnPostRender
            // back to back, with no rendering between them as in Unity.
            foreach (Camera camera in FindObjects<Camera>())
            {
                SendToObject(camera.gameObject, "OnPreCull");
                SendToObject(camera.gameObject, "OnPostRender");
            }
            RunCoroutines(true);
            RunDestroys();
            DoPendingLoad();
            Input.EndFrame();
            PlayerPrefs.Flush();
        }

        // ------------------------------------------------------------------ triggers and mouse

        static void Triggers()
        {
            List<Collider> colliders = new List<Collider>(FindObjects<Collider>());
            colliders.RemoveAll(c => !c.enabled);
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            // Any overlapping pair where one collider is a trigger counts, with no Rigidbody
            // needed; Unity sends trigger messages only when one of the two has a Rigidbody.
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                    if ((colliders[i].isTrigger || colliders[j].isTrigger) && colliders[i].Overlaps(colliders[j]))
                        now.Add((colliders[i], colliders[j]));
            foreach (var pair in now)
            {
                string message = s_contacts.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter";
                Contact(pair.Item1, pair.Item2, message);
                Contact(pair.Item2, pair.Item1, message);
            }
            foreach (var pair in s_contacts)
            {
                if (now.Contains(pair))
                    continue;
                Contact(pair.Item1, pair.Item2, "OnTriggerExit");
                Contact(pair.Item2, pair.Item1, "OnTriggerExit");
            }
            s_contacts.Clear();
            s_contacts.UnionWith(now);
        }

        static void Contact(Collider self, Collider other, string message)
        {
            if (self.m_destroyed || other.m_destroyed || !self.gameObject.activeInHierarchy || !other.gameObject.activeInHierarchy)
                return;
            SendToObject(self.gameObject, message, other);
        }

        /// <summary>The nearest enabled collider (3D or 2D) under a screen point, seen by the main camera.</summary>
        public static GameObject ObjectUnder(Vector3 screenPoint)
        {
            Camera camera = Camera.main;
            if (camera == null)
                return null;
            Vector3 world = camera.ScreenToWorldPoint(screenPoint);
            GameObject best = null;
            // The pick is the collider with the lowest world z whose XY area holds the point, not
            // the first hit of a ray from the camera as in Unity's mouse events.
            float bestZ = float.MaxValue;
            foreach (Component c in FindObjects<Component>())
            {
                bool hit = (c is Collider c3 && c3.enabled && c3.ContainsXY(world)) || (c is Collider2D c2 && c2.enabled && c2.ContainsXY(world));
                if (hit && c.transform.position.z < bestZ)
                {
                    bestZ = c.transform.position.z;
                    best = c.gameObject;
                }
            }
            return best;
        }

        static void MouseEvents()
        {
            GameObject hit = ObjectUnder(Input.mousePosition);
            if (s_mouseHover != hit)
            {
                if (s_mouseHover != null)
                    SendToObject(s_mouseHover, "OnMouseExit");
                if (hit != null)
                    SendToObject(hit, "OnMouseEnter");
                s_mouseHover = hit;
            }
            if (hit != null)
                SendToObject(hit, "OnMouseOver");
            if (Input.GetMouseButtonDown(0))
            {
                s_mouseDown = hit;
                if (hit != null)
                    SendToObject(hit, "OnMouseDown");
            }
            else if (Input.GetMouseButton(0) && s_mouseDown != null)
            {
                SendToObject(s_mouseDown, "OnMouseDrag");
            }
            if (Input.GetMouseButtonUp(0) && s_mouseDown != null)
            {
                SendToObject(s_mouseDown, "OnMouseUp");
                if (hit == s_mouseDown)
                    SendToObject(hit, "OnMouseUpAsButton");
                s_mouseDown = null;
            }
        }

        // ------------------------------------------------------------------ UI pointer events

        /// <summary>
        /// Sends a pointer event to the nearest object up the hierarchy that handles it, as the
        /// event system does, and returns that object.
        /// </summary>
        public static GameObject ExecuteHierarchy<T>(GameObject target, Action<T, PointerEventData> handler) where T : class
        {
            PointerEventData data = new PointerEventData { position = Input.mousePosition };
            for (Transform t = target.transform; t != null; t = t.parent)
            {
                if (!t.gameObject.activeInHierarchy)
                    continue;
                bool handled = false;
                foreach (Component c in t.gameObject.GetComponents<Component>())
                {
                    if (c is T h && (!(c is Behaviour b) || b.enabled))
                    {
                        handled = true;
                        try
                        {
                            handler(h, data);
                        }
                        catch (Exception e)
                        {
                            Report(e);
                        }
                    }
                }
                if (handled)
                    return t.gameObject;
            }
            return null;
        }

        /// <summary>Touch-screen press on a UI object: enter, then down.</summary>
        public static void PointerDown(GameObject target)
        {
            ExecuteHierarchy<IPointerEnterHandler>(target, (h, d) => h.OnPointerEnter(d));
            ExecuteHierarchy<IPointerDownHandler>(target, (h, d) => h.OnPointerDown(d));
        }

        /// <summary>Touch-screen release on a UI object: up, click, then exit.</summary>
        public static void PointerUp(GameObject target)
        {
            ExecuteHierarchy<IPointerUpHandler>(target, (h, d) => h.OnPointerUp(d));
            ExecuteHierarchy<IPointerClickHandler>(target, (h, d) => h.OnPointerClick(d));
            ExecuteHierarchy<IPointerExitHandler>(target, (h, d) => h.OnPointerExit(d));
        }
    }

    // Lets an engine part (the playable director) act when its object becomes active.
    internal interface IActivationHook
    {
        void OnActivated();
    }
}
