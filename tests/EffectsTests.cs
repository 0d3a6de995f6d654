using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static CameraTweenLoaderTests;

/// <summary>Tween's motions (its own through SharpTimer, and iTween's), CameraTween, the effect components.</summary>
public class EffectsTests
{
    public class Finish : MonoBehaviour
    {
        public int count;
        void finish() { count++; }
    }

    public class Heard : IEventListener
    {
        public List<string> events = new List<string>();
        public void getEvent(string name) { events.Add(name); }
    }

    static Finish thing(string name) { return new GameObject(name).AddComponent<Finish>(); }

    [Fact]
    public void ownTweensReachTheirEnds()
    {
        World.fresh();
        Scenes.register();
        Finish a = thing("a"), b = thing("b"), up = thing("up"), s = thing("s");
        Heard moved = new Heard(), zoomed = new Heard();
        // By acceleration until the distance is gone, then "Completed"; with a start speed along "x" (left).
        Tween.moveByAcceleration(a.transform, "z", 10f, 1f).ed.addEventListener("Completed", moved);
        call(typeof(Tween), "moveByAcceleration", b.transform, "x", 0f, 1, 6f);
        call(typeof(Tween), "moveByAccelerationInTime", up.transform, "y", 1f, 0.5f);
        // A second shake on the object puts it back first; it ends where it was and gets "finish".
        s.transform.position = new Vector3(1, 1, 0);
        call(typeof(Tween), "shakeOn2d", s.transform, 0.1f, 2f, 0.5f);
        Camera cam = new GameObject("cam").AddComponent<Camera>(), other = new GameObject("other").AddComponent<Camera>();
        Tween.ZoomOut(2, 0.5f, cam);
        Tween cancelled = Tween.ZoomOut(2, 0.5f, other);
        call(typeof(Tween), "ZoomIn", 50f, 1f, cam);
        Transform eye = new GameObject("eye").transform, model = new GameObject("model").transform;
        call(typeof(Tween), "LookAt", eye, model, 0.5f);
        Engine.Run(0.1f);
        Assert.NotEqual(new Vector3(1, 1, 0), s.transform.position);
        call(typeof(Tween), "shakeOn2d", s.transform, 0.1f, 2f, 0.5f);
        Tween.cancelTween(cancelled);
        float stopped = other.orthographicSize;
        model.position = new Vector3(5, 0, 0);
        Engine.Run(0.5f);
        float high = up.transform.position.y;
        model.position = new Vector3(0, 5, 0);
        Engine.Run(1);
        Assert.InRange(a.transform.position.z, 1f, 1.1f);
        Assert.Equal(new List<string> { "Completed" }, moved.events);
        Assert.InRange(b.transform.position.x, -1.1f, -1f);
        Assert.True(high > 0 && high == up.transform.position.y);
        near(new Vector3(1, 1, 0), s.transform.position);
        Assert.Equal(1, s.count);
        // A shake after a finished one starts where the object is now.
        s.transform.position = new Vector3(3, 0, 0);
        call(typeof(Tween), "shakeOn2d", s.transform, 0.1f, 2f, 0.2f);
        Engine.Run(0.5f);
        near(new Vector3(3, 0, 0), s.transform.position);
        // Zooms: size to 2 in its time (the cancelled one stays), field of view down a degree a frame.
        Assert.Equal(2f, cam.orthographicSize);
        Assert.Equal(50f, cam.fieldOfView);
        Assert.True(stopped < 5 && stopped > 2 && stopped == other.orthographicSize);
        // Look-at follows the model for its time only.
        near(Vector3.right, eye.forward);

        // In and out: the view narrows by 40 degrees, waits, widens back, then "Completed".
        ((EventDispatcher)call(typeof(Tween), "ZoomInAndOut", cam)).addEventListener("Completed", zoomed);
        Engine.Run(4);
        Assert.InRange(cam.fieldOfView, 9.7f, 10.1f);
        Assert.Empty(zoomed.events);
        Engine.Run(4);
        Assert.Equal(50f, cam.fieldOfView, 2);
        Assert.Equal(new List<string> { "Completed" }, zoomed.events);
        Assert.Null(Engine.lastException);
    }

    [Fact]
    public void iTweenMotionsReachTheirEndsAndSendFinish()
    {
        World.fresh();
        Finish[] f = new Finish[8];
        for (int i = 0; i < f.Length; i++) f[i] = thing("t" + i);
        Tween.moveBy(f[0].gameObject, "x", 2);
        Tween.moveBy(f[1].gameObject, "x", 1, "y", 1, 0.2f);
        Tween.moveBy(f[2].gameObject, "z", 1, 0.2f, Tween.easeType.easeOutBack, 0.3f);
        call(typeof(Tween), "moveTo", f[3].gameObject, new Vector3(1, 2, 3), 0.2f, Tween.easeType.linear);
        call(typeof(Tween), "rotateTo", f[4].gameObject, 90f, "y");
        call(typeof(Tween), "jump", f[5].gameObject, 4f, 1f, 0.4f);
        Tween.shakeOn2d(f[6].gameObject, 0.5f, 0.3f, 0.2f);
        call(typeof(Tween), "rotateBy", f[7].gameObject, new Vector3(0, 0.25f, 0), 0.2f);
        GameObject stopped = new GameObject("stopped");
        Tween.moveTo(stopped, new Vector3(10, 0, 0), 1, Tween.easeType.linear);
        // Half way: the delayed one has not started, the jump is at its top; one is stopped.
        Engine.Run(0.2f);
        near(Vector3.zero, f[2].transform.position);
        Assert.InRange(f[5].transform.position.y, 0.8f, 1f);
        Tween.stop(stopped);
        Engine.Run(0.6f);
        Vector3[] ends = { new Vector3(2, 0, 0), new Vector3(1, 1, 0), Vector3.forward, new Vector3(1, 2, 3), Vector3.zero, 4 * Vector3.forward, Vector3.zero };
        for (int i = 0; i < ends.Length; i++) near(ends[i], f[i].transform.position);
        Assert.True(Quaternion.Euler(0, 90, 0) == f[4].transform.rotation && Quaternion.Euler(0, 90, 0) == f[7].transform.rotation);
        Assert.Equal(new[] { 1, 1, 1, 1, 1, 1, 1, 0 }, System.Array.ConvertAll(f, x => x.count));
        Assert.InRange(stopped.transform.position.x, 1f, 3f);
        Assert.Null(Engine.lastException);
    }

    [Fact]
    public void cameraTweenTintsTheAmbientLightAndFadesItBack()
    {
        World.fresh();
        Color start = RenderSettings.ambientLight;
        CameraTween.PlayRedLightEffect();
        Assert.Equal(Color.red, RenderSettings.ambientLight);
        Engine.Run(0.25f);
        Assert.InRange(RenderSettings.ambientLight.g, 0.08f, 0.12f);
        // A red one during another is ignored; after the fade (0.5 s) one plays again.
        CameraTween.PlayRedLightEffect();
        Assert.NotEqual(Color.red, RenderSettings.ambientLight);
        Engine.Run(0.3f);
        Assert.Equal(start, RenderSettings.ambientLight);
        CameraTween.PlayRedLightEffect();
        Assert.Equal(Color.red, RenderSettings.ambientLight);
        // A red one stopped midway puts the light back and lets the next red one play.
        Engine.Run(0.1f);
        call(typeof(CameraTween), "stop");
        Assert.Equal(start, RenderSettings.ambientLight);
        CameraTween.PlayRedLightEffect();
        Assert.Equal(Color.red, RenderSettings.ambientLight);
        // White for 1.5 s; stop puts the light back for good.
        call(typeof(CameraTween), "PlayYellowLightEffectLong");
        Engine.Run(0.75f);
        Assert.InRange(RenderSettings.ambientLight.b, 0.55f, 0.65f);
        call(typeof(CameraTween), "stop");
        Engine.Run(1);
        Assert.Equal(start, RenderSettings.ambientLight);
        call(typeof(CameraTween), "PlayYellowLightEffect");
        Assert.Equal(Color.white, RenderSettings.ambientLight);
        // Its shake is iTween's, back where the camera was at the end.
        Finish cam = thing("cam");
        call(typeof(CameraTween), "Shake", 0.3f, cam.gameObject);
        Engine.Run(0.6f);
        Assert.Equal(start, RenderSettings.ambientLight);
        near(Vector3.zero, cam.transform.position);
        Assert.Equal(1, cam.count);
        Assert.Null(Engine.lastException);
    }

    [Fact]
    public void effectComponentsActFrameByFrame()
    {
        GameObject gone = null, dropped = null, spun = null, uv = null, parts = null, walker = null, turned = null;
        AudioSource sound = null;
        BugView bug = null;
        Building tile = null;
        scene(() =>
        {
            (gone = new GameObject("gone")).AddComponent<SelfDestroy>().time = 0.5f;
            SelfDestroy d = (dropped = new GameObject("dropped")).AddComponent<SelfDestroy>();
            d.time = 0.5f;
            d.isMove = true;
            (spun = new GameObject("spun")).AddComponent<SelfRotation>().Yrotation = 10;
            (uv = new GameObject("uv")).AddComponent<MeshRenderer>();
            uv.AddComponent<UVAnimation>().speedX = 0.1f;
            parts = new GameObject("parts");
            bug = new GameObject("zerg").AddComponent<BugView>();
            foreach (Transform t in new[] { parts.transform, bug.transform })
                for (int i = 1; i <= 2; i++) new GameObject("pic" + i).transform.parent = t;
            parts.AddComponent<PartExplosion>();
            (walker = new GameObject("walker")).AddComponent<NewBehaviourScript>();
            (turned = new GameObject("turned")).transform.rotation = Quaternion.Euler(0, 90, 0);
            turned.AddComponent<NewBehaviourScript>();
            (sound = new GameObject("sound").AddComponent<AudioSource>()).clip = new AudioClip();
            sound.gameObject.AddComponent<DelaySound>().delay = 1;
            (tile = new GameObject("di1").AddComponent<Building>()).gameObject.AddComponent<TileShower>();
        });
        // Each frame: 10 degrees; 0.1 of texture; a random turn of up to 0.06 degrees a axis and a random
        // step out (positive for part 0); 0.05 along its own forward.
        Engine.Run(0.05f);
        Assert.Equal(30f, spun.transform.eulerAngles.y, 3);
        Assert.Equal(0.3f, uv.renderer.material.mainTextureOffset.x, 4);
        Transform part = parts.transform.GetChild(0);
        Assert.InRange(part.eulerAngles.y, 0f, 0.2f);
        Assert.True(part.position.x > 0.03f && part.position.y > 0.03f && part.position.z > 0.03f);
        near(new Vector3(0, 0, 0.15f), walker.transform.position);
        near(new Vector3(0.15f, 0, 0), turned.transform.position);
        // DelaySound starts 0.2 s early; SelfDestroy destroys or drops after its time.
        Engine.Run(0.4f);
        Assert.True(!sound.isPlaying && gone);
        Engine.Run(0.4f);
        Assert.True(sound.isPlaying && !gone);
        near(new Vector3(0, -1000, 0), dropped.transform.position);

        // BugView: 0 and 270 show pic2, plain and mirrored; 90 and 180 pic1, mirrored and plain; others nothing new.
        Transform pic1 = bug.transform.Find("pic1"), pic2 = bug.transform.Find("pic2");
        Assert.False(pic1.gameObject.activeSelf || pic2.gameObject.activeSelf);
        foreach (float degree in new float[] { 0, 90, 45, 180, 270 })
        {
            bug.turn(degree);
            Transform shown = degree == 0 || degree == 270 ? pic2 : pic1;
            Assert.True(shown.gameObject.activeSelf && !(shown == pic1 ? pic2 : pic1).gameObject.activeSelf);
            Assert.True(shown.localRotation == (degree == 0 || degree == 180 ? Quaternion.identity : Quaternion.Euler(0, 180, 0)));
        }
        // TileShower: the tile's building model and terrain, rebuilt for a new type.
        Assert.Equal("caodi3(Clone) caodi(Clone)", names(tile.transform));
        tile.type = Building.BuildingTypes.Miner1;
        Engine.Frame();
        Assert.Equal("kuangchang1(Clone) shandi(Clone)", names(tile.transform));
        Assert.Null(Engine.lastException);
    }

    static string names(Transform t)
    {
        List<string> n = new List<string>();
        foreach (Transform c in t) n.Add(c.name);
        return string.Join(" ", n);
    }
}
