using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Play
{
    /// <summary>Small helpers to build scene objects the way the Unity editor would hold them.</summary>
    public static class Make
    {
        public static GameObject Obj(string name, Transform parent = null, bool active = true)
        {
            GameObject go = new GameObject(name);
            if (parent != null)
                go.transform.SetParent(parent, false);
            go.SetActive(active);
            return go;
        }

        public static GameObject Obj(string name, Vector3 position, Transform parent = null)
        {
            GameObject go = Obj(name, parent);
            go.transform.localPosition = position;
            return go;
        }

        /// <summary>A UI object: it gets a RectTransform.</summary>
        public static GameObject Ui(string name, Transform parent, bool active = true)
        {
            GameObject go = new GameObject(name, typeof(RectTransform));
            if (parent != null)
                go.transform.SetParent(parent, false);
            go.SetActive(active);
            return go;
        }

        public static T Add<T>(this GameObject go, Action<T> set = null) where T : Component
        {
            T component = go.AddComponent<T>();
            set?.Invoke(component);
            return component;
        }

        public static Image Image(string name, Transform parent, bool active = true)
        {
            return Ui(name, parent, active).Add<Image>(i => i.sprite = Sprite(name));
        }

        public static Text Text(string name, Transform parent, string text = "")
        {
            return Ui(name, parent).Add<Text>(t => t.text = text);
        }

        /// <summary>An image with a button that calls the given method when clicked.</summary>
        public static Button Button(string name, Transform parent, UnityAction onClick, bool active = true)
        {
            GameObject go = Image(name, parent, active).gameObject;
            Button button = go.Add<Button>();
            if (onClick != null)
                button.onClick.AddListener(onClick);
            return button;
        }

        /// <summary>Blank placeholder art.</summary>
        public static Sprite Sprite(string name) => new Sprite { name = name };

        public static Material Material(string name) => new Material(Shader.Find("Standard")) { name = name };

        public static Dialogue Dialogue(params string[] sentences) => new Dialogue { sentences = sentences };

        /// <summary>Rises from 0 at time 0 to 1 at time 1, as the fades and dialogue figures expect.</summary>
        public static AnimationCurve Rise() => AnimationCurve.Linear(0, 0, 1, 1);

        /// <summary>A prefab with a particle effect of the given duration.</summary>
        public static GameObject Effect(string name, float duration, string tag = "Untagged") => Engine.Prefab(name, go =>
        {
            go.tag = tag;
            go.Add<ParticleSystem>(p =>
            {
                ParticleSystem.MainModule main = p.main;
                main.duration = duration;
            });
        });
    }
}
