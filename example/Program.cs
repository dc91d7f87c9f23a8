using System;
using UnityEngine;

// The start: plays the first scene (or the scene named on the command line, as Unity's editor plays
// any open scene), then reads typed commands: tap NAME, key NAME, frames N, state, quit.
public static class Program
{
    public const int StartFrames = 200;
    public const int SettleFrames = 30;

    public static int Main(string[] args)
    {
        EngineHost.echoLog = true;
        EngineHost.onSceneLoaded += name => Console.WriteLine("[scene] " + name);
        Scenes.Register();
        EngineHost.LoadScene(args.Length > 0 ? args[0] : Scenes.First);
        Run(StartFrames);
        string line;
        while (!EngineHost.quitRequested && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Command(line.Trim()));
        }
        if (EngineHost.quitRequested)
        {
            Console.WriteLine("[quit]");
        }
        return 0;
    }

    static void Run(int frames)
    {
        for (int i = 0; i < frames && !EngineHost.quitRequested; i++)
        {
            EngineHost.Step();
        }
    }

    public static string Command(string line)
    {
        var parts = line.Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
        if (parts.Length == 0)
        {
            return "";
        }
        string arg = parts.Length > 1 ? parts[1] : "";
        switch (parts[0])
        {
            case "tap":
                if (!Tap(arg))
                {
                    return "no touchable object named " + arg;
                }
                Run(SettleFrames);
                return "tapped " + arg;
            case "key":
                KeyCode key;
                if (!Enum.TryParse(arg, true, out key))
                {
                    return "no key " + arg;
                }
                EngineHost.PressKey(key);
                Run(SettleFrames);
                return "pressed " + key;
            case "frames":
                int n;
                Run(int.TryParse(arg, out n) ? n : 1);
                return "ran " + arg;
            case "state":
                return State();
            case "quit":
                Application.Quit();
                EngineHost.Step();
                return "";
            default:
                return "commands: tap NAME, key NAME, frames N, state, quit";
        }
    }

    // A press and release at the centre of the object's touch bound, through the real input path.
    public static bool Tap(string name)
    {
        var go = GameObject.Find(name);
        var rect = go == null ? null : go.GetComponent<BaseRectangle>();
        if (rect == null)
        {
            return false;
        }
        Rect bound = rect.TouchBound;
        Vector3 screen = GameManager.instance.camera.WorldToScreenPoint(new Vector3(bound.center.x, bound.center.y, 0));
        EngineHost.Tap(new Vector2(screen.x, screen.y));
        return true;
    }

    public static string State()
    {
        return "scene=" + EngineHost.loadedLevelName + " gold=" + Profile.gold + " glory=" + Profile.meritorious
            + " nitro=" + Profile.NitroCount + " shock=" + Profile.ShockCount + " mission=" + MissionData.CurrentMissionIndex;
    }
}
