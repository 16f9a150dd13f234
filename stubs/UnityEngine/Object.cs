// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour,
// MonoBehaviour. Messages, coroutines and scene membership are run by Engine (Engine.cs).
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool m_destroyed;
        string m_name = "";

        public virtual string name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.m_destroyed;
            bool bNull = b is null || b.m_destroyed;
            if (aNull || bNull)
                return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;
        public override bool Equals(object other) => other is Object o ? this == o : other == null && m_destroyed;
        public override int GetHashCode() => base.GetHashCode();
        /// <summary>
        /// In this stub the text is the bare name, unlike Unity, which also gives the object's type
        /// in parentheses after it.
        /// </summary>
        public override string ToString() => name;

        public static void Destroy(Object obj) { Engine.Destroy(obj, 0); }
        public static void Destroy(Object obj, float t) { Engine.Destroy(obj, t); }
        public static void DontDestroyOnLoad(Object target) { Engine.DontDestroyOnLoad(target); }

        public static T Instantiate<T>(T original) where T : Object => (T)Engine.Instantiate(original, null, false, null);

        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Engine.Instantiate(original, parent, false, null);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            (T)Engine.Instantiate(original, null, true, (position, rotation));

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (T found in Engine.FindObjects<T>())
                return found;
            return null;
        }

        public static T[] FindObjectsOfType<T>() where T : Object => new List<T>(Engine.FindObjects<T>()).ToArray();

        // Field values copied by Instantiate; references inside the copied hierarchy are remapped.
        internal virtual void CopyFrom(Object source, Dictionary<Object, Object> map)
        {
            for (System.Type t = GetType(); t != typeof(Object) && t != null; t = t.BaseType)
            {
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (field.IsDefined(typeof(System.NonSerializedAttribute)) || field.Name.StartsWith("<gameObject>"))
                        continue;
                    field.SetValue(this, CopyValue(field.GetValue(source), map));
                }
            }
        }

        internal static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            if (value == null)
                return null;
            if (value is Object obj)
                return map.TryGetValue(obj, out Object copy) ? copy : obj;
            if (value is System.Array array)
            {
                System.Array result = (System.Array)array.Clone();
                for (int i = 0; i < array.Length; i++)
                    result.SetValue(CopyValue(array.GetValue(i), map), i);
                return result;
            }
            System.Type type = value.GetType();
            if (value is IList list && type.IsGenericType)
            {
                IList result = (IList)System.Activator.CreateInstance(type);
                foreach (object item in list)
                    result.Add(CopyValue(item, map));
                return result;
            }
            // The game's own [Serializable] classes (dialogues, sounds) are copied, as Unity does.
            if (type.IsClass && type.IsDefined(typeof(System.SerializableAttribute), false) && (type.Namespace == null || !type.Namespace.StartsWith("System")))
            {
                object result = System.Activator.CreateInstance(type, true);
                for (System.Type t = type; t != null && t != typeof(object); t = t.BaseType)
                    foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        field.SetValue(result, CopyValue(field.GetValue(value), map));
                return result;
            }
            return value;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_components = new List<Component>();
        internal bool m_activeSelf = true;
        internal bool m_awakened;
        internal bool m_prefab;
        internal bool m_persistent;
        string m_tag = "Untagged";

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            m_prefab = Engine.BuildingPrefab;
            m_components.Add(new Transform { gameObject = this });
            Engine.Register(this);
        }

        public GameObject(string name, params System.Type[] components) : this(name)
        {
            foreach (System.Type type in components)
            {
                if (type == typeof(RectTransform))
                    UseRectTransform();
                else
                    AddComponent(type);
            }
        }

        internal GameObject(string name, bool prefab)
        {
            this.name = name;
            m_prefab = prefab;
        }

        public Transform transform => (Transform)m_components[0];
        public GameObject gameObject => this;

        public string tag
        {
            get { return m_tag; }
            // Any string is accepted in this stub, unlike Unity, which throws when the tag is not
            // defined in the project's tag list.
            set { m_tag = value; }
        }

        public bool CompareTag(string tag) => m_tag == tag;
        public bool activeSelf => m_activeSelf;

        public bool activeInHierarchy
        {
            get
            {
                if (m_destroyed || !m_activeSelf)
                    return false;
                Transform parent = transform.parent;
                return parent == null || parent.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (m_activeSelf == value || m_destroyed)
                return;
            bool wasActive = activeInHierarchy;
            m_activeSelf = value;
            Engine.ActiveChanged(this, wasActive);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(System.Type componentType)
        {
            Component component = (Component)System.Activator.CreateInstance(componentType, true);
            component.gameObject = this;
            if (component is IRectTransformOwner && !(transform is RectTransform))
                UseRectTransform();
            // A root overlay canvas covers the screen, its centre at the middle of the screen.
            if (component is Canvas && transform.parent == null)
            {
                transform.position = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
                ((RectTransform)transform).sizeDelta = new Vector2(Screen.width, Screen.height);
            }
            m_components.Add(component);
            Engine.ComponentAdded(component);
            return component;
        }

        // Adding a UI graphic or a canvas turns the object's Transform into a RectTransform.
        internal void UseRectTransform()
        {
            Transform old = transform;
            RectTransform rect = new RectTransform { gameObject = this };
            rect.TakeOver(old);
            m_components[0] = rect;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

        public Component GetComponent(System.Type type)
        {
            foreach (Component c in m_components)
                if (type.IsInstanceOfType(c) && !c.m_destroyed)
                    return c;
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> result = new List<T>();
            foreach (Component c in m_components)
                if (c is T t && !c.m_destroyed)
                    result.Add(t);
            return result.ToArray();
        }

        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            T[] all = GetComponentsInChildren<T>(includeInactive);
            return all.Length > 0 ? all[0] : default;
        }

        // Depth first, this object included. Inactive children are searched too, so that scripts
        // can reach the parts of a hidden canvas before showing it.
        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> result = new List<T>();
            Collect(this, result);
            return result.ToArray();
        }

        static void Collect<T>(GameObject go, List<T> result)
        {
            result.AddRange(go.GetComponents<T>());
            foreach (Transform child in go.transform.m_children)
                Collect(child.gameObject, result);
        }

        public T GetComponentInParent<T>()
        {
            // Inactive objects are searched too in this stub, unlike Unity, whose
            // GetComponentInParent with no arguments passes over inactive objects.
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null)
                    return found;
            }
            return default;
        }

        public static GameObject Find(string name)
        {
            // Names are compared whole in this stub, so a path such as "Parent/Child" finds
            // nothing, unlike Unity, which follows a name containing '/' down the hierarchy.
            foreach (GameObject go in Engine.SceneObjects())
                if (go.name == name && go.activeInHierarchy)
                    return go;
            return null;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            GameObject[] all = FindGameObjectsWithTag(tag);
            return all.Length > 0 ? all[0] : null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // A tag that is not defined just gives an empty array in this stub, unlike Unity,
            // which throws for it.
            List<GameObject> result = new List<GameObject>();
            foreach (GameObject go in Engine.SceneObjects())
                if (go.m_tag == tag && go.activeInHierarchy)
                    result.Add(go);
            return result.ToArray();
        }

        internal override void CopyFrom(Object source, Dictionary<Object, Object> map)
        {
            GameObject other = (GameObject)source;
            name = other.name;
            m_tag = other.m_tag;
            m_activeSelf = other.m_activeSelf;
        }
    }

    // Marks the components that give their object a RectTransform.
    internal interface IRectTransformOwner { }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        // A component's name is its object's name.
        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public string tag
        {
            get { return gameObject.tag; }
            set { gameObject.tag = value; }
        }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public Component GetComponent(System.Type type) => gameObject.GetComponent(type);
        public T[] GetComponents<T>() => gameObject.GetComponents<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public T GetComponentInChildren<T>(bool includeInactive) => gameObject.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive) => gameObject.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();
    }

    public class Behaviour : Component
    {
        internal bool m_enabled = true;

        public bool enabled
        {
            get { return m_enabled; }
            set
            {
                if (m_enabled == value)
                    return;
                m_enabled = value;
                Engine.EnabledChanged(this);
            }
        }

        public bool isActiveAndEnabled => m_enabled && gameObject != null && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        [System.NonSerialized] internal readonly List<Coroutine> m_coroutines = new List<Coroutine>();
        [System.NonSerialized] internal readonly List<Engine.PendingInvoke> m_invokes = new List<Engine.PendingInvoke>();
        [System.NonSerialized] internal bool m_awakeDone;
        [System.NonSerialized] internal bool m_started;

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in m_coroutines)
                c.m_done = true;
            m_coroutines.Clear();
        }

        public void Invoke(string methodName, float time) { Engine.Invoke(this, methodName, time, -1); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.Invoke(this, methodName, time, repeatRate); }
    }
}
