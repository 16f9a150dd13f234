using System.Collections.Generic;
using UnityEngine;

namespace Play
{
    /// <summary>One body of a level: its kind, where it starts and how it moves.</summary>
    public sealed class BodySpec
    {
        public string Name;
        public Type.Object_Type Kind;
        public Vector3 Position;
        /// <summary>Orbit.initVelocity; for a body with an arrow, the arrow's starting vector.</summary>
        public Vector3 Velocity;
        /// <summary>The mass; a sun's mass comes from its colour.</summary>
        public float Mass = 1;
        public Sun_Color.Suns_Color SunColor = Sun_Color.Suns_Color.Yellow;
        public float Scale = 1;
        public bool Arrow;
        public bool Adjustable;
    }

    /// <summary>A level: its bodies, who orbits whom, and the ring to orbit in.</summary>
    public sealed class LevelLayout
    {
        public readonly List<BodySpec> Bodies = new List<BodySpec>();
        public string Orbiter;
        public string Orbited;
        public float RingRadius = 9;
        /// <summary>The ring's inner half height; RingRadius is its inner half width.</summary>
        public float RingHeight = 9;
        public float RingWidth = 2;
        public int RingLines = 36;
        /// <summary>Direction of the hint triangle, in degrees.</summary>
        public float HintRotation = 90;
        /// <summary>The God tutorial that introduces this level's new body, if any.</summary>
        public God_Basic_Interraction.Tutorial? Tutorial;
    }

    /// <summary>
    /// The level table: a plain layout everywhere (a sun and the player's small planet to put in
    /// orbit inside the ring), plus the body that a level introduces at the scenes that E.Scene names,
    /// and a few later levels with two suns or two antimatter bodies that fuse. Each special body
    /// passes within the planet's reach (launch speed at most about 3.2) but clear of the ring.
    /// </summary>
    public static class Levels
    {
        /// <summary>
        /// The planet's starting aim: too weak, it falls into the sun (level 1's tutorial relies on
        /// it). An arrow about 5.6 long puts it in orbit inside the ring.
        /// </summary>
        public static readonly Vector3 StartingAim = new Vector3(0, 3f, 0);

        /// <summary>Build indices of the later levels with two suns, and of those with two antimatter bodies.</summary>
        public static readonly int[] TwoSuns = { 14, 26, 38, 50 }, TwoAntimatter = { 12, 24, 36, 48 };

        public static LevelLayout Plain()
        {
            LevelLayout layout = new LevelLayout { Orbiter = "Earth", Orbited = "Sun" };
            layout.Bodies.Add(new BodySpec { Name = "Sun", Kind = Type.Object_Type.Sun, SunColor = Sun_Color.Suns_Color.Yellow, Scale = 3.78f });
            layout.Bodies.Add(new BodySpec { Name = "Earth", Kind = Type.Object_Type.Small_Planet, Position = new Vector3(10, 0, 0), Velocity = StartingAim, Arrow = true, Adjustable = true });
            return layout;
        }

        /// <summary>Antimatter coming head-on towards the planet's side; the sun turns it back before the ring.</summary>
        static BodySpec Antimatter(string name, float y) => new BodySpec { Name = name, Kind = Type.Object_Type.Antimatter, Position = new Vector3(22, y, 0), Velocity = new Vector3(-2.5f, 0, 0), Mass = 2.5f, Scale = 1.5f };

        /// <summary>A red sun beside the ring's centre.</summary>
        static BodySpec RedSun(string name, float y) => new BodySpec { Name = name, Kind = Type.Object_Type.Sun, SunColor = Sun_Color.Suns_Color.Red, Position = new Vector3(0, y, 0) };

        public static LevelLayout For(int buildIndex)
        {
            LevelLayout layout = Plain();
            if (buildIndex == (int)E.Scene.Antimatter)
            {
                layout.Bodies.Add(Antimatter("Antimatter", 0));
                layout.Tutorial = God_Basic_Interraction.Tutorial.Antimatter;
            }
            else if (buildIndex == (int)E.Scene.Neutron_Star)
            {
                // Circles the sun outside the ring.
                layout.Bodies.Add(new BodySpec { Name = "Neutron Star", Kind = Type.Object_Type.Neutron_Star, Position = new Vector3(0, -17, 0), Velocity = new Vector3(1.33f, 0, 0), Mass = 20, Scale = 0.8f });
                layout.Tutorial = God_Basic_Interraction.Tutorial.Neutron_Star;
            }
            else if (buildIndex == (int)E.Scene.Wormholes)
            {
                layout.Bodies.Add(new BodySpec { Name = "Wormhole 1", Kind = Type.Object_Type.Wormhole, Position = new Vector3(16, 0, 0), Mass = 0, Scale = 1.5f });
                layout.Bodies.Add(new BodySpec { Name = "Wormhole 2", Kind = Type.Object_Type.Wormhole, Position = new Vector3(0, -16, 0), Mass = 0, Scale = 1.5f });
                layout.Tutorial = God_Basic_Interraction.Tutorial.Wormholes;
            }
            else if (buildIndex == (int)E.Scene.Red_Arrow)
            {
                // The black hole that the God screams about at 40 stars; its fixed (red) arrow sends
                // it across the top of the ring at 3 a second, passing the sun after 16 seconds.
                layout.Bodies.Add(new BodySpec { Name = "Black Hole", Kind = Type.Object_Type.Black_Hole, Position = new Vector3(48, 12, 0), Velocity = new Vector3(-4, 0, 0), Mass = 20, Scale = 1.5f, Arrow = true });
                layout.Tutorial = God_Basic_Interraction.Tutorial.Red_Arrow;
            }
            else if (System.Array.IndexOf(TwoAntimatter, buildIndex) >= 0)
                layout.Bodies.AddRange(new[] { Antimatter("Antimatter", 1.2f), Antimatter("Antimatter 2", -1.2f) });
            else if (System.Array.IndexOf(TwoSuns, buildIndex) >= 0)
            {
                // They fuse into an orange sun at the start, and the planet orbits the survivor.
                layout.Bodies[0] = RedSun("Sun", 2);
                layout.Bodies.Add(RedSun("Sun 2", -2));
            }
            return layout;
        }
    }
}
