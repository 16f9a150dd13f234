/// <summary>
/// E.Level holds the saved level counts (stars) at which a new object is named; E.Scene the build
/// index that each one loads. The level that introduces an object is the next one to play, saved
/// level index + 2 (GameManager.Adjust_number_of_Stars), so each scene is its level count + 2.
/// </summary>
public static class E
{
    public enum Level
    {
        // The star counts at which Number_of_Stars shows the screaming God (8, 16, 32, 40). No
        // name in the code ties Red_Arrow to a count: it takes 40, the one left, as God_Screaming
        // must load a scene there or level select keeps every button locked.
        Red_Arrow = 40,
        Antimatter = 8,
        Neutron_Star = 16,
        Wormholes = 32
    }

    public enum Scene
    {
        Red_Arrow = Level.Red_Arrow + 2,
        Antimatter = Level.Antimatter + 2,
        Neutron_Star = Level.Neutron_Star + 2,
        Wormholes = Level.Wormholes + 2,
        // Level 1, which holds the tutorial: the first-run intro in level select leads there, as no
        // other scene of the build does.
        Vacation_Time_Extended = 2
    }
}
