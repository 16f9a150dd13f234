/*
 * Assembles a playable level scene from a LevelLayout. Build first makes the shared prefabs, once
 * per process. It then creates the side menu on the canvas, every body through Body, and the extra
 * managers that need the bodies. The ring and orbit manager use the layout's Orbiter and Orbited
 * names as keys into the body dictionary, so those names must match body names. Then come the
 * camera, background, side menu and game manager. Level 1 gets the tutorial with its own hint
 * setup, and other levels get a plain hint button. A God introduction is added when the layout
 * names one, and developer aids are added when Tools is set.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Play
{
    /// <summary>
    /// Builds a level scene from its layout: the managers, the side menu and its buttons, the camera,
    /// the bodies with their arrows, the ring, and level 1's tutorial and hint pop-up.
    /// </summary>
    public static class Level
    {
        /// <summary>
        /// Prefabs filled by Resources on the first Build and reused by every later level.
        /// </summary>
        static GameObject s_explosion, s_fusion, s_neutronExplosion, s_swallow, s_wormholeExplosion, s_triangle, s_cameraButton, s_manualButton;
        /// <summary>
        /// Set once the prefabs exist, so later builds skip making and registering them again.
        /// </summary>
        static bool s_resources;

        /// <summary>Host option --tools: each level also gets the developer's aids.</summary>
        public static bool Tools;

        public static void Build(LevelLayout layout, int buildIndex)
        {
            Resources();
            SceneFader fader = Scenes.Fader();

            // The side menu and its controls, in screen pixels.
            Transform canvas = Scenes.Canvas();
            Image panelImage = Make.Image("Panel", canvas);
            GameObject panel = panelImage.gameObject;
            // Both end-of-level texts carry tags and a reference to the panel, and are created
            // before the panel's SetMenuValues, which takes the completed text.
            GameObject completed = Make.Text("Level Completed Text", canvas, "Level completed!").gameObject;
            completed.tag = "LevelCompletedText";
            completed.Add<Level_Completed_Text>(t => t.m_panel = panel);
            GameObject gameOver = Make.Text("Game Over Text", canvas, "Game over").gameObject;
            gameOver.tag = "GameOverText";
            gameOver.Add<Gameover_text>(t => t.m_panel = panel);
            panel.Add<SetMenuValues>(m => m.m_Level_Completed_Text = completed);
            Make.Image("Hourglass", panel.transform).gameObject.Add<SetHourglassValues>();

            SetStartStopValues startStop = Make.Obj("Start Stop").Add<SetStartStopValues>();
            Button start = Make.Button("StartButton", panel.transform, startStop.Start_Game);
            Button exit = Make.Button("Exit Button", panel.transform, startStop.Stop_Game);

            GameObject sliderObject = Make.Image("Speed Slider", panel.transform).gameObject;
            // Range 0.25 to 3 with 1 as normal. The value is set during setup, before the
            // time-scale listener is attached, so building the slider does not fire
            // Change_Time_Scale.
            Slider slider = sliderObject.Add<Slider>(s =>
            {
                s.minValue = 0.25f;
                s.maxValue = 3;
                s.value = 1;
            });
            SetSliderPosition sliderPosition = sliderObject.Add<SetSliderPosition>();
            slider.onValueChanged.AddListener(sliderPosition.Change_Time_Scale);

            GameObject cameraMenu = Make.Ui("Camera Menu", panel.transform);
            // Menu layout values: the scroll area spans 0.8 down to 0.3, arrows take half, and
            // buttons are 8 apart.
            cameraMenu.Add<SetMenuButtonValues>(m =>
            {
                m.m_top = 0.8f;
                m.m_down = 0.3f;
                m.m_arrow_pct = 0.5f;
                m.m_space_between_buttons = 8;
            });
            Make.Button("Up Button", cameraMenu.transform, null).gameObject.Add<SetUpButton>();
            Make.Button("Down Button", cameraMenu.transform, null).gameObject.Add<SetDownButton>();
            GameObject viewport = Make.Ui("Viewport", cameraMenu.transform);
            GameObject content = Make.Ui("Content", viewport.transform);
            content.Add<GridLayoutGroup>();

            GameObject back = Make.Image("Back Button", canvas).gameObject;
            back.Add<Swap_Sprite_Button>();
            Back_Button backButton = back.Add<Back_Button>(b =>
            {
                b.m_first_sprite = Make.Sprite("back");
                b.m_second_sprite = Make.Sprite("back pressed");
            });
            // The back button's click loads the level select through Back_Button, while
            // Swap_Sprite_Button handles the pressed look.
            back.GetComponent<Button>().onClick.AddListener(backButton.Load_Level_Select);

            // The bodies, then the managers that look them up.
            Make.Obj("Gravity Manager").Add<Gravity_Manager>();
            Dictionary<string, GameObject> bodies = new Dictionary<string, GameObject>();
            // A later body with the same name replaces the earlier one in the dictionary.
            foreach (BodySpec spec in layout.Bodies)
                bodies[spec.Name] = Body(spec);
            AddSpecialManagers(layout, bodies);

            // The ring follows the orbited body with its manager, and is built before it.
            GameObject orbitManager = Make.Obj("Orbit Manager");
            // Ring lines, radii and spacing come from the layout. Two materials are provided for
            // the lines, plain and green.
            Disc disc = Make.Obj("Disc", orbitManager.transform).Add<Disc>(d =>
            {
                d.m_number_of_lines = layout.RingLines;
                d.m_a = layout.RingRadius;
                d.m_b = layout.RingHeight;
                d.m_space_between = layout.RingWidth;
                d.m_line_width = 0.1f;
                d.m_static_line_material = Make.Material("ring");
                d.m_green_line_material = Make.Material("ring green");
                d.m_disc_material = Make.Material("disc");
            });
            Make.Obj("Orbit Mesh", disc.transform).Add<OrbitMesh>(m => m.m_material = Make.Material("band"));
            // The dictionary lookups throw KeyNotFoundException if Orbiter or Orbited names no
            // body.
            orbitManager.Add<OrbitManager>(o =>
            {
                o.object_in_orbit = bodies[layout.Orbiter];
                o.orbit_arround = bodies[layout.Orbited];
            });

            GameObject camera = Make.Obj("Main Camera", new Vector3(0, 0, -10));
            camera.tag = "MainCamera";
            camera.Add<Camera>();
            camera.Add<AudioListener>();
            camera.Add<LookAt>();
            // iPad screens get a wider starting zoom, 15 instead of 13.
            camera.Add<PinchZoom>(p =>
            {
                p.m_initial_zoom = 13;
                p.m_ipad_initial_zoom = 15;
            });
            camera.Add<ScrollWheel>();
            camera.Add<Swipe>();
            camera.Add<Camera_Black_Hole>();

            // The background: a square whose texture repeats ten times each way; it jumps by whole tiles
            // to stay under the camera.
            GameObject background = Make.Obj("Background", new Vector3(0, 0, 10));
            // The quad's corners at ±0.5, scaled by 100, make it 100 world units across. With the
            // texture repeated 10 times, each tile is 10 units wide. At z 10 it is 20 units in
            // front of the camera at z -10.
            background.transform.localScale = new Vector3(100, 100, 1);
            background.Add<MeshFilter>().mesh.vertices = new[] { new Vector3(-0.5f, -0.5f, 0), new Vector3(0.5f, -0.5f, 0), new Vector3(-0.5f, 0.5f, 0), new Vector3(0.5f, 0.5f, 0) };
            background.Add<MeshRenderer>(r =>
            {
                r.sharedMaterial = Make.Material("space");
                r.sharedMaterial.mainTextureScale = new Vector2(10, 10);
            });
            background.Add<InfiniteTile>();

            content.Add<SideMenu>(s =>
            {
                s.m_camera_button_prefab = s_cameraButton;
                s.m_manual_button_prefab = s_manualButton;
                s.m_startButton = start.gameObject;
                s.m_stopButton = exit.gameObject;
            });
            Make.Obj("Game Manager").Add<GameManager>(g => g.m_slider = slider);

            GameObject planet = bodies[layout.Orbiter];
            // Body parents every body under its own container, so this finds the Circle under the
            // orbiter's arrow, or null if the orbiter has no arrow.
            Circle circle = planet.transform.parent.GetComponentInChildren<Circle>();
            // Level 1's Tutorial makes its own Hints_Level_1 button, so only other levels get the
            // plain Hint here. The returned component is not needed.
            if (buildIndex == Scenes.FirstLevel)
                Tutorial(canvas, start, exit, back, content, slider, circle, gameOver.GetComponent<Text>(), planet, layout);
            else
                Hint<Hint>(canvas, planet, layout);
            // The God who introduces the level's new body, once.
            if (layout.Tutorial != null)
                Scenes.God("God", canvas, true, layout.Tutorial.Value, g =>
                {
                    g.m_Back_Button = back;
                    g.m_Start_Button = start;
                    g.m_Stop_Button = exit;
                });
            // The aids go on last, after every body and manager exists.
            if (Tools)
                AddTools(layout, bodies);
        }

        /// <summary>The developer's aids (--tools): they log, draw and move things for the developer.</summary>
        static void AddTools(LevelLayout layout, Dictionary<string, GameObject> bodies)
        {
            GameObject planet = bodies[layout.Orbiter];
            GameObject orbited = bodies[layout.Orbited];
            // Move is set to movable on every body, not just the orbiter.
            planet.Add<Distance>(d => d.m_other_object = orbited);
            foreach (GameObject body in bodies.Values)
                body.Add<Move>(m => m.m_movable = true);
            Make.Obj("Ellipse Test").Add<Ellipse_Test>(e =>
            {
                e.m_material = Make.Material("ellipse test");
                e.m_earth = planet;
                e.m_sun = orbited;
            });
            Make.Obj("Speed Test").Add<Speed_Test>();
            GameObject line = Make.Obj("Gradient Line");
            line.Add<LineRenderer>();
            line.Add<Gradient_Color>();
            // OrbitMesh_3 draws one band piece for every m_number_of_line / 32 lines: 32 pieces here.
            Make.Obj("Ellipses Values").Add<EllipsesValues>(e =>
            {
                // m_a and m_b are both the ring radius, so the test shape is a circle centred on
                // the orbited body's position at build time.
                e.m_number_of_line = 64;
                e.m_line_width = 0.1f;
                e.m_a = layout.RingRadius;
                e.m_b = layout.RingRadius;
                e.m_h = orbited.transform.position.x;
                e.m_k = orbited.transform.position.y;
                e.m_space_between = layout.RingWidth;
                e.m_material_0 = Make.Material("ellipse");
                e.m_material_1 = Make.Material("ellipse green");
                e.m_Orbit_material = Make.Material("ellipse band");
            });
        }

        /// <summary>A body in its own container, with its arrow (and the arrow's circle and head) beside it.</summary>
        static GameObject Body(BodySpec spec)
        {
            // Each body sits in its own container, which also holds the arrow and the glow, so
            // those follow the container and not the body's spin and scale.
            GameObject container = Make.Obj(spec.Name + " System");
            GameObject body = Make.Obj(spec.Name, spec.Position, container.transform);
            // Scale is uniform: a Scale of 2 makes the body twice as large on every axis.
            body.transform.localScale = Vector3.one * spec.Scale;
            body.Add<Type>(t => t.m_type = spec.Kind);
            if (spec.Kind == Type.Object_Type.Sun)
                body.Add<Sun_Color>(c => c.m_sun_color = spec.SunColor);
            // Mass and starting velocity come straight from the spec. Only Antimatter bodies get
            // the antimatter flag.
            body.Add<Orbit>(o =>
            {
                o.m_mass = spec.Mass;
                o.initVelocity = spec.Velocity;
                o.m_antimatter = spec.Kind == Type.Object_Type.Antimatter;
            });
            // Wormholes teleport by distance alone; touching a collider would make the small planet explode.
            if (spec.Kind != Type.Object_Type.Wormhole)
                body.Add<SphereCollider>(c => c.isTrigger = true);
            // The material and sprite are looked up by the body's own name, so a body's name also
            // selects its look.
            body.Add<MeshRenderer>(r => r.sharedMaterial = Make.Material(spec.Name));
            body.Add<Image>(i => i.sprite = Make.Sprite(spec.Name));
            // Every body gets the same three shared effect prefabs, all made in Resources before
            // any body is built.
            body.Add<CollisionDetection>(c =>
            {
                c.m_explosion = s_explosion;
                c.m_fusion = s_fusion;
                c.m_Neutron_Star_Explosion = s_neutronExplosion;
            });
            body.Add<Rotate>(r => r.m_rotation_speed = 20);
            body.Add<TrailRenderer>();
            // The trail is 0.1 wide and set to a time of 3.
            body.Add<Trail>(t =>
            {
                t.m_trail = true;
                t.m_trail_width = 0.1f;
                t.m_time = 3;
            });
            if (spec.Kind == Type.Object_Type.Sun)
            {
                GameObject halo = Make.Obj(spec.Name + " Halo", body.transform);
                // The sun halo is animated between scale 1 and 1.1 at speed 2.
                halo.Add<MeshRenderer>(r => r.sharedMaterial = Make.Material("halo"));
                halo.Add<Animate_Halo>(h =>
                {
                    h.m_min = 1;
                    h.m_max = 1.1f;
                    h.m_speed = 2;
                });
            }
            else if (spec.Kind == Type.Object_Type.Neutron_Star)
            {
                // The beam is created before the halo animator so that the animator's setup can
                // reference it.
                body.Add<White_Dwarf_Emission>();
                GameObject halo = Make.Obj(spec.Name + " Halo", body.transform);
                halo.Add<MeshRenderer>();
                Light_Beam beam = Make.Obj(spec.Name + " Beam", halo.transform).Add<Light_Beam>(b =>
                {
                    b.m_min_size = 2;
                    b.m_max_size = 6;
                    b.m_min_width = 0.2f;
                    b.m_max_width = 0.4f;
                });
                halo.Add<Animate_White_Dwarf_Halo>(h =>
                {
                    h.m_min = 1;
                    h.m_max = 1.05f;
                    h.m_speed = 2;
                    h.m_light_beam = beam;
                });
            }
            else if (spec.Kind == Type.Object_Type.Black_Hole)
            {
                // The black hole is given an effect distance of 6, a maximum effect of 3, and the
                // shared swallow prefab.
                body.Add<Black_Hole>(b =>
                {
                    b.m_min_distance_to_effect = 6;
                    b.m_max_effect = 3;
                    b.m_swallow_animation = s_swallow;
                });
                Make.Obj(spec.Name + " Sprite", body.transform).Add<SpriteRenderer>();
            }
            // A particle child half the body's scale, a shade that stays upright while the body turns,
            // and a glow that follows the body without turning or scaling with it.
            GameObject particles = Make.Obj(spec.Name + " Particles", body.transform);
            particles.Add<ParticleSystem>();
            particles.Add<Particle_scale>();
            Make.Obj(spec.Name + " Shade", body.transform).Add<Lorlevia.FaceCamera>();
            Make.Obj(spec.Name + " Glow", container.transform).Add<Set_Same_Position_As>(s => s.m_gameObject = body);
            // Only specs with Arrow set get the arrow, circle and head. Adjustable picks whether
            // the arrow can be changed and which of the green and red materials applies.
            if (spec.Arrow)
            {
                GameObject arrow = Make.Obj(spec.Name + " Arrow", container.transform);
                arrow.Add<LineRenderer>();
                arrow.Add<Arrow>(a =>
                {
                    a.m_attached_object = body;
                    a.m_adjustableArrow = spec.Adjustable;
                    a.m_min_length = 1;
                    a.m_max_length = 6;
                    a.m_line_thickness = 0.1f;
                    a.m_arrowLines = new Arrow.ArrowLines { m_lenght = 0.5f, m_angle = 60 };
                    a.m_adjustable_material = Make.Material("arrow green");
                    a.m_not_adjustable_material = Make.Material("arrow red");
                });
                // This 0.5-radius circle is the one Build later finds for the orbiter and passes
                // to the tutorial.
                GameObject circle = Make.Obj(spec.Name + " Circle", arrow.transform);
                circle.Add<CircleCollider2D>();
                circle.Add<Circle>(c => c.m_radius = 0.5f);
                // The arrow head can be dragged too: it moves the arrow's tip by the mouse's movement.
                GameObject head = Make.Obj(spec.Name + " Arrow Head", arrow.transform);
                head.Add<Triangle>();
                head.Add<CircleCollider2D>();
                head.Add<DragAndDropArrow>();
            }
            return body;
        }

        static void AddSpecialManagers(LevelLayout layout, Dictionary<string, GameObject> bodies)
        {
            // Wormholes are collected in layout order. The teleport manager is made only for
            // exactly two, so a layout with one or three gets none.
            List<GameObject> wormholes = new List<GameObject>();
            foreach (BodySpec spec in layout.Bodies)
                if (spec.Kind == Type.Object_Type.Wormhole)
                    wormholes.Add(bodies[spec.Name]);
            if (wormholes.Count == 2)
            {
                Make.Obj("Wormholes").Add<Wormhole>(w =>
                {
                    w.m_wormhole_1 = wormholes[0];
                    w.m_wormhole_2 = wormholes[1];
                    w.m_min_distance_to_teleportation = 0.8f;
                    w.m_min_distance_to_shrink = 3;
                    w.m_wormhole_explosion_1 = s_wormholeExplosion;
                    // Both ends share the same explosion prefab.
                    w.m_wormhole_explosion_2 = s_wormholeExplosion;
                });
            }
        }

        /// <summary>The hint button: from the fourth try, it shows where to shoot.</summary>
        static T Hint<T>(Transform canvas, GameObject planet, LevelLayout layout) where T : Hint
        {
            // The click callback captures this variable and reads it when pressed, after Add has
            // assigned the component.
            T hint = null;
            Button button = Make.Button("Hint Button", canvas, () =>
            {
                // Level 1's component is sent its own show method; any other Hint type gets
                // Show_Hint.
                if (hint is Hints_Level_1 level1)
                    level1.Level_1_Show_Hint();
                else
                    hint.Show_Hint();
            });
            hint = button.gameObject.Add<T>(h =>
            {
                h.m_Triangle_prefab = s_triangle;
                h.m_object_to_shoot = planet;
                h.m_rotation = layout.HintRotation;
                h.m_Triangle_size = Vector3.one;
                h.m_Triangle_Sprite = Make.Sprite("hint triangle");
            });
            return hint;
        }

        /// <summary>Level 1: the God's tutorial, and the hint pop-up with its Jesus dialogue.</summary>
        static void Tutorial(Transform canvas, Button start, Button exit, GameObject back, GameObject content, Slider slider, Circle circle, Text gameOver, GameObject planet, LevelLayout layout)
        {
            // The tutorial's text, arrow, God and bubble come from the shared dialogue UI, and its
            // next button advances the manager assigned just below.
            GameObject tutorialCanvas = Make.Ui("Tutorial Canvas", canvas);
            DialogueManager manager = null;
            Scenes.DialogueParts parts = Scenes.DialogueUi("Tutorial", tutorialCanvas.transform, () => manager.DisplayNextSentence());
            // Array order matches the names and the fields set below: start, earth, highlight,
            // slider, circle.
            GameObject[] arrows = new GameObject[5];
            string[] arrowNames = { "Tutorial Arrow Start", "Tutorial Arrow Earth", "Tutorial Arrow Highlight", "Tutorial Arrow Slider", "Tutorial Arrow Circle" };
            for (int i = 0; i < arrows.Length; i++)
                arrows[i] = Make.Image(arrowNames[i], tutorialCanvas.transform, false).gameObject;
            manager = Make.Obj("Dialogue Manager", tutorialCanvas.transform).Add<DialogueManager>(d =>
            {
                d.dialogue = Make.Dialogue(Texts.Tutorial);
                d.dialogue_francais = Make.Dialogue(Texts.TutorialFrancais);
                d.dialogueText = parts.Text;
                d.m_next_bubble_animator = parts.Arrow;
                d.m_God = parts.God;
                d.m_Bubble = parts.Bubble;
                d.m_animation_curve = Make.Rise();
                d.m_back_button = back;
                d.m_start_button = start;
                d.m_stop_button = exit;
                d.m_content_gameObject = content;
                d.m_adjustable_circle = circle;
                d.m_tutorial_arrow = arrows[0];
                d.m_tutorial_arrow_earth = arrows[1];
                d.m_tutorial_arrow_highlight = arrows[2];
                d.m_tutorial_arrow_slider = arrows[3];
                d.m_tutorial_arrow_circle = arrows[4];
                d.m_slider = slider;
                d.m_GameOver_text = gameOver;
            });

            // Jesus gives the hint once the player accepts hints in the pop-up.
            GameObject jesusCanvas = Make.Ui("Jesus Canvas", canvas, false);
            // The Jesus dialogue and the pop-up buttons use the same late binding as the hint:
            // their callbacks read variables that are assigned later in this method.
            Dialogue_Jesus jesus = null;
            Scenes.DialogueParts jesusParts = Scenes.DialogueUi("Jesus", jesusCanvas.transform, () => jesus.DisplayNextSentence());
            GameObject jesusObject = Make.Obj("Jesus", jesusCanvas.transform);

            // The pop-up has an Animator, which lets a PopUp_Finish parameter queue Host's event
            // that hides it 0.4167 s later.
            GameObject popUp = Make.Image("Hints PopUp", canvas, false).gameObject;
            popUp.Add<Animator>();
            Text question = Make.Text("Hints PopUp Text", popUp.transform, "Do you want Jesus to give you hints?");
            Text comment = Make.Text("Hints PopUp Comment", popUp.transform, "You can always change this option in the menu");
            Hints_Level_1 hint = null;
            Button yes = Make.Button("Hints Yes", popUp.transform, () => hint.Level_1_Yes_Button());
            Button no = Make.Button("Hints No", popUp.transform, () => hint.Level_1_No_Button());
            Text yesText = Make.Text("Hints Yes Text", yes.transform, "yes");
            Text noText = Make.Text("Hints No Text", no.transform, "no");
            popUp.Add<PopUp_Hints_Language>(p =>
            {
                p.m_popUp_text = question;
                p.m_popUp_comment_text = comment;
                p.m_yes_text = yesText;
                p.m_no_text = noText;
            });

            // Hint sets the triangle and target during Add. The pop-up, buttons, menu, slider,
            // circle and Jesus parts are assigned afterwards on the returned component.
            hint = Hint<Hints_Level_1>(canvas, planet, layout);
            hint.m_cadre = popUp;
            hint.m_back_button = back;
            hint.m_start_button = start;
            hint.m_stop_button = exit;
            hint.m_content_gameObject = content;
            hint.m_slider = slider;
            hint.m_adjustable_circle = circle;
            hint.m_dialogue_manager = jesusCanvas;
            hint.m_Jesus = jesusObject;

            // Jesus is created last because it needs the finished hint component, which in turn
            // already holds the Jesus object.
            jesus = jesusObject.Add<Dialogue_Jesus>(j =>
            {
                j.dialogue = Make.Dialogue(Texts.Jesus);
                j.dialogue_francais = Make.Dialogue(Texts.JesusFrancais);
                j.dialogueText = jesusParts.Text;
                j.m_next_bubble_animator = jesusParts.Arrow;
                j.m_God = jesusParts.God;
                j.m_Bubble = jesusParts.Bubble;
                j.m_animation_curve = Make.Rise();
                j.m_Back_Button = back;
                j.m_Start_Button = start;
                j.m_Stop_Button = exit;
                j.m_Hint_Script = hint;
            });
        }

        /// <summary>The prefabs that level scripts load from Resources or hold in the inspector.</summary>
        static void Resources()
        {
            // The flag is set before anything is made, so the prefabs and registrations happen
            // once however many levels are built.
            if (s_resources)
                return;
            s_resources = true;
            // Also attaches the effect script to the prefab while still yielding the GameObject
            // for the field.
            s_explosion = Make.Effect("Explosion", 1).Also(p => p.Add<Explosion>());
            s_fusion = Make.Effect("Fusion", 1).Also(p => p.Add<Fusion>());
            s_neutronExplosion = Make.Effect("Neutron Star Explosion", 1, "WhiteDwarfExplosion");
            s_swallow = Make.Effect("Swallow", 2);
            s_wormholeExplosion = Make.Effect("Wormhole Explosion", 2);
            // The camera and manual buttons share one shape, built by CameraButton.
            s_triangle = Engine.Prefab("Hint Triangle", p => p.Add<SpriteRenderer>());
            s_cameraButton = Engine.Prefab("Camera Button", p => CameraButton(p));
            s_manualButton = Engine.Prefab("Manual Button", p => CameraButton(p));
            // These prefabs are registered by name for runtime lookup rather than kept in fields.
            // The full UnityEngine.Resources name is needed because this class has its own
            // Resources method.
            UnityEngine.Resources.Register("Antimatter Explosion", Make.Effect("Antimatter Explosion", 2));
            UnityEngine.Resources.Register("Circle Sprite", Engine.Prefab("Circle Sprite", p => p.Add<SpriteRenderer>()));
            UnityEngine.Resources.Register("Moving_circle", Engine.Prefab("Moving_circle", p =>
            {
                GameObject mask = Make.Obj("Mask", p.transform);
                mask.Add<SpriteMask>();
                GameObject sprite = Make.Obj("Sprite", p.transform);
                sprite.Add<SpriteRenderer>();
                p.Add<Moving_Circle>(m =>
                {
                    m.m_GameObject_mask = mask;
                    m.m_GameObject_sprite = sprite;
                });
            }));
            UnityEngine.Resources.Register("Small Force Controller", Engine.Prefab("Small Force Controller", p => p.Add<Small_Force_Controller>(c =>
            {
                // The force and angle controls use sensitivities of 2 and 0.5. Each has its own
                // button prefab and a pressed sprite.
                c.m_force_sensibility = 2;
                c.m_angle_sensibility = 0.5f;
                c.m_font = new Font { name = "font" };
                c.m_Add_Force_button_prefab = Engine.Prefab("Add Force", b => b.Add<Image>());
                c.m_Remove_Force_button_prefab = Engine.Prefab("Remove Force", b => b.Add<Image>());
                c.m_Add_Angle_button_prefab = Engine.Prefab("Add Angle", b => b.Add<Image>());
                c.m_Remove_Angle_button_prefab = Engine.Prefab("Remove Angle", b => b.Add<Image>());
                c.m_Border_Sprite = Make.Sprite("border");
                c.m_Add_Force_Second_Sprite = Make.Sprite("add force pressed");
                c.m_Remove_Force_Second_Sprite = Make.Sprite("remove force pressed");
                c.m_Add_Angle_Second_Sprite = Make.Sprite("add angle pressed");
                c.m_Remove_Angle_Second_Sprite = Make.Sprite("remove angle pressed");
            })));
            // Every sprite is registered under the same name it is made from.
            foreach (string sprite in new[] { "arrow_sprite", "border2", "border2_X", "Fleche_gauche", "icon_sun_red", "icon_sun_orange", "icon_sun_yellow", "icon_sun_white", "icon_sun_blue" })
                UnityEngine.Resources.Register(sprite, Make.Sprite(sprite));
        }

        /// <summary>A side-menu button: icon, border and selection background under a button image.</summary>
        static void CameraButton(GameObject root)
        {
            // The root has the Image and Button, and the icon, border and selection are child
            // images in that order.
            root.Add<Image>();
            root.Add<Button>();
            Make.Image("Icon", root.transform);
            Make.Image("Border", root.transform);
            Make.Image("Selection", root.transform);
        }

        /// <summary>
        /// Runs an extra setup step on an object and returns that same object, so a creation call
        /// can be extended inside an initializer.
        /// </summary>
        static GameObject Also(this GameObject go, System.Action<GameObject> more)
        {
            more(go);
            return go;
        }
    }
}
