/*
 * Plays the first level through the host: aiming, launching, winning or losing, and the controls
 * around a run, each test starting with a save that has no completed levels. A win is checked both
 * in the active scene and in PlayerPrefs or the saved data. A loss is checked by the game staying
 * in the level with nothing completed. Some tests change static state, a level layout or the tools
 * flag, before opening the level. GameTest's constructor puts the layout back and a finally block
 * puts the flag back, which matters because the tests run one at a time in a shared process.
 */
using System.IO;
using Play;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class PlayTests : GameTest
    {
        [Fact]
        public void Play_reaches_level_select_then_a_level_and_back()
        {
            StartGame(Save(0));

            // OpenLevel(1) asserts that build index 2 is active, and the later checks expect
            // Scenes.FirstLevel to be that same scene.
            OpenLevel(1);
            Assert.NotNull(GameObject.Find("Force Controller Canvas"));
            // The orbit manager must have picked the body named Sun as the one to orbit.
            Assert.Equal("Sun", OrbitManager.m_orbit_arround.name);
            Host.Click("Back Button");
            Host.Wait(1.5f);

            Assert.Equal(Scenes.LevelSelect, Engine.ActiveScene);
            NoErrors();
        }

        [Fact]
        public void A_full_orbit_inside_the_ring_wins_the_level_and_its_star()
        {
            StartGame(Save(0));
            OpenLevel(1);

            // An arrow length of 5.6 gives a full orbit inside the ring, but the run still takes
            // 20 seconds in the level and 3 more before the level select returns.
            AimAndStart(5.6f);
            Host.Wait(20);
            Assert.Equal(Scenes.FirstLevel, Engine.ActiveScene);
            Host.Wait(3);

            Assert.Equal(Scenes.LevelSelect, Engine.ActiveScene);
            // The win is stored under level 1's key, while the saved data of the same level is
            // read with index 0 elsewhere.
            Assert.Equal(1, PlayerPrefs.GetInt("m_level_1_succeeded"));
            Host.Wait(2);
            Assert.Equal("1", TextOf("Star Count Text"));
            // Winning level 1 must also make the Level 2 button interactable.
            Assert.True(Host.Find("Level 2").GetComponent<UnityEngine.UI.Button>().interactable);
            NoErrors();
        }

        [Fact]
        public void The_orbit_that_wins_a_round_ring_never_wins_one_flattened_at_the_top()
        {
            StartGame(Save(0));
            // The layout is swapped before OpenLevel so the level opens with it.
            Scenes.LevelLayouts = buildIndex =>
            {
                LevelLayout layout = Levels.For(buildIndex);
                // A ring height of 5 flattens the ring at the top, so the same 5.6 aim that wins
                // the unchanged level must now fail.
                layout.RingHeight = 5;
                return layout;
            };
            OpenLevel(1);

            AimAndStart(5.6f);
            Host.Wait(25);

            Assert.Equal(Scenes.FirstLevel, Engine.ActiveScene);
            Assert.Equal(0, Between_Scene_Values.m_saved_data.Get_if_Level_Completed(0));
            NoErrors();
        }

        [Fact]
        public void Turning_the_device_in_a_level_turns_the_screen_to_its_landscape_side_only()
        {
            StartGame(Save(0));
            OpenLevel(1);

            // Commands are text as typed into the host; turning to portrait is ignored, so the
            // screen stays landscape right.
            Host.Run("turn LandscapeRight");
            Host.Wait(1);
            Assert.Equal(ScreenOrientation.LandscapeRight, Screen.orientation);
            Host.Run("turn Portrait");
            Host.Wait(1);
            Assert.Equal(ScreenOrientation.LandscapeRight, Screen.orientation);
        }

        [Fact]
        public void An_aim_that_leaves_the_ring_never_wins()
        {
            StartGame(Save(0));
            OpenLevel(1);

            // An aim of 6, only 0.4 longer than the winning one, must still be in the level with
            // nothing completed after 30 seconds.
            AimAndStart(6f);
            Host.Wait(30);

            Assert.Equal(Scenes.FirstLevel, Engine.ActiveScene);
            Assert.Equal(0, Between_Scene_Values.m_saved_data.Get_if_Level_Completed(0));
            NoErrors();
        }

        [Fact]
        public void The_force_and_angle_buttons_change_the_launch_velocity_while_held()
        {
            StartGame(Save(0));
            OpenLevel(1);
            Vector3 before = Body("Earth").Get_Velocity();

            // Holding for half a second must add more than 0.3 to the speed with x staying 0; the
            // angle button must then turn the velocity past x 0.5 without changing its length.
            Host.Hold("Add Force Button");
            Host.Wait(0.5f);
            Host.Release("Add Force Button");
            Vector3 stronger = Body("Earth").Get_Velocity();
            Host.Hold("Add Angle Button");
            Host.Wait(0.5f);
            Host.Release("Add Angle Button");
            Vector3 turned = Body("Earth").Get_Velocity();

            Assert.True(stronger.magnitude > before.magnitude + 0.3f);
            Assert.Equal(0, stronger.x, 3);
            Assert.True(turned.x > 0.5f);
            Assert.Equal(stronger.magnitude, turned.magnitude, 3);
            NoErrors();
        }

        [Fact]
        public void A_one_finger_swipe_after_two_fingers_lifted_together_moves_the_manual_camera()
        {
            StartGame(Save(0));
            OpenLevel(1);
            Host.Click("Manual Button(Clone)");
            Vector3 before = Camera.main.transform.position;

            // Two positions put two fingers down, and an empty Touch lifts them together.
            Host.Touch(new Vector2(700, 500), new Vector2(1000, 500));
            Host.Touch();
            // One finger then swipes left from x 900 to 600 in steps of 50, seven positions, and
            // lifts; the camera must end more than 1 unit to the right.
            for (int x = 900; x >= 600; x -= 50)
                Host.Touch(new Vector2(x, 500));
            Host.Touch();

            Assert.True(Camera.main.transform.position.x > before.x + 1);
            NoErrors();
        }

        [Fact]
        public void Resizing_the_force_controller_while_its_window_slides_in_keeps_it_in_place()
        {
            StartGame(Save(0));
            Host.Click("Options Button");
            Host.Wait(1.5f);
            Host.Click("Controller Button");
            // Bigger Button is clicked while the controller window is still sliding in, and 3
            // seconds later the window is at rest.
            Host.Wait(0.3f);

            Host.Click("Bigger Button");
            Host.Click("Bigger Button");
            Host.Wait(3);

            // At rest, the preview is centred on the screen, as when it is not resized.
            Assert.Equal(Screen.width / 2f, Host.Find("Small Force Controller").transform.position.x, 1);
        }

        [Fact]
        public void The_speed_slider_sets_the_time_scale_of_the_run()
        {
            StartGame(Save(0));
            OpenLevel(1);

            // The slider is set to 2 before the start, and the run's time scale must then be 2.
            Host.Slide("Speed Slider", 2);
            Host.Click("StartButton");

            Assert.Equal(2f, Time.timeScale);
            NoErrors();
        }

        [Fact]
        public void A_planet_that_falls_into_the_sun_explodes_and_the_level_restarts()
        {
            StartGame(Save(0));
            OpenLevel(1);

            // Starting without aiming drops the planet into the sun: within 5 seconds the first
            // child of Earth System is inactive, and 2 seconds later the level has restarted with
            // Earth at (10, 0, 0) and one try counted.
            Host.Click("StartButton");
            Host.Wait(5);
            Assert.False(Host.Find("Earth System").transform.GetChild(0).gameObject.activeSelf);
            Host.Wait(2);

            Assert.Equal(Scenes.FirstLevel, Engine.ActiveScene);
            Assert.True(GameObject.Find("StartButton").activeSelf);
            Assert.Equal(new Vector3(10, 0, 0), Body("Earth").transform.position);
            Assert.Equal(1, Between_Scene_Values.m_number_of_try);
            NoErrors();
        }

        [Fact]
        public void A_mistyped_command_is_reported_and_the_next_one_still_runs()
        {
            StartGame(Save(0));
            StringWriter output = new StringWriter();
            // GameTest's constructor sent Host.Out to TextWriter.Null, so a StringWriter is needed
            // here to catch the messages.
            Host.Out = output;

            // Run returns true even for a bad command, and the click after it must still reach the
            // level select.
            Assert.True(Host.Run("wait abc"));
            Assert.True(Host.Run("wait"));
            Assert.True(Host.Run("click Play Button"));
            Host.Wait(2.5f);

            Assert.Contains("'abc' is not a number", output.ToString());
            Assert.Contains("'wait' needs a value", output.ToString());
            Assert.Equal(Scenes.LevelSelect, Engine.ActiveScene);
        }

        [Fact]
        public void With_the_tools_dragging_the_sun_brings_it_where_the_mouse_lets_go()
        {
            // Level.Tools is static, so it is reset in finally even when an assertion fails, and
            // later tests run without the tools.
            Level.Tools = true;
            try
            {
                StartGame(Save(0));
                OpenLevel(1);

                Host.Drag("Sun", -2, -1);

                Assert.True(Vector3.Distance(new Vector3(-2, -1, 0), Host.Find("Sun").transform.position) < 0.01f);
            }
            finally
            {
                Level.Tools = false;
            }
        }
    }
}
