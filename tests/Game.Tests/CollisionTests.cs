using Play;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Bodies that meet: fusion of the tracked pair ends the game only through its effect.</summary>
    public class CollisionTests : GameTest
    {
        // Level 2 holds two antimatter bodies already touching: the orbited one and the one in orbit.
        static void TouchingAntimatter()
        {
            Scenes.LevelLayouts = buildIndex =>
            {
                LevelLayout layout = new LevelLayout { Orbiter = "Anti B", Orbited = "Anti A" };
                layout.Bodies.Add(new BodySpec { Name = "Anti A", Kind = Type.Object_Type.Antimatter, Mass = 5 });
                layout.Bodies.Add(new BodySpec { Name = "Anti B", Kind = Type.Object_Type.Antimatter, Position = new Vector3(0.6f, 0, 0), Mass = 5 });
                return layout;
            };
        }

        static GameManager OpenFusingLevel()
        {
            Host.Click("Play Button");
            Host.Wait(2.5f);
            Host.Click("Level 2");
            while (Engine.ActiveScene != Scenes.FirstLevel + 1)
                Host.Frame();
            Host.Wait(0.1f);
            return Object.FindObjectOfType<GameManager>();
        }

        [Fact]
        public void The_fusion_of_the_tracked_pair_reports_game_over_once_its_effect_is_over()
        {
            StartGame(Save(1));
            TouchingAntimatter();
            GameManager level = OpenFusingLevel();
            Assert.Single(Object.FindObjectsOfType<Orbit>());
            Assert.NotNull(Object.FindObjectOfType<Fusion>());

            Host.Wait(1.7f);
            Assert.True(level != null);
            Host.Wait(0.5f);

            Assert.True(level == null);
            Assert.Equal(Scenes.FirstLevel + 1, Engine.ActiveScene);
            NoErrors();
        }

        [Fact]
        public void A_reset_fusion_reports_nothing()
        {
            StartGame(Save(1));
            TouchingAntimatter();
            GameManager level = OpenFusingLevel();

            Fusion fusion = Object.FindObjectOfType<Fusion>();
            fusion.Reset_Explosion();
            Host.Wait(3);

            Assert.False(fusion.gameObject.activeSelf);
            Assert.True(level != null);
            NoErrors();
        }
    }
}
