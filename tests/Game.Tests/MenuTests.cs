/*
 * Drives the main menu through the host as a player would, with clicks, slider moves and waits,
 * then checks the saved data, the engine's state and the texts on screen. Each test starts from
 * StartGame with a save that has no completed levels. One test restarts from the prefs file the
 * game wrote, to show that the options persist. The Rate Us theory checks the urls the host
 * records for each platform.
 */
using Play;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class MenuTests : GameTest
    {
        [Fact]
        public void The_options_are_saved_and_come_back_on_the_next_start()
        {
            StartGame(Save(0));
            Host.Click("Options Button");
            Host.Click("Sound Button");
            Host.Slide("Music Slider", 0.2f);
            Host.Slide("Sound Slider", 0);
            // Text is read through TextOf, so the slider at 0 must show the string "0".
            Assert.Equal("0", TextOf("Sound Volume Text"));
            Host.Click("Sound Back Button");
            Host.Click("Controller Button");
            Host.Click("Bigger Button");
            Host.Click("Bigger Button");
            Host.Click("Controller Back Button");
            Host.Click("Battery Button");
            Host.Click("Battery Toggle");
            // The battery toggle takes effect at once: the frame rate cap is 30 before the window
            // is even closed.
            Assert.Equal(30, Application.targetFrameRate);
            Host.Click("Battery Back Button");
            Host.Click("Hints Button");
            Host.Click("Hints Box");
            Host.Click("Hints Back Button");
            Host.Click("Language Button");
            Host.Click("French Box");
            Assert.Equal("Jouer", TextOf("Play Text"));
            Host.Click("Language Back Button");

            // Restart reads the prefs file without writing a new save, so everything from here on
            // comes from what the menu stored.
            Restart();

            Saved_Data save = Between_Scene_Values.m_saved_data;
            Assert.Equal(0.2f, save.m_music_level);
            Assert.Equal(0f, save.m_sound_level);
            // Two clicks of Bigger Button must end at 1.4; the float is compared to three
            // decimals.
            Assert.Equal(1.4f, save.m_force_controller_size, 3);
            Assert.Equal(1, save.m_battery_saver);
            Assert.Equal(1, save.m_hint_activated);
            Assert.Equal(Between_Scene_Values.s_Language_French, save.m_language);
            Assert.Equal("Jouer", TextOf("Play Text"));
            // The slider itself must show the loaded music level, not only the saved data.
            Assert.Equal(0.2f, Host.Find("Music Slider").GetComponent<Slider>().value);
            NoErrors();
        }

        [Fact]
        public void The_menu_background_moves_and_Neptune_goes_through_a_wormhole()
        {
            StartGame(Save(0));
            Transform neptune = Host.Find("Neptune").transform;
            Orbit_Menu orbit = neptune.GetComponent<Orbit_Menu>();
            Vector3 position = neptune.position, velocity = orbit.Get_Velocity();
            Host.Wait(1);
            Assert.NotEqual(position, neptune.position);
            // After one second both position and velocity must differ, so the body is being pulled
            // and is not drifting at a constant velocity.
            Assert.NotEqual(velocity, orbit.Get_Velocity());

            // Drawn into the wormhole above the sun, it comes out of the one below.
            Host.Wait(0.5f);
            Assert.True(neptune.position.y < 0);
            NoErrors();
        }

        [Fact]
        public void The_controller_size_stops_at_its_largest()
        {
            StartGame(Save(0));
            Host.Click("Options Button");
            Host.Click("Controller Button");
            // Eight clicks are more than the size can take, so the size must stop at 1.6 and the
            // button must turn off.
            for (int i = 0; i < 8; i++)
                Host.Click("Bigger Button");

            Assert.Equal(1.6f, Between_Scene_Values.m_saved_data.m_force_controller_size);
            Assert.False(Host.Find("Bigger Button").GetComponent<Button>().interactable);
            // Force Text scales with the size: 40 times 1.6 gives a font size of 64.
            Assert.Equal(Mathf.CeilToInt(40 * 1.6f), Host.Find("Force Text").GetComponent<Text>().fontSize);
            NoErrors();
        }

        [Fact]
        public void The_credits_opened_from_the_menu_go_back_to_it()
        {
            StartGame(Save(0));
            Host.Click("Credits Button");
            Host.Wait(1);
            Assert.Equal(Scenes.Credits, Engine.ActiveScene);
            Assert.Equal("Music", TextOf("Music Text"));

            Host.Click("Back Button");
            Host.Wait(1);
            Assert.Equal(Scenes.MainMenu, Engine.ActiveScene);
            Host.Click("Quit Button");
            // Quitting is checked through Application.QuitRequested after the return to the main
            // menu.
            Assert.True(Application.QuitRequested);
            NoErrors();
        }

        [Theory]
        [InlineData(RuntimePlatform.Android, new[] { "market://", "fb://" })]
        [InlineData(RuntimePlatform.LinuxPlayer, new[] { "http://facebook.com" })]
        public void Rate_us_opens_the_store_and_Facebook_its_app_or_else_its_web_page(RuntimePlatform platform, string[] opened)
        {
            StartGame(Save(0), platform);
            // Urls opened while starting are cleared, so the count covers only the two buttons.
            Application.OpenedUrls.Clear();
            Host.Click("Rate Us Button");
            Host.Click("Facebook Button");
            Host.Wait(1.1f);

            Assert.Equal(opened.Length, Application.OpenedUrls.Count);
            // Each url is checked by prefix: on Android the store scheme, then the Facebook app's;
            // on Linux only one url, Facebook's web page, may be opened in all.
            for (int i = 0; i < opened.Length; i++)
                Assert.StartsWith(opened[i], Application.OpenedUrls[i]);
            NoErrors();
        }
    }
}
