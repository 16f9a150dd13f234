using System;
using UnityEngine;

namespace Play
{
    /// <summary>
    /// The start: plays the game from the main menu, one command a line from standard input.
    /// Options: --prefs FILE (the save, kept between runs), --screen WxH, --platform NAME, --language NAME,
    /// --tools (the developer's aids in each level).
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            string prefs = "orbit.prefs";
            int width = 1920, height = 1080;
            RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
            SystemLanguage language = SystemLanguage.English;
            Level.Tools = Array.IndexOf(args, "--tools") >= 0;
            args = Array.FindAll(args, arg => arg != "--tools");
            for (int i = 0; i < args.Length; i += 2)
            {
                switch (i + 1 < args.Length ? args[i] : null)
                {
                    case "--prefs": prefs = args[i + 1]; break;
                    case "--screen":
                        string[] size = args[i + 1].Split('x');
                        width = int.Parse(size[0]);
                        height = int.Parse(size[1]);
                        break;
                    case "--platform": platform = Enum.Parse<RuntimePlatform>(args[i + 1]); break;
                    case "--language": language = Enum.Parse<SystemLanguage>(args[i + 1]); break;
                    default:
                        Console.Error.WriteLine("usage: Play [--prefs FILE] [--screen WxH] [--platform NAME] [--language NAME] [--tools] < commands");
                        return 2;
                }
            }
            Host.Start(prefs, width, height, platform, language);
            string line;
            while ((line = Console.ReadLine()) != null && Host.Run(line))
            {
            }
            PlayerPrefs.Save();
            return 0;
        }
    }
}
