/*
 * Builds the main-menu scene in code: init and settings objects, the camera with an FPS recorder,
 * a sliding background with orbiting bodies, and eight canvas windows. The windows are a main
 * window, an options window and five submenus placed further right. Every button's click target is
 * a component on a shared manager object (Main_Menu, Language_Main_Menu, Purchaser) or a component
 * added to the button itself. Each button's label Text is stored in a Language_Main_Menu field so
 * the language can be switched later. The window Transforms and the world objects numbered 1 to 7
 * are finally handed to Main_Menu, which slides them. Lambdas capture components assigned later in
 * Build and read them only when clicked.
 */
using System.Collections.Generic;
using CodeStage.AdvancedFPSCounter;
using CodeStage.AdvancedFPSCounter.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Play
{
    /// <summary>
    /// Scene 0: the main window (play, tutorial, credits, quit, rate us, Facebook, restore, stats)
    /// and the options windows (sound, controller size, battery, language, hints), which slide in.
    /// </summary>
    public static class MainMenu
    {
        /// <summary>
        /// Static, so it outlives one Build. The explosion effect is made on the first Sky call and
        /// reused afterwards, and both wormhole explosion fields point at this one object.
        /// </summary>
        static GameObject s_wormholeExplosion;

        public static void Build()
        {
            Make.Obj("Init Game").Add<InitGame>();
            GameObject flags = Make.Obj("Run Flags");
            flags.Add<First_Try>();
            flags.Add<Reset_Number_of_try>();
            GameObject settings = Make.Obj("Settings");
            settings.Add<Quality_Settings>();
            SceneFader fader = Scenes.Fader();

            GameObject camera = Make.Obj("Main Camera", new Vector3(0, 0, -10));
            camera.tag = "MainCamera";
            camera.Add<Camera>();
            // The render recorder on the camera pairs with the AFPSCounter object below, which
            // Stats receives.
            camera.Add<AFPSRenderRecorder>();
            GameObject fps = Make.Obj("FPS Counter", null, false);
            fps.Add<AFPSCounter>();

            // The world objects that slide with the windows: 1 main, 2 options, 3 to 7 the submenus.
            GameObject menuObjects = Make.Obj("Menu Objects");
            // Eight slots so that index i matches world object i. Index 0 stays null and is never
            // passed to Main_Menu.
            GameObject[] objects = new GameObject[8];
            for (int i = 1; i <= 7; i++)
                objects[i] = Make.Obj("Objects " + i, new Vector3(i == 1 ? 0 : (i == 2 ? -10 : -20), 0, 0), menuObjects.transform);
            // Only the submenu objects are switched off here. Objects 1 and 2 are left as Make.Obj
            // returns them.
            for (int i = 3; i <= 7; i++)
                objects[i].SetActive(false);
            // The bodies are parented to object 1 so they slide with the main window. The star
            // field inside Sky gets no parent and does not slide.
            Sky(objects[1].transform);

            Transform canvas = Scenes.Canvas();
            Transform windows = Make.Ui("Windows", canvas).transform;
            // Windows are offset along x in canvas units: main at 0, options at 1920, and all five
            // submenus on top of each other at 3840.
            Transform main = Window("Main Window", windows, 0);
            Transform options = Window("Options Window", windows, 1920);
            Transform sound = Window("Sound Window", windows, 3840);
            Transform controller = Window("Controller Window", windows, 3840);
            Transform battery = Window("Battery Window", windows, 3840);
            Transform language = Window("Language Window", windows, 3840);
            Transform hints = Window("Hints Window", windows, 3840);
            // One manager object carries the menu logic, the texts and the store, so buttons in
            // every window point at the same instances.
            GameObject manager = Make.Obj("Menu Manager");
            Main_Menu menu = manager.Add<Main_Menu>();
            Language_Main_Menu texts = manager.Add<Language_Main_Menu>();
            Purchaser purchaser = manager.Add<Purchaser>();

            // Main window.
            List<Main_Menu_Buttons> labelled = new List<Main_Menu_Buttons>();
            // Each call adds that button's width component to labelled. After these four calls the
            // array holds exactly four entries, Play to Quit in order.
            texts.m_Play = MenuButton("Play", main, menu.Play, labelled);
            texts.m_Tutorial = MenuButton("Tutorial", main, menu.Tutorial, labelled);
            texts.m_Credits = MenuButton("Credits", main, menu.Credits, labelled);
            texts.m_Quit = MenuButton("Quit", main, menu.Quit, labelled);
            texts.m_main_menu_buttons = labelled.ToArray();
            Make.Button("Options Button", main, menu.From_Main_to_Options);
            // rate is null until the Add below. The button lambda reads it only when clicked.
            Rate_us rate = null;
            Button rateButton = Make.Button("Rate Us Button", main, () => rate.Open_Rate_us_page());
            texts.m_Rate_us = Make.Text("Rate Us Text", rateButton.transform, "Rate us!");
            Image[] stars = new Image[5];
            // Five star images, children of the rate button, are handed to Rate_us in order 1 to
            // 5.
            for (int i = 0; i < 5; i++)
                stars[i] = Make.Image("Rate Star " + (i + 1), rateButton.transform);
            rate = rateButton.gameObject.Add<Rate_us>(r =>
            {
                r.m_text = texts.m_Rate_us;
                r.m_star_1 = stars[0];
                r.m_star_2 = stars[1];
                r.m_star_3 = stars[2];
                r.m_star_4 = stars[3];
                r.m_star_5 = stars[4];
                r.m_English_Width = 300;
                r.m_French_Width = 340;
            });
            // Sizes the rate button from the English width just configured, 300 by 100, before any
            // language switch.
            rateButton.GetComponent<RectTransform>().sizeDelta = new Vector2(rate.m_English_Width, 100);
            Open_Facebook facebook = null;
            // The same pattern in one statement: the lambda captures facebook, which the
            // assignment sets once Add returns.
            facebook = Make.Button("Facebook Button", main, () => facebook.Facebook()).gameObject.Add<Open_Facebook>();
            Make.Button("Restore Button", main, purchaser.RestorePurchases).gameObject.Add<Restore_Purchase>();
            GameObject moreLevels = Make.Image("More Levels Panel", main).gameObject;
            texts.m_more_levels_button = Make.Text("More Levels Text", moreLevels.transform, "More levels are coming!");
            Make.Image("Logo", main).gameObject.Add<Ipad_res_Logo>();
            Stats stats = null;
            // Stats receives the FPS counter object, which its button shows or hides.
            stats = Make.Button("Stats Button", main, () => stats.Swap_Active()).gameObject.Add<Stats>(s => s.m_FPS_Counter = fps);

            // Options window and its submenus.
            texts.m_Sound = OptionButton("Sound", options, menu.From_Options_to_Sound);
            texts.m_Controller = OptionButton("Controller", options, menu.From_Options_to_Controller);
            texts.m_Battery = OptionButton("Battery", options, menu.From_Options_to_Battery);
            texts.m_Language = OptionButton("Language", options, menu.From_Options_to_Language);
            texts.m_hint_button = OptionButton("Hints", options, menu.From_Options_to_Hints);
            texts.m_Back_1 = OptionButton("Options Back", options, menu.From_Options_to_Main);

            texts.m_Music = Make.Text("Music Label", sound, "Music");
            // VolumeSlider returns the slider object, so the music and sound controllers sit on
            // the slider they read.
            VolumeSlider("Music", sound).Add<Music_Controller>();
            VolumeSlider("Sound", sound).Add<Sound_Controller>();
            texts.m_Back_2 = OptionButton("Sound Back", sound, menu.From_Sound_to_Options);

            texts.m_Controller_Size = Make.Text("Controller Size Title", controller, "Controller size");
            Set_Small_Force_Controller_Size size = null;
            // size is assigned only near the end of Build. The bigger and smaller buttons reach it
            // at click time.
            Button bigger = Make.Button("Bigger Button", controller, () => size.Bigger_Small_Force_Controller());
            Button smaller = Make.Button("Smaller Button", controller, () => size.Smaller_Small_Force_Controller());
            texts.m_Back_3 = OptionButton("Controller Back", controller, menu.From_Controller_to_Options);

            texts.m_Battery_Saving_Mode = Make.Text("Battery Title", battery, "Energy saving mode");
            Text fpsText = Make.Text("FPS Text", battery);
            Battery_Saver saver = null;
            // The battery toggle swaps between its on and off sprites and writes to the FPS text
            // created just above.
            saver = Make.Button("Battery Toggle", battery, () => saver.Change_Battery_Mode()).gameObject.Add<Battery_Saver>(b =>
            {
                b.m_sprite_active_battery_saver = Make.Sprite("battery on");
                b.m_sprite_inactive_battery_saver = Make.Sprite("battery off");
                b.m_FPS_text = fpsText;
            });
            texts.m_Back_4 = OptionButton("Battery Back", battery, menu.From_Battery_to_Options);

            texts.m_Language_2 = Make.Text("Language Title", language, "Language");
            Language_Buttons_English english = null;
            Language_Buttons_Francais french = null;
            Button englishBox = Make.Button("English Box", language, () => english.Switch_Language_to_English());
            Button frenchBox = Make.Button("French Box", language, () => french.Switch_Language_to_French());
            // The resize listener is added after each box's language switch, so the rate button's
            // width is set again for the new language.
            englishBox.onClick.AddListener(rate.Set_Buttons_Sizes);
            frenchBox.onClick.AddListener(rate.Set_Buttons_Sizes);
            // Each language box gets the other box's Image, plus the checked and unchecked
            // sprites, so one switch can update both check marks.
            english = englishBox.gameObject.Add<Language_Buttons_English>(b =>
            {
                b.m_checked_box = Make.Sprite("checked");
                b.m_unchecked_box = Make.Sprite("unchecked");
                b.m_buttons_francais_image = frenchBox.GetComponent<Image>();
                b.m_Language_Main_Menu = texts;
            });
            french = frenchBox.gameObject.Add<Language_Buttons_Francais>(b =>
            {
                b.m_checked_box = Make.Sprite("checked");
                b.m_unchecked_box = Make.Sprite("unchecked");
                b.m_buttons_english_image = englishBox.GetComponent<Image>();
                b.m_Language_Main_Menu = texts;
            });
            texts.m_Back_5 = OptionButton("Language Back", language, menu.From_Language_to_Options);

            texts.m_activate_hint = Make.Text("Activate Hints Text", hints, "activate hints");
            Hints_Menu hintsBox = null;
            // The hints toggle uses the same deferred capture; its component holds the on and off
            // sprites.
            hintsBox = Make.Button("Hints Box", hints, () => hintsBox.Hints_Button_Clicked()).gameObject.Add<Hints_Menu>(h =>
            {
                h.m_sprite_active_hints = Make.Sprite("hints on");
                h.m_sprite_inactive_hints = Make.Sprite("hints off");
            });
            texts.m_Back_6 = OptionButton("Hints Back", hints, menu.From_Hints_to_Options);

            // The preview of the small force controller, sized from the options.
            GameObject preview = Make.Ui("Small Force Controller", canvas);
            GameObject panel = Make.Image("Controller Panel", preview.transform).gameObject;
            size = preview.Add<Set_Small_Force_Controller_Size>(s =>
            {
                s.m_parent = windows.gameObject;
                s.m_Controller_Window = controller.gameObject;
                s.m_panel = panel;
                s.m_canvas = canvas.gameObject;
                s.m_Controller_Border = Make.Image("Controller Border", panel.transform).gameObject;
                s.m_Force_Text_GameObject = Make.Text("Force Text", panel.transform, "Force").gameObject;
                s.m_Angle_Text_GameObject = Make.Text("Angle Text", panel.transform, "Angle").gameObject;
                s.m_Add_Force_Button = Make.Image("Add Force", panel.transform).gameObject;
                s.m_Remove_Force_Button = Make.Image("Remove Force", panel.transform).gameObject;
                s.m_Add_Angle_Button = Make.Image("Add Angle", panel.transform).gameObject;
                s.m_Remove_Angle_Button = Make.Image("Remove Angle", panel.transform).gameObject;
                // The bigger and smaller buttons created in the controller window are handed over
                // here, closing the loop with their click lambdas.
                s.m_Bigger_Controller_Button = bigger;
                s.m_Smaller_Controller_Button = smaller;
            });

            // Main_Menu is wired last, after every window and world object exists. Its seven
            // world-object fields take indices 1 to 7 of objects.
            menu.m_scene_Fader = fader;
            menu.m_main_window = main.gameObject;
            menu.m_options_window = options.gameObject;
            menu.m_sound_window = sound.gameObject;
            menu.m_controller_window = controller.gameObject;
            menu.m_small_force_controller = preview;
            menu.m_battery_window = battery.gameObject;
            menu.m_language_Window = language.gameObject;
            menu.m_hints_window = hints.gameObject;
            menu.m_object_to_move = menuObjects;
            menu.m_objects_to_move_1 = objects[1];
            menu.m_objects_to_move_2 = objects[2];
            menu.m_objects_to_move_3 = objects[3];
            menu.m_objects_to_move_4 = objects[4];
            menu.m_objects_to_move_5 = objects[5];
            menu.m_objects_to_move_6 = objects[6];
            menu.m_objects_to_move_7 = objects[7];
        }

        /// <summary>
        /// The background: the star field, and Neptune orbiting the sun, drawn into one of two
        /// wormholes that pull each other until they collide.
        /// </summary>
        static void Sky(Transform parent)
        {
            // The star field is at z 10, farther from the camera at z −10 than the bodies at z 0.
            // It draws 110 little stars in four colours and 10 big stars in three colours.
            Make.Obj("Star Field", new Vector3(0, 0, 10)).Add<Generate_Background>(g =>
            {
                g.m_number_of_little_stars = 80;
                g.m_number_of_little_blue_stars = 10;
                g.m_number_of_little_red_stars = 10;
                g.m_number_of_little_green_stars = 10;
                g.m_little_star_sprite = Make.Sprite("little star");
                g.m_little_star_size = new Vector2(0.05f, 0.15f);
                g.m_number_of_bigblue_stars = 4;
                g.m_number_of_bigred_stars = 3;
                g.m_number_of_biggreen_stars = 3;
                g.m_bigblue_star_sprite = Make.Sprite("big blue star");
                g.m_bigred_star_sprite = Make.Sprite("big red star");
                g.m_biggreen_star_sprite = Make.Sprite("big green star");
                g.m_big_star_size = new Vector2(0.2f, 0.4f);
            });
            // The sun barely moves: its pull is divided by its stuckness.
            Orbit_Menu sun = MenuBody("Sun", parent, Vector3.zero, Vector3.zero, 1.5f, 50, 1000);
            // Neptune starts 2.5 to the right of the sun, moving up at 3.5, with mass and
            // stuckness 1.
            Orbit_Menu neptune = MenuBody("Neptune", parent, new Vector3(2.5f, 0, 0), new Vector3(0, 3.5f, 0), 0.6f, 1, 1);
            // The wormholes start at half their distance as their scale, the size Wormholes_Menu gives them
            // as they close in. Neptune lists only the sun: teleported onto a wormhole, a pull from it
            // would divide by zero.
            Orbit_Menu wormhole1 = MenuBody("Wormhole 1", parent, new Vector3(-0.7f, 2.4f, 0), Vector3.zero, 2.5f, 2, 1);
            Orbit_Menu wormhole2 = MenuBody("Wormhole 2", parent, new Vector3(-0.9f, -2.6f, 0), Vector3.zero, 2.5f, 2, 1);
            // Each body pulls only the bodies in its list. The sun and Neptune list each other,
            // and the two wormholes list each other.
            sun.m_otherGameObject.Add(neptune.gameObject);
            neptune.m_otherGameObject.Add(sun.gameObject);
            wormhole1.m_otherGameObject.Add(wormhole2.gameObject);
            wormhole2.m_otherGameObject.Add(wormhole1.gameObject);
            if (s_wormholeExplosion == null)
                s_wormholeExplosion = Make.Effect("Wormhole Explosion", 2);
            Make.Obj("Wormholes", parent).Add<Wormholes_Menu>(w =>
            {
                w.m_wormhole_1 = wormhole1.gameObject;
                w.m_wormhole_2 = wormhole2.gameObject;
                w.m_Neptune = neptune.gameObject;
                // Teleportation happens within 0.8 and shrinking starts within 3, both passed to
                // Wormholes_Menu.
                w.m_min_distance_to_teleportation = 0.8f;
                w.m_min_distance_to_shrink = 3;
                w.m_wormhole_explosion_1 = s_wormholeExplosion;
                w.m_wormhole_explosion_2 = s_wormholeExplosion;
            });
        }

        /// <summary>
        /// Scales the body uniformly and stores mass, starting velocity and stuckness on its
        /// Orbit_Menu. The stuckness goes into the field m_stucknest.
        /// </summary>
        static Orbit_Menu MenuBody(string name, Transform parent, Vector3 position, Vector3 velocity, float scale, float mass, float stuckness)
        {
            GameObject body = Make.Obj(name, position, parent);
            body.transform.localScale = Vector3.one * scale;
            return body.Add<Orbit_Menu>(o =>
            {
                o.m_mass = mass;
                o.initVelocity = velocity;
                o.m_stucknest = stuckness;
            });
        }

        /// <summary>
        /// Only x is set; y and z of the local position are 0.
        /// </summary>
        static Transform Window(string name, Transform parent, float x)
        {
            Transform window = Make.Ui(name, parent).transform;
            window.localPosition = new Vector3(x, 0, 0);
            return window;
        }

        /// <summary>A main-window button with its label, whose width follows the language.</summary>
        static Text MenuButton(string name, Transform parent, UnityEngine.Events.UnityAction onClick, List<Main_Menu_Buttons> labelled)
        {
            Button button = Make.Button(name + " Button", parent, onClick);
            Text text = Make.Text(name + " Text", button.transform, name);
            labelled.Add(button.gameObject.Add<Main_Menu_Buttons>(b =>
            {
                b.m_text = text;
                b.m_English_Width = 420;
                b.m_French_Width = 480;
            }));
            return text;
        }

        /// <summary>An options button: its label greys while pressed.</summary>
        static Text OptionButton(string name, Transform parent, UnityEngine.Events.UnityAction onClick)
        {
            Button button = Make.Button(name + " Button", parent, onClick);
            Text text = Make.Text(name + " Label", button.transform, name);
            button.gameObject.Add<Color_Button_While_Clicked>();
            return text;
        }

        /// <summary>A 0 to 1 volume slider with its percentage and icon.</summary>
        static GameObject VolumeSlider(string name, Transform parent)
        {
            GameObject slider = Make.Image(name + " Slider", parent).gameObject;
            slider.Add<Slider>(s =>
            {
                s.minValue = 0;
                s.maxValue = 1;
            });
            Text percent = Make.Text(name + " Volume Text", slider.transform, "0");
            Image icon = Make.Image(name + " Icon", slider.transform);
            slider.Add<Sound_Handle>(h =>
            {
                h.m_volume_text = percent;
                h.m_active_image = icon;
                h.m_full_sound_image = Make.Sprite("sound full");
                h.m_mute_sound_image = Make.Sprite("sound mute");
                h.m_small_sound_image = Make.Sprite("sound small");
                h.m_medium_sound_image = Make.Sprite("sound medium");
            });
            return slider;
        }
    }
}
