/*
 * Builds in code the objects that a Unity scene and the Inspector would otherwise supply: named
 * GameObjects under parents, components added only when they are missing, animation clips whose
 * events fire at their end, and the 2D framework's camera, manager and atlas. Ui2D resets the grid
 * counter that Wire uses to place auto-created children. It also fills the atlas with one region
 * for each key reflected from the R tables and for each glyph. Wire then gives each unset
 * Inspector field of a component a fresh child object.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

// What Unity's scene files and the Inspector would supply: objects, wired fields, sizes, clips.
public static class Builder
{
    public const float ButtonSize = 64;

    public static GameObject Node(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
    {
        var go = new GameObject(name);
        if (parent != null)
        {
            // The parent is set before localPosition, so the given x, y, z are an offset from the
            // parent; with no parent they are a world position.
            go.transform.parent = parent;
        }
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    public static T Add<T>(GameObject go) where T : Component
    {
        var c = go.GetComponent<T>();
        // Returns the component already on the object instead of adding a second one, so calling
        // Add<Sprite> and then Sprite on the same object keeps a single Sprite.
        return c != null ? c : go.AddComponent<T>();
    }

    // A touchable sprite of the placeholder size, with an Animation for the clips the code plays.
    public static Sprite Sprite(string name, Transform parent, float x = 0, float y = 0, float z = 0)
    {
        var go = Node(name, parent, x, y, z);
        var s = Add<Sprite>(go);
        Add<Animation>(go);
        s.SetSize(new Vector2(ButtonSize, ButtonSize));
        s.isTouchAble = true;
        return s;
    }

    public static TextSprite Text(string name, Transform parent, string prefix, float x = 0, float y = 0)
    {
        var go = Node(name, parent, x, y);
        var t = Add<TextSprite>(go);
        t.prefix = prefix;
        return t;
    }

    // A clip of the given length whose events send each message at the clip's end.
    public static AnimationClip Clip(Component owner, string name, float length, params string[] messagesAtEnd)
    {
        var anim = Add<Animation>(owner.gameObject);
        // Clips are only played when code asks for them, since playAutomatically is turned off.
        anim.playAutomatically = false;
        var clip = new AnimationClip();
        clip.name = name;
        clip.length = length;
        foreach (var m in messagesAtEnd)
        {
            var e = new AnimationEvent();
            // Each event's time equals the clip length, so the named messages reach the owner only
            // once the clip has played through; with no names the clip just ends.
            e.time = length;
            e.functionName = m;
            clip.AddEvent(e);
        }
        anim.AddClip(clip, name);
        return clip;
    }

    public static void Clips(Component owner, float length, params string[] names)
    {
        foreach (var n in names)
        {
            Clip(owner, n, length);
        }
    }

    // The 2D framework's scene objects: the UI camera, GameManager and a ResourcesManager whose atlas
    // holds a blank placeholder region for every sprite key of the R tables and every glyph.
    public static Camera Ui2D(params string[] extraImages)
    {
        // Resets the wiring grid, so the auto-created children of each new scene start again at
        // the top-left place.
        _slot = 0;
        var cam = Node("Lantevan2DCamera", null, 0, 0, -100);
        cam.tag = "MainCamera";
        var camera = Add<Camera>(cam);
        Add<CameraSetting>(cam);
        var manager = Node("Lantevan2D");
        var resources = Add<ResourcesManager>(manager);
        Add<GameManager>(manager)._camera = camera;
        var atlas = new Texture2D(1024, 1024);
        atlas.name = "atlas";
        var material = new Material(Shader.Find("Lantevan2D/UnlitTransparent"));
        material.mainTexture = atlas;
        resources.materials.Add(material);
        foreach (var name in ImageNames(extraImages))
        {
            // Every region points at the same 64 x 64 corner of the 1024 atlas and only the name
            // differs, so any key resolves to a blank image.
            resources.imageRegionList.Add(new ImageRegion(name, 1024, 1024, "atlas", new Rect(0, 0, ButtonSize, ButtonSize)));
        }
        return camera;
    }

    static IEnumerable<string> ImageNames(string[] extra)
    {
        var names = new HashSet<string>(extra);
        foreach (var type in typeof(GameManager).Assembly.GetTypes())
        {
            // Types are matched by simple name only, so the R classes of every namespace in
            // GameManager's assembly are collected.
            if (type.Name != "R")
            {
                continue;
            }
            foreach (var f in type.GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                names.Add((string)f.GetValue(null));
            }
        }
        foreach (var prefix in new[] { "num_golden", "num_blue", "num_0", "num_1", "num_white", "num_red" })
        {
            // Each of the six prefixes gets 24 glyph keys, for example num_golden_0 through
            // num_golden_@, 144 in all; the HashSet drops any that repeat an R value or an extra
            // name.
            foreach (var c in "0123456789+-/:%.,xcbdps@")
            {
                names.Add(prefix + "_" + c);
            }
        }
        return names;
    }

    /// <summary>
    /// Shared by every Wire call until the next Ui2D, so the places keep advancing across the
    /// components wired in one scene.
    /// </summary>
    static int _slot;

    // Fills every null Inspector reference of c (GameObject, Transform or a concrete Component) with a
    // new child named after the field, laid out in a grid so that each can be tapped apart.
    public static T Wire<T>(T c, params string[] skip) where T : Component
    {
        foreach (var f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
        {
            bool inspector = f.IsPublic || f.GetCustomAttribute<SerializeField>() != null;
            // Skips fields the Inspector would not show, readonly fields, names listed in skip,
            // and fields that already hold a live Unity object, so anything wired by hand before
            // Wire keeps its value.
            if (!inspector || f.IsInitOnly || Array.IndexOf(skip, f.Name) >= 0 || f.GetValue(c) as UnityEngine.Object != null)
            {
                continue;
            }
            var t = f.FieldType;
            // Only GameObject and non-abstract Component types can be created; arrays, strings,
            // numbers and other field types are left untouched.
            if (t != typeof(GameObject) && !(typeof(Component).IsAssignableFrom(t) && !t.IsAbstract))
            {
                continue;
            }
            // Ten columns 80 apart and six rows 80 apart. Slot 13 gives x = -360 + 3 × 80 = -120
            // and y = 200 - 1 × 80 = 120. Slot 60 wraps back to slot 0's place at -360, 200.
            float x = -360 + (_slot % 10) * 80, y = 200 - (_slot / 10 % 6) * 80;
            _slot++;
            if (typeof(BaseRectangle).IsAssignableFrom(t))
            {
                // Sprite fields go through Sprite, which also adds an Animation and sets the size.
                // Other BaseRectangle types are added plainly, and only RGBARectangle ones get the
                // size. All of them are made touchable.
                var s = t == typeof(Sprite) ? Sprite(f.Name, c.transform, x, y) : (BaseRectangle)Add(Node(f.Name, c.transform, x, y), t);
                if (s is RGBARectangle r)
                {
                    r.SetSize(new Vector2(ButtonSize, ButtonSize));
                }
                s.isTouchAble = true;
                f.SetValue(c, s);
                continue;
            }
            var go = Node(f.Name, c.transform, x, y);
            if (t == typeof(GameObject))
            {
                f.SetValue(c, go);
            }
            else if (t == typeof(Transform))
            {
                f.SetValue(c, go.transform);
            }
            else
            {
                f.SetValue(c, Add(go, t));
            }
        }
        return c;
    }

    static Component Add(GameObject go, Type t)
    {
        // The non-generic twin of Add<T>, for field types known only at runtime.
        var c = go.GetComponent(t);
        return c != null ? c : go.AddComponent(t);
    }

    public static T Find<T>(string path) where T : Component
    {
        var go = GameObject.Find(path);
        // Returns null both when no object has that path and when the object lacks the component.
        return go == null ? null : go.GetComponent<T>();
    }
}
