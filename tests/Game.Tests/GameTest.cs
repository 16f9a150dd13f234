using System;
using System.IO;
using Play;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Starts the game in the host, as a player would, from a given save.</summary>
    public abstract class GameTest : IDisposable
    {
        readonly string m_prefs = Path.GetTempFileName();

        protected GameTest()
        {
            Host.Out = TextWriter.Null;
            Scenes.LevelLayouts = Levels.For;
            Between_Scene_Values.m_back_button_active = false;
            Between_Scene_Values.m_new_star = false;
        }

        public void Dispose()
        {
            File.Delete(m_prefs);
        }

        /// <summary>A save with the first levels completed and both first tutorials seen.</summary>
        protected static Saved_Data Save(int levels, bool bought = false)
        {
            Saved_Data save = new Saved_Data();
            for (int i = 0; i < levels; i++)
                save.Set_i_in_array_to_completed(i, 1);
            save.Set_Level(levels);
            save.m_tutorial_0_played = 1;
            save.m_tutorial_1_played = 1;
            save.m_game_bought = bought ? 1 : 0;
            save.m_language = Between_Scene_Values.s_Language_English;
            return save;
        }

        /// <summary>Starts at the main menu; with a save, from that save written to the prefs file.</summary>
        protected void StartGame(Saved_Data save = null, RuntimePlatform platform = RuntimePlatform.LinuxPlayer)
        {
            File.Delete(m_prefs);
            if (save != null)
            {
                PlayerPrefs.UseFile(m_prefs);
                Save_Load_Manager.Save_Data(save);
                PlayerPrefs.Save();
            }
            Host.Start(m_prefs, platform: platform);
        }

        /// <summary>Starts again from what the game saved, as after closing it.</summary>
        protected void Restart() => Host.Start(m_prefs);

        protected static void OpenLevel(int level)
        {
            Host.Click("Play Button");
            Host.Wait(2.5f);
            Host.Click("Level " + level);
            Host.Wait(2);
            Assert.Equal(level + 1, Engine.ActiveScene);
        }

        /// <summary>Drags the circle at the arrow's tip until the arrow is aim long, then launches.</summary>
        protected static void AimAndStart(float aim)
        {
            Host.Drag("Earth Circle", 10, aim + 0.92f);
            Host.Click("StartButton");
        }

        protected static Orbit Body(string name) => Host.Find(name).GetComponent<Orbit>();

        protected static string TextOf(string name) => Host.Visible(Host.Find(name).GetComponent<UnityEngine.UI.Text>().text);

        protected static void NoErrors() => Assert.Empty(Engine.Exceptions);
    }
}
