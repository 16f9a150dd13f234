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
        public float RingWidth = 2;
        public int RingLines = 36;
        /// <summary>Direction of the hint triangle, in degrees.</summary>
        public float HintRotation = 90;
        /// <summary>The God tutorial that introduces this level's new body, if any.</summary>
        public God_Basic_Interraction.Tutorial? Tutorial;
    }

    /// <summary>
    /// The level table: a plain layout everywhere (a sun and the player's small planet to put in
    /// orbit inside the ring), plus the body that a level introduces at the scenes that E.Scene names.
    /// </summary>
    public static class Levels
    {
        /// <summary>
        /// The planet's starting aim: too weak, it falls into the sun (level 1's tutorial relies on
        /// it). An arrow about 5.6 long puts it in orbit inside the ring.
        /// </summary>
        public static readonly Vector3 StartingAim = new Vector3(0, 3f, 0);

        public static LevelLayout Plain()
        {
            LevelLayout layout = new LevelLayout { Orbiter = "Earth", Orbited = "Sun" };
            layout.Bodies.Add(new BodySpec { Name = "Sun", Kind = Type.Object_Type.Sun, SunColor = Sun_Color.Suns_Color.Yellow, Scale = 3.78f });
            layout.Bodies.Add(new BodySpec { Name = "Earth", Kind = Type.Object_Type.Small_Planet, Position = new Vector3(10, 0, 0), Velocity = StartingAim, Arrow = true, Adjustable = true });
            return layout;
        }

        public static LevelLayout For(int buildIndex)
        {
            LevelLayout layout = Plain();
            if (buildIndex == (int)E.Scene.Antimatter)
            {
                layout.Bodies.Add(new BodySpec { Name = "Antimatter", Kind = Type.Object_Type.Antimatter, Position = new Vector3(-30, 20, 0), Mass = 5 });
                layout.Tutorial = God_Basic_Interraction.Tutorial.Antimatter;
            }
            else if (buildIndex == (int)E.Scene.Neutron_Star)
            {
                layout.Bodies.Add(new BodySpec { Name = "Neutron Star", Kind = Type.Object_Type.Neutron_Star, Position = new Vector3(-35, -25, 0), Mass = 20, Scale = 0.8f });
                layout.Tutorial = God_Basic_Interraction.Tutorial.Neutron_Star;
            }
            else if (buildIndex == (int)E.Scene.Wormholes)
            {
                layout.Bodies.Add(new BodySpec { Name = "Wormhole 1", Kind = Type.Object_Type.Wormhole, Position = new Vector3(-20, 0, 0), Mass = 0, Scale = 1.5f });
                layout.Bodies.Add(new BodySpec { Name = "Wormhole 2", Kind = Type.Object_Type.Wormhole, Position = new Vector3(20, 15, 0), Mass = 0, Scale = 1.5f });
                layout.Tutorial = God_Basic_Interraction.Tutorial.Wormholes;
            }
            else if (buildIndex == (int)E.Scene.Red_Arrow)
            {
                // The black hole that the God screams about at 40 stars, sent away by its fixed (red) arrow.
                layout.Bodies.Add(new BodySpec { Name = "Black Hole", Kind = Type.Object_Type.Black_Hole, Position = new Vector3(-30, 0, 0), Velocity = new Vector3(-1, 0, 0), Mass = 20, Scale = 1.5f, Arrow = true });
                layout.Tutorial = God_Basic_Interraction.Tutorial.Red_Arrow;
            }
            return layout;
        }
    }
}
