using UnityEngine;
using UnityEngine.UI;

namespace Play
{
    /// <summary>
    /// Builds each scene's objects when the engine loads a build index: 0 main menu, 1 level select,
    /// 2-61 the levels, 62 the end, 63 the credits.
    /// </summary>
    public static class Scenes
    {
        public const int MainMenu = 0;
        public const int LevelSelect = 1;
        public const int FirstLevel = 2;
        public const int LastLevel = 61;
        public const int TheEnd = 62;
        public const int Credits = 63;

        static GameObject s_bsvPrefab;

        /// <summary>The layout of each level's build index (tests give their own).</summary>
        public static System.Func<int, LevelLayout> LevelLayouts = Levels.For;

        public static void Build(int buildIndex)
        {
            // Every scene starts with the loader, so the save is read before any other script starts.
            Obj("BSV_Loader").Add<BSV_Loader>(l => l.m_Between_Scen_Value_prefab = BsvPrefab());
            Obj("Screen Orientation").Add<Screen_Orientation>();
            if (buildIndex == MainMenu)
                Play.MainMenu.Build();
            else if (buildIndex == LevelSelect)
                Play.LevelSelect.Build();
            else if (buildIndex >= FirstLevel && buildIndex <= LastLevel)
                Level.Build(LevelLayouts(buildIndex), buildIndex);
            else if (buildIndex == TheEnd)
                Ending.BuildTheEnd();
            else if (buildIndex == Credits)
                Ending.BuildCredits();
        }

        static GameObject Obj(string name) => Make.Obj(name);

        /// <summary>The prefab that BSV_Loader instantiates: the values kept between scenes, then the audio.</summary>
        public static GameObject BsvPrefab()
        {
            if (s_bsvPrefab != null)
                return s_bsvPrefab;
            string[] names = { "Music", "Wormhole explosion", "Small planet explosion", "Normal planet explosion", "Big planet explosion",
                "Black Hole swallow", "Wormhole teleportation", "Antimatter explosion", "Neutron Star Explosion", "Sun fusion", "Level complete" };
            Sound[] sounds = new Sound[names.Length];
            for (int i = 0; i < names.Length; i++)
                sounds[i] = new Sound { name = names[i], clip = new AudioClip { name = names[i] }, volume = i == 0 ? 0.1f : 1, loop = i == 0 };
            s_bsvPrefab = Engine.Prefab("Between_Scene_Values", go =>
            {
                go.Add<Between_Scene_Values>();
                go.Add<AudioManager>(a => a.sounds = sounds);
            });
            return s_bsvPrefab;
        }

        /// <summary>The scene fader: a black image over everything and a loading text.</summary>
        public static SceneFader Fader()
        {
            GameObject root = Obj("Scene Fader");
            root.Add<Canvas>();
            Image image = Make.Image("Fade Image", root.transform);
            Text loading = Make.Text("Loading Text", root.transform);
            return root.Add<SceneFader>(f =>
            {
                f.m_image = image;
                f.m_curve = Make.Rise();
                f.m_loading_text = loading;
            });
        }

        /// <summary>A root canvas; its children are placed in screen pixels from the middle of the screen.</summary>
        public static Transform Canvas(string name = "Canvas")
        {
            GameObject go = Obj(name);
            go.Add<Canvas>();
            return go.transform;
        }

        /// <summary>A God dialogue: the figure, its bubble (tap for the next sentence), the text and the "next" arrow.</summary>
        public sealed class DialogueParts
        {
            public GameObject God;
            public GameObject Bubble;
            public Text Text;
            public Animator Arrow;
        }

        public static DialogueParts DialogueUi(string prefix, Transform parent, UnityEngine.Events.UnityAction next)
        {
            DialogueParts parts = new DialogueParts();
            parts.God = Make.Image(prefix + " Figure", parent).gameObject;
            parts.Bubble = Make.Button(prefix + " Bubble", parent, next).gameObject;
            parts.Text = Make.Text(prefix + " Text", parts.Bubble.transform);
            parts.Arrow = Make.Image(prefix + " Next Arrow", parts.Bubble.transform).gameObject.Add<Animator>();
            return parts;
        }

        /// <summary>
        /// A God who talks once shown (God_Basic_Interraction), in a canvas of its own that it hides
        /// when done; set gives the fields that differ from one God to another.
        /// </summary>
        public static GameObject God(string name, Transform parent, bool active, God_Basic_Interraction.Tutorial tutorial, System.Action<God_Basic_Interraction> set)
        {
            GameObject godCanvas = Make.Ui(name + " Canvas", parent, active);
            God_Basic_Interraction god = null;
            DialogueParts parts = DialogueUi(name, godCanvas.transform, () => god.DisplayNextSentence());
            god = Make.Obj(name, godCanvas.transform).Add<God_Basic_Interraction>(g =>
            {
                g.m_tutorial = tutorial;
                g.dialogue = Make.Dialogue(Texts.God(tutorial, false));
                g.dialogue_francais = Make.Dialogue(Texts.God(tutorial, true));
                g.dialogueText = parts.Text;
                g.m_next_bubble_animator = parts.Arrow;
                g.m_God = parts.God;
                g.m_Bubble = parts.Bubble;
                g.m_animation_curve = Make.Rise();
                set(g);
            });
            return godCanvas;
        }
    }
}
