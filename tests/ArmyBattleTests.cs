/*
 * Drives whole games through CommandRunner and checks the force panel, camp battles and invaders
 * by what shows in the scene. Each game starts with play, which resets the world, registers the
 * scenes, picks a stage on the select screen and closes the panel shown on entry. State is then
 * read by object paths, from the Sim component, and, for the army, by reflection into Sim's
 * private battle manager. fight opens a camp, starts its battle and records every frame of the
 * battle view through look, while until fast-forwards frames for events tens of seconds away. The
 * engine's world and Time.timeScale are global, so every test starts from a fresh world.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>Through the host: the force panel, battles on camps, invaders.</summary>
public class ArmyBattleTests
{
    /// <summary>
    /// Receives what the runner writes. xUnit builds a new instance for each test, so output from
    /// different tests never mixes.
    /// </summary>
    StringWriter screen = new StringWriter();

    /// <summary>
    /// The world is reset before the scenes are registered and the runner is started.
    /// renwukuang/exit closes the panel the stage opens with, and 0.3 s of play lets the game scene
    /// settle before the test acts.
    /// </summary>
    CommandRunner play(string stage)
    {
        World.fresh();
        Scenes.register();
        CommandRunner runner = new CommandRunner(screen);
        runner.start("select");
        runner.execute("click " + stage);
        runner.execute("click renwukuang/exit");
        runner.run(0.3f);
        return runner;
    }

    /// <summary>Plays frames at four times the speed until the condition holds or the game time passes
    /// the limit; the condition must then hold.</summary>
    static void until(System.Func<bool> condition, float limit)
    {
        // At four times speed, the 90 to 105 s an invader takes to appear need a quarter of the
        // frames. The scale is put back before the assert, so a failed condition still leaves
        // later play at normal speed.
        Time.timeScale = 4;
        while (!condition() && Time.time < limit) Engine.Frame();
        Time.timeScale = 1;
        Assert.True(condition());
    }

    /// <summary>The tile the invader (or camp) with this id is on, 0 if none.</summary>
    static int at(int id)
    {
        // An invader carries its battleID onto whichever tile it stands on, so the tile index
        // returned tracks its moves.
        Building b = sim().allBuildings.Find(t => t.battleID == id);
        return b == null ? 0 : b.getIndex();
    }

    static string label(string path) { return GameObject.Find(path).GetComponent<UILabel>().text; }
    static Sim sim() { return GameObject.Find("Sim").GetComponent<Sim>(); }
    static Building tile(int i) { return GameObject.Find("map/di" + i).GetComponent<Building>(); }

    /// <summary>The player's army (Infantry, Cannon, Tank) as BattleManager keeps it.</summary>
    static List<Unit> army()
    {
        // Both fields are private, so reflection reads them. The list returned is the one
        // BattleManager holds, so later buys and battles show in it without calling again.
        object manager = typeof(Sim).GetField("battleManager", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(sim());
        return (List<Unit>)manager.GetType().GetField("myUnits", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(manager);
    }

    /// <summary>Taps the camp twice, fights, and plays frames until the battle view is gone; returns
    /// what the view showed: the pictures at its places, the animations and the end effect.</summary>
    static List<string> fight(CommandRunner runner, int di)
    {
        // The first tap on a camp may only show its warning mark, as the camp test shows. A second
        // tap is made only if no battleDetail panel came up.
        runner.execute("tap di" + di);
        if (GameObject.Find("battleDetail") == null) runner.execute("tap di" + di);
        runner.execute("click battleDetail/fight");
        // The loading screen appears at once. After a second of play the game's UI Root is gone,
        // because the battle scene has replaced it.
        Assert.NotNull(GameObject.Find("loading"));
        runner.run(1);
        Assert.Null(GameObject.Find("UI Root"));
        List<string> seen = new List<string>();
        GameObject view;
        // Each frame is looked at before it is advanced, so the view's first frame is recorded
        // too. An entry already in seen is not added again, so the list keeps only first
        // appearances, in order.
        while ((view = GameObject.Find("BattleView(Clone)")) != null)
        {
            look(view.transform, "", seen);
            Engine.Frame();
        }
        // Lets the game scene come back after the view closes, before the caller checks it.
        runner.run(0.3f);
        return seen;
    }

    /// <summary>
    /// On each node the three checks overwrite one another: a playing particle system wins over an
    /// animation, and an animation wins over a texture. The root's path is empty, so entries read
    /// like /pos6/301/model kan.
    /// </summary>
    static void look(Transform t, string path, List<string> seen)
    {
        string what = null;
        if (t.renderer != null && t.renderer.enabled && t.renderer.material.mainTexture != null) what = path + "=" + t.renderer.material.mainTexture.name;
        if (t.animation != null && t.animation.playing != null) what = path + " " + t.animation.playing;
        if (t.particleSystem != null && t.particleSystem.isPlaying) what = path + " plays";
        if (what != null && !seen.Contains(what)) seen.Add(what);
        for (int i = 0; i < t.childCount; i++) look(t.GetChild(i), path + "/" + t.GetChild(i).name, seen);
    }

    [Fact]
    public void forcePanelListsTheArmyAndBuysWhatTheResourcesCover()
    {
        CommandRunner runner = play("stage3");
        runner.execute("click force");
        Assert.Equal("shibingicon", GameObject.Find("unit1/icon").GetComponent<UISprite>().spriteName);
        Assert.Equal("Infantry 10 Crop 10  Wood 10", label("unit1/name") + " " + label("unit1/num") + " " + label("unit1/price"));
        Assert.Equal("Cannon 0", label("unit2/name") + " " + label("unit2/num"));
        Assert.Equal("Tank 0", label("unit3/name") + " " + label("unit3/num"));
        // Infantry costs 10 crop and 10 wood. Crop drops from 25 to 15 and wood from 15 to 5, and
        // the wood price turns red, in NGUI colour markup, because 5 no longer covers it.
        runner.execute("click unit1/buy");
        Assert.Equal("11", label("unit1/num"));
        Assert.Equal(15, sim().resources[Income.Type.corp]);
        Assert.Equal(5, sim().resources[Income.Type.wood]);
        Assert.Equal("Crop 10  [ff0000]Wood 10[-]", label("unit1/price"));
        // The cannon can't be paid for, so its count stays 0 and the wood is untouched.
        runner.execute("click unit2/buy");
        Assert.Equal("0", label("unit2/num"));
        Assert.Equal(5, sim().resources[Income.Type.wood]);
        runner.execute("click buduijiemian/exit");
        Assert.Null(GameObject.Find("buduijiemian"));
    }

    [Fact]
    public void aCampWarnsThenItsBattlePlaysAndAWinClearsIt()
    {
        CommandRunner runner = play("stage3");
        // Dragging moves the camera off x 0; the end of the battle is later checked to undo this.
        runner.execute("drag 600 400 400 300");
        runner.run(0.3f);
        Assert.NotEqual(0f, Camera.main.transform.position.x);
        // The first tap on camp 11 only reveals its Zerg and warning mark. The second opens the
        // battle detail: ten infantry against five.
        runner.execute("tap di11");
        Assert.NotNull(GameObject.Find("di11/Zerg(Clone)"));
        Assert.NotNull(GameObject.Find("di11/gantanhao(Clone)"));
        Assert.Null(GameObject.Find("battleDetail"));
        runner.execute("tap di11");
        Assert.Equal("Infantry x10\n", label("battleDetail/mine"));
        Assert.Equal("Infantry x5\n", label("battleDetail/enemy"));
        // Order seen: the background, then the player's 10 shown as digits 1 and 0 at place 3,
        // then the enemy's count at place 6 falling 5, 3, 1, 0 between kan animations. After that
        // comes the enemy's si animation, then the win effect.
        Assert.Equal(new string[] { "/Texture=zhandoubeijing", "/pos3/101/kuang/num1=1", "/pos3/101/kuang/num2=0", "/pos6/301/kuang/num1=5",
            "/pos3/101/model kan", "/pos6/301/kuang/num1=3", "/pos6/301/model kan", "/pos6/301/kuang/num1=1", "/pos6/301/kuang/num1=0",
            "/pos6/301/model si", "/win plays" }, fight(runner, 11).ToArray());
        // After the battle the camera is back at its rest point, z -50.
        Assert.Equal(Vector3.forward * -50, Camera.main.transform.position);
        Assert.Equal(0, tile(11).battleID);
        Assert.Null(GameObject.Find("di11/Zerg(Clone)"));
        Assert.NotNull(GameObject.Find("UI Root/force"));
        // The win costs the army nothing: the infantry still number 10, with attack 1.
        Assert.Equal(1, army()[0].bu.attack);
        Assert.Equal(10, army()[0].num);
    }

    [Fact]
    public void stage13IsWonByFightingItsCampsAndALossLeavesTheCamp()
    {
        CommandRunner runner = play("stage13");
        // Ten infantry lose at camp 10. The camp keeps battleID 2 and the army is wiped out.
        Assert.Contains("/lose plays", fight(runner, 10));
        Assert.Equal(2, tile(10).battleID);
        Assert.Equal(0, army()[0].num);
        // Every resource is raised so the 25 buys below can be paid: the first 20 go to unit1, the
        // infantry, and the last 5 to unit3, the tank.
        foreach (Income.Type t in new Income.Type[] { Income.Type.corp, Income.Type.wood, Income.Type.mine, Income.Type.water, Income.Type.industry })
            sim().resources[t] = 1000;
        runner.execute("click force");
        for (int i = 0; i < 25; i++) runner.execute("click unit" + (i < 20 ? 1 : 3) + "/buy");
        runner.execute("click buduijiemian/exit");
        // The five ordinary camps end in wins without the result screen. Only the last camp, 35,
        // brings up the win panel and writes stage13 into stage.clear.
        foreach (int di in new int[] { 2, 10, 13, 21, 25 })
        {
            Assert.Contains("/win plays", fight(runner, di));
            Assert.Null(GameObject.Find("shengfujiemian"));
        }
        fight(runner, 35);
        Assert.NotNull(GameObject.Find("shengfujiemian/win"));
        Assert.Contains("stage13", File.ReadAllText(Path.Combine(Application.persistentDataPath, "stage.clear")));
    }

    /// <summary>Buying keeps the types on different places: a place another type holds moves the bought
    /// type on to the next one, from 2 back to 0.</summary>
    [Fact]
    public void aBoughtUnitMovesOffAPlaceAnotherTypeHolds()
    {
        CommandRunner runner = play("stage3");
        List<Unit> units = army();
        // At the start Infantry, Cannon and Tank stand at places 2, 1 and 0.
        Assert.Equal(new int[] { 2, 1, 0 }, units.ConvertAll(u => u.getPos()).ToArray());
        sim().resources[Income.Type.mine] = sim().resources[Income.Type.water] = sim().resources[Income.Type.industry] = 100;
        // Cannon moves to 0 and Tank to 2, sharing place 2 with Infantry. Buying a tank, paid with
        // the 100 of mine, water and industry, finds 2 held by Infantry and wraps to 0. Cannon
        // holds 0, so the tank settles on 1.
        units[1].setPos(0);
        units[2].setPos(2);
        runner.execute("click force");
        runner.execute("click unit3/buy");
        Assert.Equal(new int[] { 2, 0, 1 }, units.ConvertAll(u => u.getPos()).ToArray());
        Assert.Equal(1, units[2].num);
    }

    [Fact]
    public void unitHurtKillsWholeUnitsThenCarriesTheRestIntoTheNext()
    {
        World.fresh();
        Unit u = BattleProperty.getUnit(Unit.Type.Cannon);
        u.num = 5;
        u.init();
        // The asserted numbers fit cannons of 10 hp and 2 attack each. 25 damage on 50 hp leaves
        // 25: 3 cannons, with 5 hp on the front one, and attack 3 × 2 = 6. hurt returns the front
        // one's hp: 5 − 6 carries 1 into the next cannon, leaving 9 with 2 remaining. Then 19
        // against 9 + 10 leaves none.
        Assert.Equal(5, u.hurt(25));
        Assert.Equal(3, u.num);
        Assert.Equal(6, u.getUnit().attack);
        Assert.Equal(9, u.hurt(6));
        Assert.Equal(2, u.num);
        Assert.Equal(0, u.hurt(19));
        Assert.Equal(0, u.num);
    }

    [Fact]
    public void anInvaderAppearsAfterItsDelayStepsEvery30TicksAndIsFoughtOff()
    {
        CommandRunner runner = play("stage13");
        // The invader shows up between 90 and 105 s in, marked by the Invade animation name and a
        // BugFall effect, and is not yet on any tile.
        until(() => label("AnimationName") == "Invade", 200);
        Assert.InRange(Time.time, 90, 105);
        Assert.NotNull(GameObject.Find("BugFall(Clone)"));
        Assert.Equal(0, at(11));
        // Within 2.5 s it is on tile 5. Its next step, to 11, comes 25 to 35 s later.
        runner.run(2.5f);
        Assert.Equal(5, at(11));
        float appeared = Time.time;
        until(() => at(11) != 5, 200);
        Assert.Equal(11, at(11));
        Assert.InRange(Time.time - appeared, 25, 35);
        // Beating it leaves an exp effect on 11 and clears its id, and no invader with id 11 comes
        // back in the next 65 s.
        Assert.Contains("/win plays", fight(runner, 11));
        Assert.NotNull(GameObject.Find("di11/exp(Clone)"));
        Assert.Equal(0, at(11));
        float won = Time.time;
        until(() => Time.time > won + 65, won + 66);
        Assert.Equal(0, at(11));
    }

    [Fact]
    public void anInvaderReachingTheBaseLosesABattleWinStage()
    {
        // path records each new tile that invader 3 enters, skipping repeats while it waits.
        // Reaching the base after 1, 7, 13, 14, 15 brings up the lose panel.
        play("stage15");
        List<int> path = new List<int>();
        until(() =>
        {
            int now = at(3);
            if (now != 0 && (path.Count == 0 || path[path.Count - 1] != now)) path.Add(now);
            return GameObject.Find("shengfujiemian/lose") != null;
        }, 400);
        Assert.Equal(new int[] { 1, 7, 13, 14, 15 }, path.ToArray());
    }

    /// <summary>Invader.move, one step a call: rows first, then along the target's row; it waits while
    /// the next tile holds a camp, turns the tiles it enters back to terrain, and is there at last.</summary>
    [Fact]
    public void anInvaderGoesByRowsThenAlongTheRowAndWaitsBeforeACamp()
    {
        CommandRunner runner = play("stage13");
        // The 3.5 s run shows the game itself leaves the farm on 24 alone. Invader(99, 6, 32) is
        // then stepped by hand with move.
        tile(24).changeTo(Building.BuildingTypes.Farm1);
        runner.run(3.5f);
        Assert.Equal(Building.BuildingTypes.Farm1, tile(24).type);
        Invader invader = new Invader(99, 6, 32);
        List<int> path = new List<int>();
        for (int i = 0; i < 7; i++)
        {
            Assert.False(invader.move());
            path.Add(invader.location);
        }
        // Steps of 6 fit rows of six tiles counted from 1: from 6 it goes down its column to 36,
        // in 32's row, then stays there while 35 holds a camp. Passing 24 turned the farm back to
        // grass, and only the tile it stands on carries its id, 99.
        Assert.Equal(new int[] { 12, 18, 24, 30, 36, 36, 36 }, path.ToArray());
        Assert.Equal(Building.BuildingTypes.Grass, tile(24).type);
        Assert.Equal(99, tile(36).battleID);
        Assert.Equal(0, tile(30).battleID);
        // With the camp on 35 cleared, it walks along the row from 35 to 32. move then returns
        // true, and does so again on the next call.
        tile(35).setBattleID(0, 0);
        path.Clear();
        for (int i = 0; i < 4; i++)
        {
            Assert.False(invader.move());
            path.Add(invader.location);
        }
        Assert.Equal(new int[] { 35, 34, 33, 32 }, path.ToArray());
        Assert.True(invader.move());
        Assert.True(invader.move());
    }
}
