using System;
using UnityEngine;

// The start: plays the first scene (or the scene named on the command line, as Unity's editor plays
// any open scene), then reads typed commands: tap NAME, key NAME [N], hold X Y N, drag X1 Y1 X2 Y2 N,
// frames N, state, quit.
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
                // key NAME N: held down for N frames.
                var keyArgs = arg.Split(' ');
                KeyCode key;
                if (!Enum.TryParse(keyArgs[0], true, out key))
                {
                    return "no key " + arg;
                }
                int held;
                if (keyArgs.Length > 1 && int.TryParse(keyArgs[1], out held))
                {
                    EngineHost.HoldKey(key, true);
                    Run(held);
                    EngineHost.HoldKey(key, false);
                    return "held " + key;
                }
                EngineHost.PressKey(key);
                Run(SettleFrames);
                return "pressed " + key;
            case "hold":
                // hold X Y N: a finger on screen pixel X,Y (origin bottom-left) for N frames.
                var p = arg.Split(' ');
                float x, y;
                int frames;
                if (p.Length < 3 || !float.TryParse(p[0], out x) || !float.TryParse(p[1], out y) || !int.TryParse(p[2], out frames))
                {
                    return "hold X Y N";
                }
                EngineHost.PointerDown(new Vector2(x, y));
                Run(frames);
                EngineHost.PointerUp(new Vector2(x, y));
                Run(1);
                return "held " + x + "," + y;
            case "drag":
                // drag X1 Y1 X2 Y2 N: a finger pressed at X1,Y1, moved to X2,Y2 over N frames, then lifted.
                var d = arg.Split(' ');
                float x1, y1, x2, y2;
                int steps;
                if (d.Length < 5 || !float.TryParse(d[0], out x1) || !float.TryParse(d[1], out y1) || !float.TryParse(d[2], out x2)
                    || !float.TryParse(d[3], out y2) || !int.TryParse(d[4], out steps) || steps < 1)
                {
                    return "drag X1 Y1 X2 Y2 N";
                }
                EngineHost.PointerDown(new Vector2(x1, y1));
                Run(1);
                for (int i = 1; i <= steps; i++)
                {
                    EngineHost.PointerMove(new Vector2(x1 + (x2 - x1) * i / steps, y1 + (y2 - y1) * i / steps));
                    Run(1);
                }
                EngineHost.PointerUp(new Vector2(x2, y2));
                Run(SettleFrames);
                return "dragged " + x1 + "," + y1 + " to " + x2 + "," + y2;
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
                return "commands: tap NAME, key NAME [N], hold X Y N, drag X1 Y1 X2 Y2 N, frames N, state, quit";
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
        EngineHost.Tap(ScreenPoint(rect.TouchBound.center));
        return true;
    }

    // The screen pixel of a point of the 2D UI, where the pointer would be.
    public static Vector2 ScreenPoint(Vector2 world)
    {
        Vector3 screen = GameManager.instance.camera.WorldToScreenPoint(new Vector3(world.x, world.y, 0));
        return new Vector2(screen.x, screen.y);
    }

    public static string State()
    {
        return "scene=" + EngineHost.loadedLevelName + " gold=" + Profile.gold + " glory=" + Profile.meritorious
            + " nitro=" + Profile.NitroCount + " shock=" + Profile.ShockCount + " mission=" + MissionData.CurrentMissionIndex;
    }
}
