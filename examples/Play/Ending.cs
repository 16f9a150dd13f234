/*
 * Builds the last two scenes by creating objects through the Make and Scenes helpers and then
 * wiring those objects into the game's own scripts. BuildTheEnd lays out a camera, a canvas, the
 * falling God with two pose markers and a second speech bubble, and then a God_The_End component
 * whose fields point at every one of those parts. BuildCredits creates an inactive timeline, fills
 * in its director and controller, and only then activates it. It then adds six credit texts with
 * their English and French strings, and a back button whose click goes through the credits handler
 * that holds the timeline controller.
 */
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.UI;

namespace Play
{
    /// <summary>Scene 62, the end (God falls into the camera), and scene 63, the credits.</summary>
    public static class Ending
    {
        /// <summary>How long the credits timeline plays before its director stops.</summary>
        public const float CreditsLength = 20;

        /// <summary>
        /// Parts are created before the component that uses them, so its setup callback can fill in
        /// every reference in one pass.
        /// </summary>
        public static void BuildTheEnd()
        {
            Scenes.Fader();
            GameObject camera = Make.Obj("Main Camera", new Vector3(0, 0, -10));
            camera.tag = "MainCamera";
            camera.Add<Camera>(c => c.orthographicSize = 5);

            Transform canvas = Scenes.Canvas();
            GameObject falling = Make.Ui("God Falling", canvas);
            falling.Add<Animator>();
            // The two click callbacks capture this variable rather than its current null value, so
            // they reach the component assigned further down when a bubble is pressed.
            God_The_End end = null;
            Scenes.DialogueParts first = Scenes.DialogueUi("The End", falling.transform, () => end.DisplayNextSentence());
            // Marker transforms under the falling object carry the poses handed to God_The_End:
            // God 200 units below centre and tilted 30 degrees, and the bubble 300 right and 200
            // up.
            RectTransform godPose = (RectTransform)Make.Ui("God Falling Pose", falling.transform, false).transform;
            godPose.localPosition = new Vector3(0, -200, 0);
            godPose.localRotation = Quaternion.Euler(0, 0, 30);
            RectTransform bubblePose = (RectTransform)Make.Ui("Bubble Falling Pose", falling.transform, false).transform;
            bubblePose.localPosition = new Vector3(300, 200, 0);
            // The second bubble is a button on the canvas itself, not under the falling object,
            // and advances the same dialogue as the first.
            Button other = Make.Button("Other Bubble", canvas, () => end.DisplayNextSentence(), false);
            Text otherText = Make.Text("Other Bubble Text", other.transform);
            Animator otherArrow = Make.Image("Other Bubble Next Arrow", other.transform).gameObject.Add<Animator>();

            end = Make.Obj("The End").Add<God_The_End>(g =>
            {
                g.dialogue = Make.Dialogue(Texts.TheEnd);
                g.dialogue_2 = Make.Dialogue(Texts.TheEnd2);
                g.dialogue_francais = Make.Dialogue(Texts.TheEndFrancais);
                g.dialogue_2_francais = Make.Dialogue(Texts.TheEnd2Francais);
                g.dialogueText = first.Text;
                g.dialogueText_2 = otherText;
                g.m_next_bubble_animator = first.Arrow;
                g.m_next_bubble_animator_2 = otherArrow;
                g.m_God = first.God;
                g.m_Bubble = first.Bubble;
                g.m_God_falling_animator = falling.GetComponent<Animator>();
                g.m_God_falling_sprite = Make.Sprite("God falling");
                g.m_God_falling_God_RectTransform = godPose;
                g.m_God_falling_God_Bubble_RectTransfom = bubblePose;
                // The curve runs linearly from 5 at time 0 to 0.1 at time 1, passing 2.55 at 0.5.
                // Its start matches the camera's orthographicSize of 5.
                g.m_curve = AnimationCurve.Linear(0, 5, 1, 0.1f);
                g.m_other_bubble = other.gameObject;
            });
        }

        public static void BuildCredits()
        {
            SceneFader fader = Scenes.Fader();
            // The timeline is created inactive so that the director's duration and the
            // controller's references are all set before activation, when Unity runs their enable
            // hooks.
            GameObject timeline = Make.Obj("Timeline", null, false);
            // Host.Frame stops a playing director once Time.timeSinceLevelLoad reaches this
            // duration, so the credits run for CreditsLength seconds after the scene loads.
            PlayableDirector director = timeline.Add<PlayableDirector>(d => d.duration = CreditsLength);
            Timeline_Controller controller = timeline.Add<Timeline_Controller>(t =>
            {
                t.director = director;
                t.m_scene_Fader = fader;
            });
            timeline.SetActive(true);

            Transform canvas = Scenes.Canvas();
            Text developped = Make.Text("Developed By Text", canvas);
            Text models = Make.Text("Models Text", canvas);
            Text font = Make.Text("Font Text", canvas);
            Text effects = Make.Text("Effects Text", canvas);
            Text music = Make.Text("Music Text", canvas);
            Text sounds = Make.Text("Sounds Text", canvas);
            Make.Obj("Credits Language").Add<Language_Credits>(l =>
            {
                l.m_developped_by = developped;
                l.m_models = models;
                l.m_font = font;
                l.m_effects = effects;
                l.m_music = music;
                l.m_sounds = sounds;
                // Every text gets a string for each language, and Language_Credits holds both
                // sets.
                l.m_developped_by_english = "Developed by the game's team";
                l.m_models_english = "Models";
                l.m_font_english = "Font";
                l.m_effects_english = "Effects";
                l.m_music_english = "Music";
                l.m_sounds_english = "Sounds";
                l.m_developped_by_francais = "Développé par l'équipe du jeu";
                l.m_models_francais = "Modèles";
                l.m_font_francais = "Police";
                l.m_effects_francais = "Effets";
                l.m_music_francais = "Musique";
                l.m_sounds_francais = "Sons";
            });

            GameObject back = Make.Image("Back Button", canvas).gameObject;
            // Swap_Sprite_Button is stored as a Button, so the click listener below goes on the
            // same component that swaps the sprites.
            Button backButton = back.Add<Swap_Sprite_Button>();
            Back_Button_Credits credits = back.Add<Back_Button_Credits>(b =>
            {
                b.m_first_sprite = Make.Sprite("back");
                b.m_second_sprite = Make.Sprite("back pressed");
                b.m_Timeline_Controller = controller;
            });
            // The listener is attached after the credits component has its controller, so
            // Load_Right_Scene can reach the timeline.
            backButton.onClick.AddListener(credits.Load_Right_Scene);
        }
    }
}
