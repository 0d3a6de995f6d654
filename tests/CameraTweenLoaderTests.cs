using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs 14 and 19: the touch camera in the host's game scene, the key zoom and camera control, the
/// layout helpers, and the prefab, image and sound loaders. Tweens and effects (job 18): EffectsTests.
/// </summary>
public class CameraTweenLoaderTests
{
    /// <summary>Calls a static member the game keeps internal (the tests are another assembly).</summary>
    public static object call(Type type, string name, params object[] args)
    {
        MethodInfo m = type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static)
            .First(x => x.Name == name && x.GetParameters().Length == args.Length
                && x.GetParameters().All(p => p.ParameterType.IsInstanceOfType(args[p.Position])));
        return m.Invoke(null, args);
    }

    /// <summary>A fresh world with the host's prefabs and a scene built by build (Awake after it).</summary>
    public static void scene(Action build)
    {
        World.fresh();
        Scenes.register();
        Engine.AddScene("test", build);
        Engine.LoadNow("test");
    }

    /// <summary>Fingers at these screen points for one frame (the mouse follows the first); none lifts them.</summary>
    static void fingers(params Vector2[] at)
    {
        Engine.touches.Clear();
        foreach (Vector2 p in at) Engine.touches.Add(new Touch { fingerId = Engine.touches.Count, position = p, phase = TouchPhase.Moved });
        if (at.Length > 0) Engine.mousePosition = at[0];
        Engine.SetMouseButton(0, at.Length > 0);
        Engine.Frame();
    }

    static void key(KeyCode k)
    {
        Engine.SetKey(k, true);
        Engine.Frame();
        Engine.SetKey(k, false);
        Engine.Frame();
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
        // Lifting it on the tile is the end of a drag, not a click; 0.1 s later a click chooses it.
        fingers();
        Assert.Null(GameObject.Find("BuildingMenu"));
        Engine.Run(0.2f);
        fingers(tile + new Vector2(14, 0));
        fingers();
        Assert.NotNull(GameObject.Find("BuildingMenu"));

        // Two fingers about the centre: twice as far apart halves the size, within 1.5 ... 4.3.
        Vector2 c = new Vector2(512, 384), d = new Vector2(100, 0);
        fingers(c - d, c + d);
        fingers(c - 2 * d, c + 2 * d);
        Assert.Equal(2.15f, cam.orthographicSize, 4);
        fingers(c - 8 * d, c + 8 * d);
        Assert.Equal(1.5f, cam.orthographicSize);
        fingers(c - d / 10, c + d / 10);
        Assert.Equal(4.3f, cam.orthographicSize);
        fingers(c - d, c + d);
        fingers(c - 2 * d, c + 2 * d);
        fingers();

        // Sim.CameraRecover tweens it back to z -50 and size 4.3 in a second.
        Sim.CameraRecover();
        Engine.Run(1.2f);
        Assert.Equal(new Vector3(0, 0, -50), cam.transform.position);
        Assert.Equal(4.3f, cam.orthographicSize);

        // disabel stops it; enabel starts it again from the next touch.
        call(typeof(TouchCamera), "disabel");
        fingers(tile);
        fingers(tile + new Vector2(50, 0));
        Assert.Equal(0f, cam.transform.position.x);
        call(typeof(TouchCamera), "enabel");
        fingers(tile + new Vector2(100, 0));
        Assert.Equal(0f, cam.transform.position.x);
        fingers(tile + new Vector2(120, 0));
        Assert.Equal(-20 * px, cam.transform.position.x, 4);
    }

    [Fact]
    public void cameraZoomSendsSizesThatCameraControlTakesAndArrowsAndTouchMoveIt()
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
        // RightControl does nothing before RightShift; RightShift zooms by 0.9, RightControl by 1.1.
        key(KeyCode.RightControl);
        Assert.Equal(5f, c.orthographicSize);
        key(KeyCode.RightShift);
        Assert.Equal(4.5f, c.orthographicSize, 4);
        Assert.Equal(4.5f, control.currentSpeed, 4);
        key(KeyCode.RightControl);
        Assert.Equal(4.95f, c.orthographicSize, 4);
        // Ten steps down at most.
        for (int i = 0; i < 12; i++) key(KeyCode.RightShift);
        Assert.Equal(4.95f / 1.1f * Mathf.Pow(0.9f, 10), c.orthographicSize, 4);

        // Zoom levels: the second boundary row until a size of 15, 20, 30 or 40 picks one.
        Assert.Equal(-41f, control.getFloat(0));
        control.gameObject.SendMessage("changeSize", 30f);
        Assert.Equal(-47.7f, control.getFloat(0));
        control.gameObject.SendMessage("changeSize", 2f);
        Assert.Equal(57f, control.getFloat(3));

        // Arrows move by the speed each frame, one arrow at a time; a finger moves it against itself.
        Engine.SetKey(KeyCode.UpArrow, true);
        Engine.SetKey(KeyCode.LeftArrow, true);
        Engine.Frame();
        Assert.Equal(new Vector3(0, 2, 0), c.transform.position);
        Engine.SetKey(KeyCode.UpArrow, false);
        Engine.Frame();
        Assert.Equal(new Vector3(-2, 2, 0), c.transform.position);
        Engine.SetKey(KeyCode.LeftArrow, false);
        Engine.touches.Add(new Touch { position = new Vector2(10, 10), deltaPosition = new Vector2(3, 1), phase = TouchPhase.Moved });
        Engine.Frame();
        Assert.Equal(new Vector3(-8, 2, -2), c.transform.position);
        // Not while stopped.
        control.gameObject.SendMessage("StopMove");
        Engine.SetKey(KeyCode.DownArrow, true);
        Engine.Frame();
        Assert.Equal(new Vector3(-8, 2, -2), c.transform.position);
        control.gameObject.SendMessage("StartMove");
        Engine.touches.Clear();
        Engine.Frame();
        Assert.Equal(new Vector3(-8, 0, -2), c.transform.position);
    }

    [Fact]
    public void positioningFullScreenAndViewportFollowTheScreenAndCamera()
    {
        Positioning right = null, left = null, none = null;
        FullScreen plane = null;
        UIViewport port = null;
        Transform tl = null, br = null;
        World.fresh();
        Screen.width = 1000;
        Screen.height = 500;
        Engine.AddScene("test", () =>
        {
            new GameObject("Camera").AddComponent<Camera>().orthographic = true;
            new GameObject("Main Camera").AddComponent<Camera>().orthographic = true;
            right = new GameObject("right").AddComponent<Positioning>();
            right.xRight = 100;
            right.yTop = 100;
            left = new GameObject("left").AddComponent<Positioning>();
            left.xLeft = 250;
            left.xRight = 10;
            left.yBottom = 125;
            none = new GameObject("none").AddComponent<Positioning>();
            none.transform.position = new Vector3(3, 4, 5);
            plane = new GameObject("plane").AddComponent<FullScreen>();
            GameObject v = new GameObject("viewport");
            v.AddComponent<Camera>();
            port = v.AddComponent<UIViewport>();
            port.fullSize = 3;
            port.topLeft = tl = new GameObject("tl").transform;
            port.bottomRight = br = new GameObject("br").transform;
        });
        Engine.LoadNow("test");
        tl.position = new Vector3(-5, 2.5f, 0);
        br.position = new Vector3(5, -2.5f, 0);
        Engine.Frame();
        // The UI camera (size 1) sees 4 x 2 units: pixel distances from the edges become world points.
        Assert.Equal(new Vector3(1.6f, 0.6f, 0), right.transform.position);
        Assert.Equal(new Vector3(-1, -0.5f, 0), left.transform.position);
        Assert.Equal(new Vector3(3, 4, 5), none.transform.position);
        // The main camera (size 5) sees 20 x 10 units.
        Assert.Equal(new Vector3(20, 10, 1), plane.transform.localScale);
        Assert.Equal(new Rect(0.25f, 0.25f, 0.5f, 0.5f), port.camera.rect);
        Assert.Equal(1.5f, port.camera.orthographicSize);
    }
}
