/*
 * Starts the title, select and game scenes through a CommandRunner that writes to one shared
 * StringWriter, then checks labels, button sprites, the loaded scene name and
 * AudioListener.volume. A scene change shows GateWay for one frame before the scene asked for.
 * Engine.Reset without World.fresh keeps the same save folder, so the sound setting carries over
 * to the next start. Each stage is checked for its board size, HUD scales, starting resources,
 * mission box and top menu.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The start through the host's scenes and commands: title, GateWay, stage select,
/// stage start with its top menu.</summary>
public class StartTests
{
    /// <summary>
    /// Collects everything the runner prints; one test checks it for the "show" listing and another
    /// checks that no "error" was written.
    /// </summary>
    StringWriter screen = new StringWriter();

    CommandRunner begin(string scene)
    {
        Scenes.register();
        CommandRunner runner = new CommandRunner(screen);
        runner.start(scene);
        return runner;
    }

    static string label(string path) { return GameObject.Find(path).GetComponent<UILabel>().text; }
    static string sprite(string path) { return GameObject.Find(path).GetComponent<UIButton>().normalSprite; }

    [Fact]
    public void titleSoundIsSavedForTheNextStartAndStartGoesThroughGateWayToSelect()
    {
        World.fresh();
        CommandRunner runner = begin("title");
        runner.execute("show");
        Assert.Contains("UI Root/title/start  button kaishi", screen.ToString());
        Assert.Contains("UI Root/title/sound  button laba_kai", screen.ToString());
        // Turning the sound off sets the volume to 0 and swaps the button to the "laba_guan"
        // sprite.
        runner.execute("click sound");
        Assert.Equal(0f, AudioListener.volume);
        Assert.Equal("laba_guan", sprite("sound"));

        // Only the engine is reset: persistentDataPath still points at the same folder, so the
        // saved sound setting is expected back.
        Engine.Reset(); // a new start of the player, same save folder
        runner = begin("title");
        Assert.Equal(0f, AudioListener.volume);
        Assert.Equal("laba_guan", sprite("sound"));
        runner.execute("click sound");
        Assert.Equal(1f, AudioListener.volume);
        Assert.Equal("laba_kai", sprite("sound"));

        // The start button gets OnClick by message, and the scene change then takes two frames.
        GameObject.Find("start").SendMessage("OnClick");
        throughGateway("select");
    }

    /// <summary>A scene change shows GateWay for one frame, then the scene asked for.</summary>
    static void throughGateway(string scene)
    {
        Engine.Frame();
        Assert.Equal("GateWay", Application.loadedLevelName);
        Engine.Frame();
        Assert.Equal(scene, Application.loadedLevelName);
    }

    [Fact]
    public void gatewayReachesTheSceneByNameAndByIndex()
    {
        World.fresh();
        begin("title");
        Gateway.ChangeScene("select");
        throughGateway("select");
        // Index 0 is expected to load the title scene.
        Gateway.ChangeScene(0);
        throughGateway("title");
    }

    [Fact]
    public void stageButtonEntersItsStageAndClearedStagesAreMarked()
    {
        World.fresh();
        // Marked cleared before select loads, so only stage2 shows the clear sprite.
        SelectStage.stageClear("stage2");
        CommandRunner runner = begin("select");
        Assert.Equal("clear", GameObject.Find("stage2/clear").GetComponent<UISprite>().spriteName);
        Assert.Null(GameObject.Find("stage3/clear"));
        runner.execute("click stage3");
        Assert.Equal("game", Application.loadedLevelName);
        Assert.Equal(3, Sim.StageIndex);
        // Stage 3 has a 5 by 5 board: di25 exists and di26 does not.
        Assert.NotNull(GameObject.Find("map/di25"));
        Assert.Null(GameObject.Find("map/di26"));
    }

    [Fact]
    public void everyStageStartsWithItsMapLayoutScaleResourcesMissionAndHud()
    {
        World.fresh();
        GameSetting.load();
        // Saves scale 2 before any stage starts; the HUD scales below are expected with that saved
        // scale.
        GameSetting.instance.scale = 2;
        GameSetting.save();
        CommandRunner runner = begin("select");
        for (int n = 1; n <= 15; n++)
        {
            runner.start("select");
            runner.execute("click stage" + n);
            // The board is square: length 5 gives tiles di1 to di25, and no di26.
            int tiles = StageProperty.stageSettings[n].length * StageProperty.stageSettings[n].length;
            Assert.NotNull(GameObject.Find("map/di" + tiles));
            Assert.Null(GameObject.Find("map/di" + (tiles + 1)));
            Assert.True(GameObject.Find("renwukuang").transform.localScale == new Vector3(9, 9, 2));
            Assert.True(GameObject.Find("ResourceBarView").transform.localScale == new Vector3(8, 8, 2));
            Assert.True(GameObject.Find("missionbtn").transform.localScale == new Vector3(2, 2, 2));
            Assert.True(GameObject.Find("UI Root/Camera").transform.localScale == Vector3.one);
            foreach (KeyValuePair<Income.Type, int> r in StageProperty.getStageResource(n - 1))
                if (r.Key != Income.Type.None)
                    Assert.StartsWith(r.Value + (r.Key == Income.Type.population ? "" : "/"), label("ResourceBarView/" + r.Key + "/Label"));
            Assert.NotEqual("", label("renwukuang/goal"));
            Assert.Equal(StageProperty.stageHints[n - 1], label("renwukuang/hint"));
            foreach (string b in new string[] { "force", "techs", "disasterBtn", "missionbtn" })
                Assert.NotNull(GameObject.Find("UI Root/" + b));
            runner.execute("click renwukuang/exit");
            Assert.Null(GameObject.Find("renwukuang"));
            runner.execute("click missionbtn");
            Assert.NotNull(GameObject.Find("renwukuang"));
        }
        Assert.DoesNotContain("error", screen.ToString());
        // At 1280 by 720 the mission box scale is expected to be 8 instead of 9.
        Screen.width = 1280;
        Screen.height = 720;
        runner.start("game");
        Assert.True(GameObject.Find("renwukuang").transform.localScale == new Vector3(8, 8, 2));
    }

    [Fact]
    public void topMenuAsksBeforeExitingAndTogglesTheSound()
    {
        World.fresh();
        CommandRunner runner = begin("select");
        runner.execute("click stage1");
        runner.execute("click exitbtn");
        Assert.Equal("Do you want to exit the game ？", label("NAlert/Label"));
        Assert.Equal("Confirm", label("NAlert/anniu1/Label"));
        Assert.Equal("Cancel", label("NAlert/anniu3/Label"));
        // anniu3 cancels: the alert closes and the game scene stays.
        runner.execute("click anniu3");
        Assert.Null(GameObject.Find("NAlert"));
        Assert.Equal("game", Application.loadedLevelName);
        // The confirm handler opens a second alert, so after anniu1 the second text is shown;
        // anniu2 then closes it.
        NAlert.show("first", () => NAlert.show("second"));   // a confirm handler may open it again
        runner.execute("click anniu1");
        Assert.Equal("second", label("NAlert/Label"));
        runner.execute("click anniu2");
        Assert.Null(GameObject.Find("NAlert"));

        runner.execute("click soundbtn");
        Assert.Equal(0f, AudioListener.volume);
        Assert.Equal("laba_guan", sprite("soundbtn"));
        // The in-game sound button also saves the setting, so getSoundOn reads false.
        Assert.False(GameSetting.getSoundOn());
        runner.execute("click soundbtn");
        Assert.Equal(1f, AudioListener.volume);
        Assert.Equal("laba_kai", sprite("soundbtn"));

        runner.execute("click exitbtn");
        // Confirming the exit returns to the select scene.
        runner.execute("click anniu1");
        Assert.Equal("select", Application.loadedLevelName);
    }
}
