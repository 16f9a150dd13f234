/*
 * Builds the level-select scene entirely in code: scene flags, the fader, the saved progress, the
 * canvas widgets, sixty level buttons each with a Lock, the rate-us pop-up, the Gods and the
 * managers that tie them together. Data flows one way, from locals created here into public fields
 * of the components. Several per-level arrays (locks, buttons, unlock texts and stars) are filled
 * by one loop and then handed to more than one component. The locks array goes to Number_of_Stars,
 * Extend_Vacation_Manager and Purchaser alike. Many click lambdas capture locals that are assigned
 * only later in Build, so the scene is usable only after Build returns.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Play
{
    /// <summary>
    /// Scene 1: seven pages of level buttons with their locks, the star count and its animation, the
    /// purchase gate ("extend vacation"), and the Gods: the first-run intro, "you won't believe
    /// this", the thank-you after a purchase and the screaming God who names a new body.
    /// </summary>
    public static class LevelSelect
    {
        /// <summary>
        /// Level n is stored at index n − 1 in every per-level array below, and each loop runs n
        /// from 1 to LevelCount.
        /// </summary>
        public const int LevelCount = 60;
        /// <summary>
        /// Levels 1 to 7 get m_free_level true on their Lock. A higher level joins the interactive
        /// list only when the save marks the game as bought.
        /// </summary>
        public const int FreeLevels = 7;

        /// <summary>
        /// Wires every reference in one pass. Values read inside a configure lambda must already
        /// exist when that Add runs. Values read inside a click lambda only need to exist by the
        /// time the user clicks.
        /// </summary>
        public static void Build()
        {
            GameObject init = Make.Obj("Scene Init");
            init.Add<First_Try>();
            init.Add<Reset_Number_of_try>();
            SceneFader fader = Scenes.Fader();
            // Prefers the save already carried between scenes and loads through Save_Load_Manager
            // only when that field is null. The result is read only by the interactive-level
            // filter further down.
            Saved_Data save = Between_Scene_Values.m_saved_data ?? Save_Load_Manager.Load_Data();

            Transform canvas = Scenes.Canvas();
            GameObject title = Make.Image("Orbit Title", canvas).gameObject;
            Text levelsTitle = Make.Text("Levels Title", canvas, "Levels");
            Text starCount = Make.Text("Star Count Text", canvas, "0");
            Image starIcon = Make.Image("Star Count Icon", canvas);

            GameObject back = Make.Image("Back Button", canvas).gameObject;
            // The Swap_Sprite_Button is kept as a Button. It is both the click source for
            // returning to the main scene and the first entry of the interactive list.
            Button backButton = back.Add<Swap_Sprite_Button>();
            Back_Button backScript = back.Add<Back_Button>(b =>
            {
                b.m_first_sprite = Make.Sprite("back");
                b.m_second_sprite = Make.Sprite("back pressed");
            });
            // Load_Main is attached after Back_Button has received its normal and pressed sprites.
            backButton.onClick.AddListener(backScript.Load_Main);
            // menu stays null until near the end of Build. The page lambdas read the captured
            // variable at click time, so they reach the Menu assigned later. A click before that
            // would dereference null.
            Menu menu = null;
            Button previous = Make.Button("Previous Button", canvas, () => menu.Previous_Page());
            Button next = Make.Button("Next Button", canvas, () => menu.Next_Page());

            GameObject store = Make.Obj("Store");
            Purchaser purchaser = store.Add<Purchaser>();
            // The purchase button ends up with two listeners: ButtonClicked, passed to
            // Make.Button, and BuyNonConsumable, added after it.
            Button extend = Make.Button("Extend Vacation Button", canvas, purchaser.ButtonClicked);
            extend.onClick.AddListener(purchaser.BuyNonConsumable);
            Text extendText = Make.Text("Extend Vacation Text", extend.transform, "Extend vacation");
            // The label width follows the language: 560 for English, 640 for French.
            extend.gameObject.Add<Main_Menu_Buttons>(b =>
            {
                b.m_text = extendText;
                b.m_English_Width = 560;
                b.m_French_Width = 640;
            });
            Button restore = Make.Button("Restore Button", canvas, purchaser.RestorePurchases);
            restore.gameObject.Add<Restore_Purchase>();

            // The level buttons, each with its lock; the holder slides from page to page.
            GameObject scroll = Make.Image("Scroll View", canvas).gameObject;
            // Content carries the grid, its scaling and position scripts, and the single LoadLevel
            // that every level button calls.
            GameObject content = Make.Ui("Content", scroll.transform);
            scroll.Add<ScrollRect>(s => s.content = (RectTransform)content.transform);
            GridLayoutGroup grid = content.Add<GridLayoutGroup>();
            content.Add<Scale_Level_Select>(s => s.m_Grid_Layout_Group = grid);
            content.Add<Content_Position>();
            // LoadLevel receives the fader's GameObject rather than the SceneFader component.
            LoadLevel loader = content.Add<LoadLevel>(l => l.m_sceneFader = fader.gameObject);
            GameObject holder = Make.Ui("Buttons Holder", content.transform);
            // Places the holder at the screen centre in pixels, computed once here. On a 1920 by
            // 1080 screen this gives (960, 540, 0).
            holder.transform.position = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);

            // Four parallel arrays, all indexed by n − 1. locks goes to three managers,
            // levelButtons to Menu and the interactive list, and toUnlock and unlockStars to
            // Language_Level_Select.
            Lock[] locks = new Lock[LevelCount];
            Button[] levelButtons = new Button[LevelCount];
            Text[] toUnlock = new Text[LevelCount];
            GameObject[] unlockStars = new GameObject[LevelCount];
            for (int n = 1; n <= LevelCount; n++)
            {
                // The copy is required. A C# for variable is one variable for the whole loop, so a
                // lambda that captured n would read 61 after the loop and load scene 62 from every
                // button. With the copy, level 1 loads build index 2 and level 60 loads index 61.
                int buildIndex = n + 1;
                Button level = Make.Button("Level " + n, holder.transform, () => loader.LoadScene(buildIndex));
                levelButtons[n - 1] = level;
                Text levelText = Make.Text("Level " + n + " Text", level.transform, n.ToString());
                Image star = Make.Image("Level " + n + " Star", level.transform);
                // Each lock overlays its button and holds two messages: a row with "To unlock", a
                // star icon and the star count, and a separate extend-vacation text.
                GameObject lockObject = Make.Image("Level " + n + " Lock", level.transform).gameObject;
                GameObject row = Make.Ui("Level " + n + " Unlock Row", lockObject.transform);
                toUnlock[n - 1] = Make.Text("Level " + n + " To Unlock Text", row.transform, "To unlock");
                unlockStars[n - 1] = Make.Image("Level " + n + " Unlock Star", row.transform).gameObject;
                Text needed = Make.Text("Level " + n + " Stars Needed", row.transform);
                GameObject extendLock = Make.Text("Level " + n + " Extend Text", lockObject.transform, "Extend vacation to unlock").gameObject;
                // Stars needed are the level number minus one. Level 1 needs 0 and level 10 needs
                // 9.
                int required = n - 1;
                bool free = n <= FreeLevels;
                // Each Lock receives the whole button and its star as GameObjects, plus the text
                // that shows the number needed.
                locks[n - 1] = lockObject.Add<Lock>(l =>
                {
                    l.m_number_of_star_to_unlock = required;
                    l.m_free_level = free;
                    l.m_level_text = levelText;
                    l.m_number_of_star_to_unlock_text = needed;
                    l.m_button_image = level.gameObject;
                    l.m_star_image = star.gameObject;
                    l.m_extend_vacation = extendLock;
                });
            }

            // The buttons that the star animation, the pop-up and the Gods lock and unlock: the
            // navigation and the levels that are open once the scene has settled.
            List<Button> all = new List<Button> { backButton, previous, next, extend, restore };
            // A level is interactive when it is free or bought (m_game_bought == 1) and n − 1 ≤
            // save.Get_Level(). With Get_Level() = 3 and no purchase, levels 1 to 4 join. With 10
            // and no purchase, only levels 1 to 7 join, because the free limit cuts first.
            for (int n = 1; n <= LevelCount; n++)
                if ((n <= FreeLevels || save.m_game_bought == 1) && n - 1 <= save.Get_Level())
                    all.Add(levelButtons[n - 1]);

            GameObject popUp = Make.Image("PopUp Rate us", canvas, false).gameObject;
            popUp.Add<Animator>();
            // Same deferred pattern as menu: the three pop-up lambdas read rateUs when clicked,
            // after it is assigned below.
            PopUp_Rateus rateUs = null;
            Text wouldYouMind = Make.Text("Would You Mind Text", popUp.transform, "Would you mind taking a minute to rate our game?");
            // Each call returns the label Text for the pop-up's language handling. The button
            // itself is that label's parent.
            Text yesText = PopUpButton("PopUp Yes", popUp.transform, () => rateUs.Yes_Button(), "Yes, I want to rate the game!");
            Text noText = PopUpButton("PopUp No", popUp.transform, () => rateUs.No_Button(), "No, don't remind me");
            Text maybeText = PopUpButton("PopUp Maybe", popUp.transform, () => rateUs.Maybe_Button(), "Maybe later");
            rateUs = popUp.Add<PopUp_Rateus>(p =>
            {
                // ToArray here and for Number_of_Stars builds two separate arrays. The list does
                // not change after the filter loop, so both hold the same buttons in the same
                // order.
                p.m_levels_buttons = all.ToArray();
                p.m_would_you_mind = wouldYouMind;
                p.m_yes_text = yesText;
                p.m_no_text = noText;
                p.m_maybe_text = maybeText;
            });

            // youWontBelieve is built first because the thank-you God's configure lambda stores a
            // reference to it.
            GameObject youWontBelieve = Scenes.God("You Won't Believe This", null, false, God_Basic_Interraction.Tutorial.You_Wont_Believe_This, g => { });
            GameObject thankYou = Scenes.God("Thank You", null, false, God_Basic_Interraction.Tutorial.Vacation_Extented, g => g.m_God_You_Wont_Believe_This = youWontBelieve);

            // The canvas, not the God_Screaming component, is what Number_of_Stars receives as
            // m_screaming_God.
            GameObject screamingCanvas = Make.Ui("Screaming God Canvas", null, false);
            GameObject screamingGod = Make.Image("Screaming God", screamingCanvas.transform).gameObject;
            God_Screaming screaming = null;
            // The bubble lambda reads screaming at click time, after the assignment below.
            GameObject screamingBubble = Make.Button("Screaming God Bubble", screamingCanvas.transform, () => screaming.DisplayNextSentence()).gameObject;
            Text screamingText = Make.Text("Screaming God Text", screamingBubble.transform);
            screaming = Make.Obj("God Screaming", screamingCanvas.transform).Add<God_Screaming>(g =>
            {
                g.dialogue = Make.Dialogue(Texts.Screaming);
                g.dialogueText = screamingText;
                g.m_God = screamingGod;
                g.m_Bubble = screamingBubble;
                // The screaming God gets the same fader as the rest of the scene.
                g.m_SceneFader = fader;
            });

            // One object hosts the Animator, the iPad clip selector and Number_of_Stars, which
            // receives this same object as m_animator.
            GameObject animator = Make.Obj("Star Animator", canvas);
            // Both the controller and the two clips are created in code and identified only by
            // their names, "Star", "Star Animation" and "Star Animation Ipad".
            animator.Add<Animator>(a => a.runtimeAnimatorController = new RuntimeAnimatorController { name = "Star" });
            animator.Add<Set_Star_Animation_Ipad>(s => s.m_animations = new[] { new AnimationClip { name = "Star Animation" }, new AnimationClip { name = "Star Animation Ipad" } });
            Number_of_Stars stars = animator.Add<Number_of_Stars>(s =>
            {
                s.m_number_of_Stars_Text = starCount;
                s.m_locks_array = locks;
                s.m_animator = animator;
                s.m_screaming_God = screamingCanvas;
                s.m_God_You_Wont_Believe_This = youWontBelieve;
                s.m_all_Buttons = all.ToArray();
                s.m_PopUp_Rate_us = popUp;
            });

            // Language_Level_Select receives the per-level unlock texts and stars directly, in the
            // same n − 1 order as locks.
            Make.Obj("Language").Add<Language_Level_Select>(l =>
            {
                l.m_Levels_text = levelsTitle;
                l.m_to_unlock_text = toUnlock;
                l.m_extend_vacation = extendText;
                l.m_stars_images = unlockStars;
                l.m_God_Thank_you = thankYou;
            });

            // Assigning menu here completes the previous and next page lambdas created near the
            // top.
            menu = Make.Obj("Menu").Add<Menu>(m =>
            {
                m.m_orbit_title = title;
                m.m_previous_button = previous.gameObject;
                m.m_next_button = next.gameObject;
                m.m_back_to_main_menu_button = back;
                m.m_buttons_holder = holder;
                for (int n = 1; n <= LevelCount; n++)
                    typeof(Menu).GetField("m_Level_" + n + "_button").SetValue(m, levelButtons[n - 1].gameObject);
            });

            // Extend_Vacation_Manager and Purchaser receive the same button, thank-you God and
            // locks array, so both act on one shared set of locks.
            store.Add<Extend_Vacation_Manager>(e =>
            {
                e.Extend_Vacation_Button_public = extend.gameObject;
                e.God_Thank_you_public = thankYou;
                e.m_locks_public = locks;
            });
            // These Purchaser fields are set directly after creation rather than in a configure
            // lambda.
            purchaser.Extend_Vacation_Button = extend.gameObject;
            purchaser.God_Thank_you = thankYou;
            purchaser.m_locks = locks;

            // Both layout scripts share the levels title, the star count and the back button's
            // RectTransform.
            GameObject layout = Make.Obj("Layout");
            layout.Add<Scale_Level_Select1>(s =>
            {
                s.m_levels_text = levelsTitle;
                s.m_levels_text_transform = levelsTitle.rectTransform;
                s.m_RectTransform = (RectTransform)back.transform;
                s.m_ExtendVacation_Button = (RectTransform)extend.transform;
                s.m_number_of_stars_text = starCount;
                s.m_star_image_transform = starIcon.rectTransform;
            });
            layout.Add<Ipad_resolution_level_select>(s =>
            {
                s.m_level_text = levelsTitle;
                s.m_star_text = starCount;
                s.m_backButton_rectTransform = (RectTransform)back.transform;
            });

            // The intro on the very first visit; it leads to the first level.
            GameObject introCanvas = Make.Ui("Intro Canvas", null);
            God_0 intro = null;
            // The dialogue button reads intro at click time; it is assigned on the next statement.
            Scenes.DialogueParts parts = Scenes.DialogueUi("Intro", introCanvas.transform, () => intro.DisplayNextSentence());
            intro = Make.Obj("God 0", introCanvas.transform).Add<God_0>(g =>
            {
                g.dialogue = Make.Dialogue(Texts.Intro);
                g.dialogue_francais = Make.Dialogue(Texts.IntroFrancais);
                g.dialogueText = parts.Text;
                g.m_next_bubble_animator = parts.Arrow;
                g.m_God = parts.God;
                g.m_Bubble = parts.Bubble;
                // The intro receives level 1's button, the back button, the ScrollRect and the
                // extend button.
                g.m_button_to_deactivate = levelButtons[0];
                g.m_back_button = back;
                g.m_scroll_rect = scroll.GetComponent<ScrollRect>();
                g.m_extend_vacation = extend.gameObject;
                // The linear curve falls from 1 at time 0 to 0 at time 1, so it gives 0.5 at 0.5.
                g.m_animation_curve = AnimationCurve.Linear(0, 1, 1, 0);
            });

            GameObject askingCanvas = Make.Ui("God Asking Canvas", null, false);
            God_Asking asking = null;
            Scenes.DialogueParts askingParts = Scenes.DialogueUi("God Asking", askingCanvas.transform, () => asking.DisplayNextSentence());
            asking = Make.Obj("God Asking", askingCanvas.transform).Add<God_Asking>(g =>
            {
                g.dialogue = Make.Dialogue(Texts.Asking);
                g.dialogueText = askingParts.Text;
                g.m_next_bubble_animator = askingParts.Arrow;
                g.m_God = askingParts.God;
                g.m_Bubble = askingParts.Bubble;
                // Needs stars from Number_of_Stars, which is why this God is built after the star
                // animator.
                g.m_Number_of_Stars_script = stars;
                g.m_animation_curve = Make.Rise();
            });
        }

        /// <summary>
        /// Returns the label rather than the Button, because callers only store texts. The button
        /// is reached as the label's parent.
        /// </summary>
        static Text PopUpButton(string name, Transform parent, UnityEngine.Events.UnityAction onClick, string label)
        {
            Button button = Make.Button(name, parent, onClick);
            return Make.Text(name + " Text", button.transform, label);
        }
    }
}
