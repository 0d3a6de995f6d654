/*
 * Tests of the OnGUI widgets, run on an Engine that steps frames and fixed time, feeds mouse state
 * and typed text, and records each GUI call as a GUICall with its text and rect. scene() rebuilds
 * the world and loads a scene holding a HUD with a fresh skin, an orthographic camera at z −10 and
 * whatever the test adds, then runs one frame so that Awake, Start and a first OnGUI pass have all
 * run. mouse and click convert GUI points, where y runs down, into the engine's mouse position,
 * where y runs up. Most assertions find a drawn call by its text and compare its rect. Xunit
 * builds and disposes a new instance for each test, so Dispose checks after every test that no
 * script threw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The OnGUI toolkit, set up as a scene or caller does it, driven by frames, mouse
/// and typed text.</summary>
public class GuiToolkitTests : IDisposable
{
    /// <summary>The engine logs a script's exception and goes on, as Unity does: none may have happened.</summary>
    public void Dispose() { Assert.Null(Engine.lastException); }

    /// <summary>
    /// A new skin is created for every scene, with 40 empty custom styles so that widgets can index
    /// customStyles; it is static so that tests can hand it to Alert.init and to other widgets.
    /// </summary>
    static GUISkin skin;
    /// <summary>
    /// The texture is named "bg" so that drawn("bg") can find the background call.
    /// </summary>
    static Texture2D bg = tex("bg");

    /// <summary>The host's resources and a scene with a HUD (skin set before Awake, as the inspector
    /// does), a camera on the origin and what build adds; then a frame.</summary>
    static void scene(Action build = null)
    {
        World.fresh();
        Scenes.register();
        // The flag is reset because showing an alert clears it, and an earlier test may have left
        // it cleared.
        ButtonPlane.allCanClick = true;   // a static shared by every button, as in the game
        skin = new GUISkin();
        skin.customStyles = new GUIStyle[40];
        Engine.AddScene("t", () =>
        {
            new GameObject("HUD").AddComponent<HUD>().skin = skin;
            GameObject cam = new GameObject("Main Camera");
            cam.AddComponent<Camera>().orthographic = true;
            cam.transform.position = new Vector3(0, 0, -10);
            if (build != null) build();
        });
        // LoadNow builds the scene at once, and the following frame runs Awake and Start and
        // records the first OnGUI pass.
        Engine.LoadNow("t");
        Engine.Frame();
    }

    static Texture2D tex(string name) { Texture2D t = new Texture2D(1, 1); t.name = name; return t; }

    /// <summary>Mouse at a GUI point (y down from the top), button held or not, for one frame.</summary>
    static void mouse(float x, float y, bool held)
    {
        // With the default 1024×768 screen that these rects imply, GUI y 384 maps to mouse y 768 −
        // 384 = 384, which is the centre.
        Engine.mousePosition = new Vector3(x, Screen.height - y, 0);
        Engine.SetMouseButton(0, held);
        Engine.Frame();
    }
    /// <summary>
    /// The press and the release happen on separate frames; the tests below show that buttons act
    /// on the release.
    /// </summary>
    static void click(float x, float y) { mouse(x, y, true); mouse(x, y, false); }
    static string mainTex(Component c) { return c.renderer.material.GetTexture("_MainTex").name; }

    /// <summary>
    /// This returns the first call with that text, or null when nothing with that text was drawn
    /// this frame.
    /// </summary>
    static GUICall drawn(string text) { return Engine.guiCalls.FirstOrDefault(c => c.text == text); }
    static string[] texts() { return Engine.guiCalls.Select(c => c.text).ToArray(); }
    static void clickOn(string text) { GUICall c = drawn(text); click(c.rect.center.x, c.rect.center.y); }

    /// <summary>
    /// Mark draws a single label holding its text, so the order of the layers can be read from
    /// texts().
    /// </summary>
    class Mark : IGUI
    {
        string text;
        public Mark(string text) { this.text = text; }
        public void OnGUI() { GUI.Label(new Rect(0, 0, 10, 10), text); }
    }

    /// <summary>Takes what dispatchers send it by method name.</summary>
    class Got
    {
        public List<object> got = new List<object>();
        public void yes() { got.Add("yes"); }
        public void take(object arg) { got.Add(arg); }
    }

    /// <summary>
    /// Each plane gets a MeshRenderer, whose texture the tests read, and a BoxCollider, which
    /// clicks hit. With the scene's camera, a plane at x 3 sits under GUI x 742 and one at x 0
    /// under x 512.
    /// </summary>
    static GameObject plane(string name, float x, params Type[] components)
    {
        GameObject go = new GameObject(name);
        go.transform.position = new Vector3(x, 0, 0);
        go.AddComponent<MeshRenderer>();
        go.AddComponent<BoxCollider>();
        foreach (Type t in components) go.AddComponent(t);
        return go;
    }

    [Fact]
    public void hudDrawsSecondSetUnderFirstAndAppliesChangesOnTheNextFixedStep()
    {
        scene();
        Mark a = new Mark("a"), b = new Mark("b"), c = new Mark("c");
        HUD.addLayer(a);
        HUD.addLayer(b);
        HUD.addLayer2(c);
        Engine.Frame();
        // The addLayer2 set is drawn first, so it sits under the addLayer set, and each set is
        // drawn in the order it was added: c, a, b.
        Assert.Equal(new[] { "c", "a", "b" }, texts());

        HUD.addLayer(a);   // already there: moves to the top
        HUD.removeLayer2(c);
        Engine.Frame();
        // a is now above b, and c has been removed.
        Assert.Equal(new[] { "b", "a" }, texts());

        // Hiding for 0.5 s blanks the next frame, and once 0.5 s has run the layers are drawn
        // again.
        HUD.hide(0.5f);
        Engine.Frame();
        Assert.Empty(texts());
        Engine.Run(0.5f);
        Assert.Equal(new[] { "b", "a" }, texts());
    }

    [Fact]
    public void alertWithOneButtonATextFieldATimerOrAnotherGui()
    {
        scene();
        Alert.init(bg, skin);
        int called = 0;
        Alert.show("Hello", () => called++);
        Engine.Frame();
        // The 600×600 panel is centred: (1024−600)/2 = 212 and (768−600)/2 = 84. The text sits
        // inset inside it, and the 210-wide Confirm button is centred at (1024−210)/2 = 407.
        Assert.Equal(new Rect(212, 84, 600, 600), drawn("bg").rect);
        Assert.Equal(new Rect(247, 129, 530, 510), drawn("Hello").rect);
        Assert.Equal(new Rect(407, 534, 210, 100), drawn("Confirm").rect);
        // While an alert shows, the shared flag blocks every ButtonPlane; Confirm runs the
        // callback, restores the flag and removes the alert.
        Assert.False(ButtonPlane.allCanClick);
        clickOn("Confirm");
        Engine.Frame();
        Assert.Equal(1, called);
        Assert.True(ButtonPlane.allCanClick);
        Assert.Empty(texts());

        string typed = null;
        // "abc" is the field's starting text; the typed "Rex" replaces it during the frame, and
        // Confirm hands the field's current text to the callback.
        Alert.show("Name?", "abc", s => typed = s);
        Engine.typedText = "Rex";
        Engine.Frame();
        Assert.Equal(new Rect(312, 504, 300, 50), drawn("Rex").rect);
        clickOn("Confirm");
        Assert.Equal("Rex", typed);

        // A timed alert has no button, only the background and the text, and it closes by itself
        // once its second has passed.
        Alert.show("Wait", 1f);
        Engine.Frame();
        Assert.Equal(new[] { "bg", "Wait" }, texts());
        Engine.Run(1.1f);
        Assert.Empty(texts());

        // An alert that wraps another IGUI draws the background, an empty label, the wrapped GUI
        // and then Confirm.
        Alert.show(new Mark("grid"));
        Engine.Frame();
        Assert.Equal(new[] { "bg", "", "grid", "Confirm" }, texts());
        clickOn("Confirm");
        Engine.Frame();
        Assert.Empty(texts());
    }

    [Fact]
    public void alertWithTwoOrThreeButtonsCallsBackOrDispatchesCaptions()
    {
        scene();
        Alert.init(bg, skin);
        List<string> log = new List<string>();
        // With two callbacks, Cancel sits on the left at 260 and Confirm on the right at 554;
        // Cancel runs only the second callback.
        Alert.show("Sure?", () => log.Add("ok"), () => log.Add("cancel"));
        Engine.Frame();
        Assert.Equal(new Rect(260, 534, 210, 100), drawn("Cancel").rect);
        Assert.Equal(new Rect(554, 534, 210, 100), drawn("Confirm").rect);
        clickOn("Cancel");
        Assert.Equal(new[] { "cancel" }, log);

        Got got = new Got();
        // The caption overload returns the alert's dispatcher, and clicking a button dispatches an
        // event named after its caption.
        EventDispatcher ed = Alert.show("Go?", "Yes", "No");
        ed.addEventListener("Yes", "yes", got);
        Engine.Frame();
        clickOn("Yes");
        Assert.Equal(new object[] { "yes" }, got.got);

        // With three captions, a click also dispatches "GetEvent" with the caption as its
        // argument; after "B" the alert closes and clicks are allowed again.
        ed = Alert.show("Pick", "A", "B", "C");
        ed.addEventListener("GetEvent", "take", got);
        Engine.Frame();
        Assert.Equal(new Rect(402, 297, 130, 57), drawn("B").rect);
        clickOn("B");
        Engine.Frame();
        Assert.Equal(new object[] { "yes", "B" }, got.got);
        Assert.Empty(texts());
        Assert.True(ButtonPlane.allCanClick);
    }

    [Fact]
    public void guiToolCentresOnTheScreen()
    {
        scene();
        // The screen size is changed after the scene loads, and centring uses the new size:
        // (1280−601)/2 = 339.5 comes out as 340, and (960−300)/2 = 330.
        Screen.width = 1280;
        Screen.height = 960;
        Assert.Equal(new Rect(340, 330, 601, 300), GUITool.centerRect(601, 300));
        Alert.init(bg, skin);
        Alert.show("x");   // at 960 px tall the alert shrinks to 540
        Alert.setOffset(new Vector2(10, -20));
        Engine.Frame();
        // The 540 panel starts at (1280−540)/2 + 10 = 380 and (960−540)/2 − 20 = 190, and the
        // 160-wide Confirm at (1280−160)/2 + 10 = 570, so the offset moves the whole alert.
        Assert.Equal(new Rect(380, 190, 540, 540), drawn("bg").rect);
        Assert.Equal(new Rect(570, 610, 160, 80), drawn("Confirm").rect);
        Alert.Hide();
    }

    /// <summary>
    /// GUIPanel calls a private method with the same name as the clicked child ("ok", "pic");
    /// mapping puts a value into the named child by its kind, text for a LabelPanel and a texture
    /// for a TexturePic.
    /// </summary>
    class Panel : GUIPanel
    {
        public List<string> hits = new List<string>();
        void ok() { hits.Add("ok"); }
        void pic() { hits.Add("pic"); }
        public void map(object arg, string name) { mapping(arg, name); }
        public void ask(string str) { showAlert(str); }
    }

    [Fact]
    public void guiPanelCallsTheClickedChildsMethodMapsTogglesAndWaitsForItsAlertAsTheBattleViewDoes()
    {
        Panel panel = null;
        scene(() =>
        {
            panel = new GameObject("panel").AddComponent<Panel>();
            plane("ok", 0, typeof(ButtonPlane)).transform.parent = panel.transform;
            plane("pic", 3, typeof(TexturePic)).transform.parent = panel.transform;
            new GameObject("name").AddComponent<LabelPanel>().transform.parent = panel.transform;
        });
        Alert.init(bg, skin);
        Engine.Run(0.3f);
        // The clicks land on the "ok" plane at x 0 and on the "pic" plane at x 3.
        click(512, 384);
        click(742, 384);
        Assert.Equal(new[] { "ok", "pic" }, panel.hits);

        // The int 7 is shown as the label "7", and the texture becomes the main texture of the pic
        // plane.
        panel.map(7, "name");
        Assert.Equal("7", panel.transform.Find("name").GetComponent<LabelPanel>().label);
        panel.map(bg, "pic");
        Assert.Equal("bg", mainTex(panel.transform.Find("pic")));

        // A disabled panel hides its renderers and labels and ignores clicks; after enable, the
        // label "7" is drawn again and a click reaches "ok".
        panel.disable();
        Engine.Frame();
        Assert.False(panel.transform.Find("ok").renderer.enabled);
        Assert.Empty(texts());
        click(512, 384);
        panel.enable();
        Engine.Frame();
        Assert.Contains("7", texts());
        click(512, 384);
        Assert.Equal(new[] { "ok", "pic", "ok" }, panel.hits);

        // While the panel's alert shows, a click on pic is ignored. Right after Confirm another
        // click is still ignored, and only after 0.2 s does one get through, so pic is counted
        // once.
        panel.ask("Sure?");
        Engine.Frame();
        click(742, 384);
        clickOn("Confirm");
        click(742, 384);
        Engine.Run(0.2f);
        click(742, 384);
        Assert.Equal(new[] { "ok", "pic", "ok", "pic" }, panel.hits);

        // The host's battle view is such a panel: its background maps onto its "Texture" child.
        GameObject view = PrebabeLoader.Instantiate("BattleView");
        // setBackground maps the image onto the child named "Texture"; the "bg1" image loads as a
        // texture named "zhandoubeijing", as in the PicTextArea test.
        view.GetComponent<BattleView>().setBackground(ImageLoader.load("bg1"));
        Assert.Equal("zhandoubeijing", mainTex(view.transform.Find("Texture")));
    }

    [Fact]
    public void buttonPlaneSwapsTexturesAndClicksOnlyOnItsOwnCollider()
    {
        ButtonPlane button = null;
        scene(() =>
        {
            button = plane("play", 0, typeof(ButtonPlane)).GetComponent<ButtonPlane>();
            button.up = tex("up");
            button.down = tex("down");
            button.label = "Play";
            ButtonPlane other = plane("other", 3, typeof(ButtonPlane)).GetComponent<ButtonPlane>();
            other.label = "Other";
            // The other button has its own camera, centred on it: its label is drawn through that one.
            GameObject side = new GameObject("side");
            side.AddComponent<Camera>().orthographic = true;
            side.transform.position = new Vector3(3, 0, -10);
            other.cam = side.camera;
        });
        Got got = new Got();
        button.ed.addEventListener("Click", "take", got);
        Engine.Run(0.3f);
        // Each label is centred by the camera it is drawn through, so both land on (1024−180)/2 =
        // 422 and (768−40)/2 = 364 even though the planes are 3 units apart.
        Assert.Equal(new Rect(422, 364, 180, 40), drawn("Play").rect);
        Assert.Equal(new Rect(422, 364, 180, 40), drawn("Other").rect);

        // Pressing shows the down texture, and releasing over the same collider restores up and
        // dispatches Click with the object's name.
        mouse(512, 384, true);
        Assert.Equal("down", mainTex(button));
        mouse(512, 384, false);
        Assert.Equal("up", mainTex(button));
        Assert.Equal(new object[] { "play" }, got.got);

        // None of what follows adds to got: a click on the other button, a press here released on
        // the other one, a click under an open alert, and a click while the second alert, opened
        // from the first one's callback, is showing.
        click(742, 384);            // the other button
        mouse(512, 384, true);      // pressed here, released on the other one
        mouse(742, 384, false);
        Alert.init(bg, skin);
        Alert.show("busy");
        click(512, 384);
        Assert.Single(got.got);
        Alert.Hide();
        Alert.show("first", () => Alert.show("second"));
        Engine.Run(0.1f);
        clickOn("Confirm");         // the callback opens the second alert
        click(512, 384);
        Assert.Single(got.got);
        Alert.Hide();
    }

    [Fact]
    public void labelPanelDrawsItsOutlinedLabelAndHidesItLater()
    {
        LabelPanel label = null;
        scene(() => label = new GameObject("label").AddComponent<LabelPanel>());
        // The label is drawn five times: four copies shifted by a pixel make the outline, then the
        // main text at 422, 364. After 0.5 s the label is still drawn but empty.
        label.delayHide("Hit", 0.5f);
        Engine.Frame();
        Assert.Equal(new[] { "Hit", "Hit", "Hit", "Hit", "Hit" }, texts());
        Assert.Equal(new Rect(421, 363, 180, 40), Engine.guiCalls[0].rect);
        Assert.Equal(new Rect(422, 364, 180, 40), Engine.guiCalls[4].rect);
        Engine.Run(0.5f);
        Assert.All(texts(), t => Assert.Equal("", t));
    }

    [Fact]
    public void dataGridDispatchesTheClickedRowsId()
    {
        scene();
        // Two columns share the 300-pixel width, 150 each. The header is at y 100 and the rows
        // follow 50 apart, so Wolf is at 150, Bear at 200 and Ant at 250.
        DataGrid grid = new DataGrid(new[] { "Name", "Hp" }, new Rect(100, 100, 300, 400));
        grid.setSkin(skin);
        grid.addItem("wolf", new[] { "Wolf", "12" });
        grid.addItem("bear", new[] { "Bear", "30" });
        grid.addItem(new[] { "Ant", "1" });
        Got got = new Got();
        grid.ed.addEventListener("Click", "take", got);
        HUD.addLayer(grid);
        Engine.Frame();
        Assert.Equal(new Rect(250, 100, 150, 20), drawn("Hp").rect);
        Assert.Equal(new Rect(100, 200, 150, 20), drawn("Bear").rect);
        // The click at y 225 gives "bear" and the one at 275 gives 0, the id sent for the row
        // added without one.
        click(200, 225);
        click(200, 275);
        Assert.Equal(new object[] { "bear", 0 }, got.got);
    }

    [Fact]
    public void pageChangerPagesWithinItsRangeAndIgnoresAQuickSecondRelease()
    {
        scene();
        // 25 items at 10 a page make three pages, shown as "1/3".
        PageChanger pages = new PageChanger(new Rect(0, 0, 600, 400), tex("left"), tex("right"), 25, 10, null, 300);
        Got got = new Got();
        pages.ed.addEventListener("PageChange", "take", got);
        HUD.addLayer(pages);
        Engine.Frame();
        Assert.Equal("1/3", texts()[0]);
        // This click moves to page 2. In the loop, the first click comes before any time has run
        // and is ignored, the next one reaches page 3, the third has no page to go to, and the
        // left arrow at x 60 goes back to 2.
        click(540, 350);   // right arrow
        foreach (int x in new[] { 540, 540, 540, 60 })
        {
            click(x, 350);   // the first comes within 0.3 s of the last release: ignored
            Engine.Run(0.3f);
        }
        Assert.Equal(new object[] { 2, 3, 2 }, got.got);   // no event past the last page
        Assert.Equal("2/3", texts()[0]);

        scene();   // no items: no page to go to
        // With no items the pager shows "1/0" and the right arrow sends nothing, so got keeps its
        // three entries.
        PageChanger none = new PageChanger(new Rect(0, 0, 600, 400), tex("left"), tex("right"), 0, 10, null, 300);
        none.ed.addEventListener("PageChange", "take", got);
        HUD.addLayer(none);
        click(540, 350);
        Engine.Frame();
        Assert.Equal("1/0", texts()[0]);
        Assert.Equal(3, got.got.Count);
    }

    [Fact]
    public void picGridShowsOnePageTurnsWithItsArrowsAndRemovesAnItemOnTheNextFixedStep()
    {
        scene();
        // This is 2×2 cells of 50 pixels from (100, 100), so p2, the third item, sits at (100,
        // 150), the point (175, 125) falls in p1's cell, and the fifth item goes to a second page.
        PicGrid grid = new PicGrid(new Vector2(100, 100), 50, 50, 2, 2, null);
        for (int i = 0; i < 4; i++) grid.addItem("p" + i, new PicLabel("p" + i, tex("img"), null));
        grid.addItem("p4", new PicLabel("p4", tex("img"), bg, null));
        Got got = new Got();
        grid.ed.addEventListener("Click", "take", got);
        HUD.addLayer(grid);
        Engine.Frame();
        Assert.Equal(new[] { "p0", "p1", "p2", "p3" }, texts().Where(t => t != null && t.StartsWith("p")));
        Assert.Equal(new Rect(100, 150, 50, 50), drawn("p2").rect);
        click(175, 125);
        Assert.Equal(new object[] { "p1" }, got.got);
        // Until the arrows are set, this is the only way to turn the page.
        grid.setArrow(tex("left"), tex("right"), null);
        Engine.Frame();
        clickOn("left");    // already on the first page
        Assert.Equal(new[] { "p0", "p1", "p2", "p3" }, texts().Where(t => t != null && t.StartsWith("p")));
        clickOn("right");
        Engine.Frame();
        Assert.Equal(new[] { "p4" }, texts().Where(t => t != null && t.StartsWith("p")));
        clickOn("p4");
        Assert.Equal(new object[] { "p1", "p4" }, got.got);
        clickOn("left");
        Engine.Frame();
        // The removal only shows after the next frame; page 1 then fills up with p4.
        grid.removeItem("p1");
        Engine.Frame();
        Assert.Equal(new[] { "p0", "p2", "p3", "p4" }, texts().Where(t => t != null && t.StartsWith("p")));
    }

    [Fact]
    public void picTextAreaDrawsAndRunsItsUseOrCancelAction()
    {
        scene();
        // init sets an 80×60 picture. The 500×500 area is centred at (1024−500)/2 = 262 and
        // (768−500)/2 = 134, and the picture is centred across it at (1024−80)/2 = 472.
        PicTextArea.init(null, null, null, 80, 60);
        List<string> log = new List<string>();
        PicTextArea area = new PicTextArea("Axe", "Cuts wood", "ArtAssets/Pics/GUI/1", "bg1", "Use", 80, 60);
        area.setFun(() => log.Add("use"));
        area.setExitHandle(() => log.Add("exit"));
        Engine.Frame();
        Assert.Equal(new Rect(262, 134, 500, 500), drawn("zhandoubeijing").rect);
        Assert.Equal(new Rect(472, 164, 80, 60), drawn("1").rect);
        Assert.Equal(new Rect(282, 534, 200, 80), drawn("Use").rect);
        // Use runs the action and then the exit handle, and the area stops drawing.
        clickOn("Use");
        Engine.Frame();
        Assert.Equal(new[] { "use", "exit" }, log);
        Assert.Empty(texts());

        // Without a button caption there is no Use button, and Cancel runs only the exit handle.
        new PicTextArea("Axe", "Cuts wood", bg, bg).setExitHandle(() => log.Add("exit"));
        Engine.Frame();
        Assert.Null(drawn("Use"));
        clickOn("Cancel");
        Engine.Frame();
        Assert.Equal(new[] { "use", "exit", "exit" }, log);
        Assert.Empty(texts());
    }

    /// <summary>
    /// Buttons added in Awake are drawn in a column centred at (1024−200)/2 = 412, starting at y
    /// 200 and 70 apart.
    /// </summary>
    class Menu : GUIFrame
    {
        public int counted;
        void Awake()
        {
            addButton("Count", () => counted++);
            addButton("Play", play);
        }
        public void play() { LoadLevel("next"); }
    }

    [Fact]
    public void guiFrameDrawsItsButtonsRunsTheClickedOneThenOnlyLoading()
    {
        Menu menu = null;
        scene(() =>
        {
            menu = new GameObject("menu").AddComponent<Menu>();
            menu.background = bg;
            menu.skin = skin;
        });
        bool loaded = false;
        Engine.AddScene("next", () => loaded = true);
        Engine.Frame();
        Assert.Equal(new Rect(412, 200, 200, 50), drawn("Count").rect);
        Assert.Equal(new Rect(412, 270, 200, 50), drawn("Play").rect);
        clickOn("Count");
        Assert.Equal(1, menu.counted);
        Assert.False(loaded);
        // play starts the load outside the OnGUI pass, so the next frame draws only the background
        // and "Loading", and the "next" scene has been loaded.
        menu.play();
        Engine.Frame();   // one OnGUI pass a frame here, so a load started outside the pass shows "Loading"
        Assert.Equal(new[] { "bg", "Loading" }, texts());
        Assert.True(loaded);
    }

    [Fact]
    public void floatTextFloatsStopsAndRemovesItself()
    {
        GameObject go = null;
        scene(() => go = new GameObject("unit"));
        // The 580×120 label is placed from the object's screen point and begins at y 303. It stops
        // rising at 0.7 s and holds still for a further 0.5 s, and by 1.5 s in all it has removed
        // its component and is no longer drawn.
        FloatText.showfloatText(go, "+5", 60f);
        Engine.Frame();
        Assert.Equal(new Rect(490, 303, 580, 120), drawn("+5").rect);
        Engine.Run(0.7f);
        float stopped = drawn("+5").rect.y;
        Assert.Equal(304 - 41, stopped, 2);   // 1 px a frame (speed 60) until 0.7 s
        Engine.Run(0.5f);
        Assert.Equal(stopped, drawn("+5").rect.y);
        Engine.Run(0.3f);
        Assert.Null(go.GetComponent<FloatText>());
        Assert.Empty(texts());
    }

    [Fact]
    public void progressBarScalesItsBarAndShowsTheTimeLeft()
    {
        ProgressBar bar = null;
        scene(() =>
        {
            GameObject go = new GameObject("progress");
            new GameObject("bar").transform.parent = go.transform;
            bar = go.AddComponent<ProgressBar>();
        });
        // change returns the time left, 60 − 15 = 45; the bar child is scaled to 45/60 = 0.75 and
        // the time is shown as "0:45".
        bar.init(60);
        Assert.Equal(45, bar.change(-15));
        Assert.Equal(0.75f, bar.transform.Find("bar").localScale.x);
        bar.showTime();
        Engine.Frame();
        Assert.Equal(new Rect(542, 359, 190, 50), drawn("0:45").rect);
    }

    [Fact]
    public void picNumShowsANumberDigitByDigit()
    {
        PicNum num = null;
        scene(() =>
        {
            GameObject go = new GameObject("count");
            for (int i = 1; i <= 3; i++) plane("num" + i, i, typeof(TexturePic)).transform.parent = go.transform;
            num = go.AddComponent<PicNum>();
        });
        // A digit picks its texture by its index in nums, so 47 shows 4 on num1 and 7 on num2, and
        // num3 is hidden because there is no third digit.
        num.nums = Enumerable.Range(0, 10).Select(i => tex("" + i)).ToList();
        num.setLabel(47);
        Assert.Equal("4", mainTex(num.transform.Find("num1")));
        Assert.Equal("7", mainTex(num.transform.Find("num2")));
        Assert.False(num.transform.Find("num3").renderer.enabled);
    }
}
