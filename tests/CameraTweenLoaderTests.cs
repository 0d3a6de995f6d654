using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The camera and its input, the layout helpers, the loaders. Tweens and effects: EffectsTests.</summary>
public class CameraTweenLoaderTests
{
    /// <summary>Calls a static member, public or internal.</summary>
    public static object call(Type type, string name, params object[] args)
    {
        return type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static)
            .First(m => m.Name == name && m.GetParameters().Length == args.Length
                && m.GetParameters().All(p => p.ParameterType.IsInstanceOfType(args[p.Position]))).Invoke(null, args);
    }

    /// <summary>A fresh world, the host's prefabs, and a scene made by build.</summary>
    public static void scene(Action build)
    {
        World.fresh();
        Scenes.register();
        Engine.AddScene("test", build);
        Engine.LoadNow("test");
    }

    public static void near(Vector3 expected, Vector3 actual)
    {
        Assert.True(Vector3.Distance(expected, actual) < 1e-4f, "expected " + expected + ", got " + actual);
    }

    /// <summary>Fingers at these points for a frame (the mouse follows the first); none lifts them.</summary>
    static void fingers(params Vector2[] at)
    {
        Engine.touches.Clear();
        foreach (Vector2 p in at) Engine.touches.Add(new Touch { fingerId = Engine.touches.Count, position = p, phase = TouchPhase.Moved });
        if (at.Length > 0) Engine.mousePosition = at[0];
        Engine.SetMouseButton(0, at.Length > 0);
        Engine.Frame();
    }

    static void key(KeyCode k, int times = 1)
    {
        for (int i = 0; i < times; i++)
        {
            Engine.SetKey(k, true);
            Engine.Frame();
            Engine.SetKey(k, false);
            Engine.Frame();
        }
    }

    [Fact]
    public void touchCameraPansAndPinchesAndSimIgnoresTheClickEndingADrag()
    {
        World.fresh();
        Scenes.register();
        Sim.StageIndex = 1;
        Engine.LoadNow("game");
        Engine.Run(0.1f);
        Camera cam = Camera.main;
        Vector2 tile = cam.WorldToScreenPoint(GameObject.Find("map/di7").transform.position);
        float px = 2 * 4.3f / 768;
        // One finger: 8 px does nothing, 14 px from where it landed pans, keeping the tile under it.
        fingers(tile);
        fingers(tile + new Vector2(8, 0));
        Assert.Equal(0f, cam.transform.position.x);
        fingers(tile + new Vector2(14, 0));
        Assert.Equal(-14 * px, cam.transform.position.x, 4);
        // Lifting it on the tile ends a drag, not a click; 0.1 s later a click chooses the tile.
        fingers();
        Assert.Null(GameObject.Find("BuildingMenu"));
        Engine.Run(0.2f);
        fingers(tile + new Vector2(14, 0));
        fingers();
        Assert.NotNull(GameObject.Find("BuildingMenu"));

        // Two fingers about the centre: twice as far apart halves the size, kept within 1.5 ... 4.3.
        Vector2 c = new Vector2(512, 384), d = new Vector2(100, 0);
        fingers(c - d, c + d);
        fingers(c - 2 * d, c + 2 * d);
        Assert.Equal(2.15f, cam.orthographicSize, 4);
        fingers(c - 8 * d, c + 8 * d);
        Assert.Equal(1.5f, cam.orthographicSize);
        fingers(c - d / 10, c + d / 10);
        Assert.Equal(4.3f, cam.orthographicSize);
        fingers(c - d, c + d);
        fingers();
        // Sim.CameraRecover tweens it back to z -50 and size 4.3.
        Sim.CameraRecover();
        Engine.Run(1.2f);
        near(new Vector3(0, 0, -50), cam.transform.position);
        Assert.Equal(4.3f, cam.orthographicSize);

        // disabel stops it; after enabel it starts from the next touch, not a stale one.
        call(typeof(TouchCamera), "disabel");
        fingers(tile);
        fingers(tile + new Vector2(50, 0));
        call(typeof(TouchCamera), "enabel");
        fingers(tile + new Vector2(100, 0));
        Assert.Equal(0f, cam.transform.position.x);
        fingers(tile + new Vector2(120, 0));
        Assert.Equal(-20 * px, cam.transform.position.x, 4);
        Assert.Null(Engine.lastException);
    }

    [Fact]
    public void cameraZoomSendsSizesThatCameraControlTakesAndKeysAndTouchMoveIt()
    {
        CameraControl control = null;
        scene(() =>
        {
            GameObject cam = new GameObject("Main Camera");
            cam.AddComponent<Camera>().orthographic = true;
            control = cam.AddComponent<CameraControl>();
            control.cam = cam.camera;
            new GameObject("zoom").AddComponent<CameraZoom>().maincam = cam.camera;
        });
        Camera c = control.cam;
        // Ten steps of 0.9 down from 5 at most; RightControl steps back up by 1.1, never past the top.
        key(KeyCode.RightControl);
        Assert.Equal(5f, c.orthographicSize);
        key(KeyCode.RightShift);
        Assert.Equal(4.5f, c.orthographicSize, 4);
        key(KeyCode.RightControl, 2);
        Assert.Equal(4.95f, c.orthographicSize, 4);
        key(KeyCode.RightShift, 12);
        Assert.Equal(4.95f * Mathf.Pow(0.9f, 10), c.orthographicSize, 4);
        // Zoom level: boundary row 2 until a size of 15, 20, 30 or 40 picks another; others keep it.
        Assert.Equal(-41f, control.getFloat(0));
        c.SendMessage("changeSize", 30f);
        c.SendMessage("changeSize", 2f);
        Assert.Equal(-47.7f, control.getFloat(0));

        // One arrow a frame moves it by the speed; a finger moves it against its motion; not when stopped.
        Engine.SetKey(KeyCode.UpArrow, true);
        Engine.SetKey(KeyCode.LeftArrow, true);
        Engine.Frame();
        near(new Vector3(0, 2, 0), c.transform.position);
        Engine.SetKey(KeyCode.UpArrow, false);
        Engine.SetKey(KeyCode.LeftArrow, false);
        Engine.touches.Add(new Touch { deltaPosition = new Vector2(3, 1), phase = TouchPhase.Moved });
        Engine.Frame();
        near(new Vector3(-6, 2, -2), c.transform.position);
        Engine.touches.Clear();
        control.setSpeed(100);      // held past the level's bound, it stops at it
        Engine.SetKey(KeyCode.RightArrow, true);
        Engine.Frame();
        Engine.SetKey(KeyCode.RightArrow, false);
        near(new Vector3(47.7f, 2, -2), c.transform.position);
        c.SendMessage("StopMove");
        Engine.SetKey(KeyCode.LeftArrow, true);
        Engine.Frame();
        near(new Vector3(47.7f, 2, -2), c.transform.position);
        Assert.Null(Engine.lastException);
    }

    [Fact]
    public void positioningFullScreenAndViewportFollowTheScreenAndCamera()
    {
        Positioning right = null, left = null;
        FullScreen plane = null;
        Camera port = null;
        scene(() =>
        {
            Screen.width = 1000;
            Screen.height = 500;
            Camera ui = new GameObject("Camera").AddComponent<Camera>();
            ui.orthographic = true;
            ui.orthographicSize = 1;
            new GameObject("Main Camera").AddComponent<Camera>().orthographic = true;
            right = new GameObject("right").AddComponent<Positioning>();
            right.xRight = right.yTop = 100;
            left = new GameObject("left").AddComponent<Positioning>();
            left.xLeft = 250;
            left.xRight = 10;
            left.yBottom = 125;
            plane = new GameObject("plane").AddComponent<FullScreen>();
            port = new GameObject("viewport").AddComponent<Camera>();
            UIViewport v = port.gameObject.AddComponent<UIViewport>();
            v.fullSize = 3;
            (v.topLeft = new GameObject("tl").transform).position = new Vector3(-5, 2.5f, 0);
            (v.bottomRight = new GameObject("br").transform).position = new Vector3(5, -2.5f, 0);
        });
        Engine.Frame();
        // The UI camera sees 4 x 2 units: pixels from the edges become world points (left wins over right).
        near(new Vector3(1.6f, 0.6f, 0), right.transform.position);
        near(new Vector3(-1, -0.5f, 0), left.transform.position);
        // The main camera (size 5) sees 20 x 10 units; the anchors span the middle half of it.
        near(new Vector3(20, 10, 1), plane.transform.localScale);
        Assert.Equal(new Rect(0.25f, 0.25f, 0.5f, 0.5f), port.rect);
        Assert.Equal(1.5f, port.orthographicSize);
        Assert.Null(Engine.lastException);
    }

    public class Announced
    {
        public List<object> seen = new List<object>();
        public void init(object o) { seen.Add(o); }
    }

    [Fact]
    public void loadersResolveKeysAndPathsToTheRegisteredAssets()
    {
        World.fresh();
        GameObject warn = new GameObject("gantanhao");
        warn.transform.position = new Vector3(3, 3, 3);
        Engine.AddResource("Prefabe/Effects/gantanhao", warn);
        Transform parent = new GameObject("parent").transform;
        parent.position = new Vector3(1, 2, 0);
        Announced heard = new Announced();
        PrebabeLoader.ed.addEventListener("InitPrefabe", "init", heard);
        Dictionary<object, string> table = new Dictionary<object, string>(PrebabeLoader.addresses);
        try
        {
            // By key or path, alone or at a parent's origin; each new object is announced.
            GameObject[] made = { PrebabeLoader.Instantiate(PrebabeLoader.Warring),
                PrebabeLoader.Instantiate(PrebabeLoader.Warring, parent),
                PrebabeLoader.InstantiateByString("Prefabe/Effects/gantanhao", parent) };
            Assert.Equal(made, heard.seen);
            near(new Vector3(3, 3, 3), made[0].transform.position);
            near(parent.position, made[1].transform.position);
            Assert.Same(parent, made[2].transform.parent);
            Assert.Throws<KeyNotFoundException>(() => PrebabeLoader.load("nothing"));
            // changeGUIdir sends only the GUI prefabs to the numbered folder.
            GameObject map2 = new GameObject("Map");
            Engine.AddResource("Prefabe/GUI2/Map", map2);
            call(typeof(PrebabeLoader), "changeGUIdir", 2);
            Assert.Same(map2, PrebabeLoader.load(PrebabeLoader.MapView));
            Assert.Same(warn, PrebabeLoader.load(PrebabeLoader.Warring));
        }
        finally
        {
            PrebabeLoader.ed.removeEventListener("InitPrefabe", heard);
            foreach (KeyValuePair<object, string> p in table) PrebabeLoader.addresses[p.Key] = p.Value;
        }

        // Images: a key's path (Area5 shares Area1's picture), else the string itself as the path.
        Texture2D area = new Texture2D(1, 1), digit = new Texture2D(1, 1);
        Engine.AddResource("ArtAssets/Pics/Area/1", area);
        Engine.AddResource("ArtAssets/Pics/GUI/3", digit);
        Assert.Same(area, ImageLoader.load(ImageLoader.Area5));
        Assert.Same(digit, ImageLoader.load("ArtAssets/Pics/GUI/3"));
        // Sounds: by key, by name under Sounds; play puts the clip on the main camera's source.
        AudioClip cut = new AudioClip();
        Engine.AddResource("Sounds/cut1", cut);
        Assert.Same(cut, SoundLoader.loadByName("cut1"));
        Assert.Throws<KeyNotFoundException>(() => SoundLoader.load(SoundLoader.pu4));
        AudioSource source = new GameObject("Main Camera").AddComponent<AudioSource>();
        source.gameObject.AddComponent<Camera>();
        call(typeof(SoundLoader), "play", SoundLoader.Hurt);
        Assert.Same(cut, source.clip);
        Assert.True(source.isPlaying);
    }
}
