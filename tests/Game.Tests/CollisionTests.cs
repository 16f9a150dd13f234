using Play;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Bodies that meet: fusion of the tracked pair ends the game only through its effect; in the
    /// host's own special levels, wormholes, the black hole and two suns do what they do.
    /// </summary>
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

        /// <summary>Opens a level of the host's table, with every level open and the Gods' talks already heard.</summary>
        void OpenTableLevel(int buildIndex)
        {
            Saved_Data save = Save(59, true);
            save.m_tutorial_2_played = save.m_tutorial_5_played = 1;
            StartGame(save);
            OpenLevel(buildIndex - 1);
        }

        [Fact]
        public void A_planet_that_enters_a_wormhole_comes_out_of_the_other_one_whole()
        {
            OpenTableLevel((int)E.Scene.Wormholes);
            // Straight right, as hard as the arrow goes: into Wormhole 1.
            Host.Drag("Earth Circle", 17.5f, 0);
            Host.Click("StartButton");
            Host.Wait(3);

            Assert.InRange(Vector3.Distance(Host.Find("Earth").transform.position, Host.Find("Wormhole 2").transform.position), 0.8f, 3);
            NoErrors();
        }

        [Fact]
        public void A_sun_whose_surface_reaches_a_wormhole_shrinks_but_never_turns_inside_out()
        {
            Saved_Data save = Save(59, true);
            save.m_tutorial_2_played = save.m_tutorial_5_played = 1;
            StartGame(save);
            // Wormhole 2 just below the sun: its centre outside the teleport radius, the sun's surface inside it.
            Scenes.LevelLayouts = buildIndex =>
            {
                LevelLayout layout = Levels.For(buildIndex);
                layout.Bodies.Find(body => body.Name == "Wormhole 2").Position = new Vector3(0, -2.5f, 0);
                return layout;
            };
            Host.Click("Play Button");
            Host.Wait(2.5f);
            Host.Click("Level " + ((int)E.Scene.Wormholes - 1));
            float smallest = float.MaxValue;
            for (int i = 0; i < 150; i++)
            {
                Host.Frame();
                if (Engine.ActiveScene == (int)E.Scene.Wormholes)
                    smallest = Mathf.Min(smallest, Host.Find("Sun").transform.localScale.x);
            }

            Assert.InRange(smallest, 0, 3.78f);
            NoErrors();
        }

        [Fact]
        public void A_planet_that_reaches_the_black_hole_is_swallowed_and_the_game_is_over()
        {
            OpenTableLevel((int)E.Scene.Red_Arrow);
            // Up and right, as hard as the arrow goes: across the black hole's way.
            Host.Drag("Earth Circle", 16.4f, 3.9f);
            Host.Click("StartButton");
            GameManager level = Object.FindObjectOfType<GameManager>();
            Host.Wait(10);
            Assert.Null(GameObject.Find("Earth"));

            Host.Wait(3);
            Assert.True(level == null);
            Assert.NotNull(GameObject.Find("Earth"));
            NoErrors();
        }

        [Fact]
        public void Two_suns_fuse_and_the_ring_follows_the_survivor()
        {
            OpenTableLevel(Levels.TwoSuns[0]);
            AimAndStart(5.6f);
            Host.Wait(3);

            GameObject survivor = Host.Find("Sun 2");
            Assert.Null(GameObject.Find("Sun"));
            Assert.Equal(Sun_Color.Suns_Color.Orange, survivor.GetComponent<Sun_Color>().m_sun_color);
            Assert.Same(survivor, OrbitManager.m_orbit_arround);
            Assert.Equal(survivor.transform.position.y, Host.Find("Orbit Manager").transform.position.y, 2);
            Assert.NotNull(GameObject.Find("Earth"));
            NoErrors();
        }
    }
}
