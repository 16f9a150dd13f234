/*
 * Saves and loads Saved_Data directly through Save_Load_Manager, without starting the game. The
 * assembly attribute turns off parallel test runs, because the test classes share static state
 * such as the engine and PlayerPrefs.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    public class SaveTests
    {
        /// <summary>
        /// Each test begins from a reset engine and passes null to PlayerPrefs.UseFile instead of
        /// giving it a GameTest prefs file.
        /// </summary>
        public SaveTests()
        {
            Engine.Reset();
            PlayerPrefs.UseFile(null);
        }

        [Fact]
        public void A_saved_game_comes_back_whole()
        {
            Saved_Data data = new Saved_Data();
            data.Level_Completed(0);
            data.Level_Completed(59);
            data.m_music_level = 0.25f;
            data.m_sound_level = 0.75f;
            data.m_force_controller_size = 1.45f;
            data.m_language = 2;
            data.m_tutorial_3_played = 1;
            data.m_game_bought = 1;
            data.m_hint_activated = 1;

            Save_Load_Manager.Save_Data(data);
            Saved_Data loaded = Save_Load_Manager.Load_Data();

            // Completing levels 0 and 59 must give Get_Level 2 and make 59 the star to animate,
            // while level 1 between them stays 0.
            Assert.Equal(2, loaded.Get_Level());
            Assert.Equal(1, loaded.Get_if_Level_Completed(0));
            Assert.Equal(0, loaded.Get_if_Level_Completed(1));
            Assert.Equal(1, loaded.Get_if_Level_Completed(59));
            Assert.Equal(59, loaded.m_star_to_animate);
            Assert.Equal(0.25f, loaded.m_music_level);
            Assert.Equal(0.75f, loaded.m_sound_level);
            Assert.Equal(1.45f, loaded.m_force_controller_size);
            Assert.Equal(2, loaded.m_language);
            Assert.Equal(1, loaded.m_tutorial_3_played);
            Assert.Equal(1, loaded.m_game_bought);
            Assert.Equal(1, loaded.m_hint_activated);
        }

        [Theory]
        [InlineData(SystemLanguage.English, 1)]
        [InlineData(SystemLanguage.French, 2)]
        [InlineData(SystemLanguage.German, 3)]
        public void An_empty_store_gives_the_defaults_and_the_system_language(SystemLanguage system, int language)
        {
            // The default language follows the system language: English gives 1, French 2 and
            // German 3.
            Application.systemLanguage = system;

            Saved_Data loaded = Save_Load_Manager.Load_Data();

            Assert.Equal(0, loaded.Get_Level());
            Assert.Equal(0, loaded.Get_if_Level_Completed(0));
            Assert.Equal(0.5f, loaded.m_music_level);
            Assert.Equal(1f, loaded.m_sound_level);
            Assert.Equal(1.3f, loaded.m_force_controller_size);
            Assert.Equal(-1, loaded.m_star_to_animate);
            Assert.Equal(0, loaded.m_game_bought);
            Assert.Equal(language, loaded.m_language);
        }
    }
}
