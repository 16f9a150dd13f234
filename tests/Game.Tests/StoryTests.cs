/*
 * These tests drive the game through Host, which clicks, drags and waits on objects by name, then
 * check the active scene, saved PlayerPrefs flags and bubble text against the Texts tables. Tap
 * and Talk step through a God's speech bubble, and each test starts from StartGame, often with a
 * Save argument, and ends with NoErrors. The tests cover the intro and tutorial, the level 1 hint,
 * a God introducing a new body, the purchase gate, the seventh-star God, the screaming God and the
 * ending.
 */
using Play;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>The Gods, the purchase gate and the ending.</summary>
    public class StoryTests : GameTest
    {
        /// <summary>
        /// Clicks the bubble the given number of times with Host.Wait(3) after each click; a count
        /// of zero or less clicks nothing.
        /// </summary>
        static void Tap(string bubble, int times)
        {
            for (int i = 0; i < times; i++)
            {
                Host.Click(bubble);
                Host.Wait(3);
            }
        }

        /// <summary>Taps a God's bubble, a sentence at a time, until it stops taking taps.</summary>
        static void Talk(string bubble)
        {
            // The bubble is looked up again before every tap, so the loop ends as soon as it is
            // gone or its Button stops being interactable.
            for (GameObject go; (go = GameObject.Find(bubble)) != null && go.GetComponent<Button>().interactable;)
                Tap(bubble, 1);
        }

        [Fact]
        public void The_first_run_intro_leads_to_the_tutorial_which_waits_for_each_action()
        {
            StartGame();
            Host.Click("Play Button");
            Host.Wait(3.5f);
            // While the intro plays, Level 1 is not yet selectable.
            Assert.False(Host.Find("Level 1").GetComponent<Button>().interactable);
            // Three taps advance the intro from its first sentence to Texts.Intro[3].
            Tap("Intro Bubble", 3);
            Assert.Equal(Texts.Intro[3], TextOf("Intro Text"));
            Talk("Intro Bubble");
            // Finishing the intro loads the Vacation_Time_Extended scene and sets both the
            // tutorial 0 and tutorial 1 flags to 1.
            Assert.Equal((int)E.Scene.Vacation_Time_Extended, Engine.ActiveScene);
            Assert.Equal(1, PlayerPrefs.GetInt("m_tutorial_0_played"));
            Assert.Equal(1, PlayerPrefs.GetInt("m_tutorial_1_played"));

            Tap("Tutorial Bubble", 2);
            Assert.Equal(Texts.Tutorial[1], TextOf("Tutorial Text"));
            // An extra tap leaves the text at Tutorial[1], because this step waits for StartButton
            // rather than a tap.
            Tap("Tutorial Bubble", 1);
            Assert.Equal(Texts.Tutorial[1], TextOf("Tutorial Text"));
            Host.Click("StartButton");
            Host.Wait(7);
            // After StartButton and a wait of 7, the text moves on to Tutorial[2] and StartButton
            // is still active.
            Assert.Equal(Texts.Tutorial[2], TextOf("Tutorial Text"));
            Assert.True(GameObject.Find("StartButton").activeSelf);

            Tap("Tutorial Bubble", 6);
            Assert.Equal(Texts.Tutorial[7], TextOf("Tutorial Text"));
            // At Tutorial[7] the text moves to Tutorial[8] only after Earth Circle is dragged.
            Host.Drag("Earth Circle", 10, 6);
            Host.Wait(3);
            Assert.Equal(Texts.Tutorial[8], TextOf("Tutorial Text"));
            NoErrors();
        }

        [Fact]
        public void On_the_fourth_try_of_level_1_the_hint_pop_up_asks_and_Jesus_helps()
        {
            StartGame(Save(0));
            OpenLevel(1);
            // Starting and exiting four times is the fourth try that brings up the hint pop-up,
            // which leaves StartButton disabled.
            for (int i = 0; i < 4; i++)
            {
                Host.Click("StartButton");
                Host.Click("Exit Button");
                Host.Wait(1);
            }
            Assert.False(GameObject.Find("StartButton").GetComponent<Button>().interactable);

            Host.Click("Hints Yes");
            Host.Wait(3);
            Tap("Jesus Bubble", 2);
            Assert.Equal(Texts.Jesus[2], TextOf("Jesus Text"));
            Talk("Jesus Bubble");
            Assert.Null(GameObject.Find("Hints PopUp"));
            // The pop-up is gone, so clicking its "Hints No" makes Host throw ArgumentException.
            Assert.Throws<System.ArgumentException>(() => Host.Click("Hints No"));

            // After Jesus has helped, m_hint_activated still reads 0, yet the Hint Button spawns a
            // Hint Triangle clone.
            Assert.Equal(0, Between_Scene_Values.m_saved_data.m_hint_activated);
            Assert.True(GameObject.Find("StartButton").GetComponent<Button>().interactable);
            Host.Click("Hint Button");
            Assert.NotNull(GameObject.Find("Hint Triangle(Clone)"));
            NoErrors();
        }

        [Fact]
        public void A_new_body_is_introduced_once_by_its_God()
        {
            StartGame(Save(59, true));
            OpenLevel(9);
            // The force controller is absent until the God of the new body has finished talking.
            Assert.Null(GameObject.Find("Force Controller Canvas"));
            Tap("God Bubble", 2);
            Assert.Equal("Bye!", TextOf("God Text"));
            Talk("God Bubble");
            Assert.NotNull(GameObject.Find("Force Controller Canvas"));
            Assert.Equal(1, PlayerPrefs.GetInt("m_tutorial_3_played"));

            // Leaving level 9 and opening it again brings no God Canvas, which shows the
            // introduction plays once.
            Host.Click("Back Button");
            Host.Wait(1.5f);
            Host.Click("Level 9");
            Host.Wait(2);
            Assert.Null(GameObject.Find("God Canvas"));
            NoErrors();
        }

        [Fact]
        public void The_purchase_gate_opens_only_on_a_paid_purchase()
        {
            StartGame(Save(7));
            Host.Click("Play Button");
            Host.Wait(2.5f);
            Assert.False(Host.Find("Level 8").GetComponent<Button>().interactable);

            // Without an approved purchase, the click leaves Level 8 locked and m_game_bought at
            // 0.
            Host.Click("Extend Vacation Button");
            Assert.False(Host.Find("Level 8").GetComponent<Button>().interactable);
            Assert.Equal(0, PlayerPrefs.GetInt("m_game_bought"));

            // StubStore approves only the next purchase, so this second click is the paid one.
            StubStore.ApproveNextPurchase();
            Host.Click("Extend Vacation Button");
            Assert.Equal(1, PlayerPrefs.GetInt("m_game_bought"));
            Assert.True(Host.Find("Level 8").GetComponent<Button>().interactable);
            Assert.NotNull(GameObject.Find("Thank You"));
            Assert.Null(GameObject.Find("Extend Vacation Button"));
            NoErrors();
        }

        [Fact]
        public void The_seventh_star_without_the_purchase_brings_the_God_who_cannot_believe_it()
        {
            StartGame(Save(6));
            OpenLevel(7);
            // A shot aimed with 5.6 and 25 of waiting win level 7, which gives the seventh star
            // and returns to level select.
            AimAndStart(5.6f);
            Host.Wait(25);

            Assert.Equal(Scenes.LevelSelect, Engine.ActiveScene);
            Assert.Equal("7", TextOf("Star Count Text"));
            Assert.NotNull(GameObject.Find("You Won't Believe This"));
            NoErrors();
        }

        [Fact]
        public void The_screaming_God_loads_the_level_of_the_body_he_names()
        {
            StartGame(Save(7, true));
            // Marking level 7 completed on a save that has the purchase is what makes the
            // screaming God appear on level select.
            Between_Scene_Values.m_saved_data.Level_Completed(7);
            Host.Click("Play Button");
            Host.Wait(3.5f);
            Assert.Equal("Antimatter!!!", TextOf("Screaming God Text"));
            Host.Wait(2);
            Assert.Equal(Scenes.LevelSelect, Engine.ActiveScene);
            Host.Click("Screaming God Bubble");
            Host.Wait(0.5f);
            Assert.Equal(Texts.Screaming[1], TextOf("Screaming God Text"));
            Host.Wait(1.5f);

            // The God's second line leads into the Antimatter scene, whose Antimatter object has
            // the Antimatter type.
            Assert.Equal((int)E.Scene.Antimatter, Engine.ActiveScene);
            Assert.Equal(Type.Object_Type.Antimatter, Host.Find("Antimatter").GetComponent<Type>().m_type);
            NoErrors();
        }

        [Fact]
        public void The_first_win_of_the_last_level_plays_the_end_then_the_credits()
        {
            StartGame(Save(59, true));
            Host.Click("Play Button");
            Host.Wait(2.5f);
            // Six Next clicks reach the last page, where the Next Button is gone and Level 60 lies
            // horizontally within the screen.
            for (int page = 1; page <= 6; page++)
            {
                Host.Click("Next Button");
                Host.Wait(1.1f);
            }
            Assert.Null(GameObject.Find("Next Button"));
            Assert.InRange(Host.Find("Level 60").transform.position.x, 0, Screen.width);
            Host.Click("Level 60");
            Host.Wait(2);
            Assert.Equal(Scenes.LastLevel, Engine.ActiveScene);
            AimAndStart(5.6f);
            Host.Wait(25);
            Assert.Equal(Scenes.TheEnd, Engine.ActiveScene);
            // Winning the last level loads The End and sets m_the_end_played to 1.
            Assert.Equal(1, PlayerPrefs.GetInt("m_the_end_played"));

            Talk("The End Bubble");
            Host.Wait(4);
            Talk("Other Bubble");
            Assert.Equal(Scenes.Credits, Engine.ActiveScene);
            // When the credits have run for Ending.CreditsLength, the game returns to level
            // select.
            Host.Wait(Ending.CreditsLength);

            Assert.Equal(Scenes.LevelSelect, Engine.ActiveScene);
            NoErrors();
        }
    }
}
