/*
 * Xunit tests that start a stage through PlayTests.play and push it toward its goal, then check
 * whether the win or lose panel object exists under "shengfujiemian". The tests push a stage by
 * changing tiles, writing resources, upgrading skills or dispatching occurrences on the Sim's
 * dispatcher. The helpers reach private members: the Sim's skillManager field by reflection, and,
 * through EventTimerTests.call, the "updgrade" method and SelectStage's static "load", which
 * returns the names of cleared stages. Every test begins with play, which resets the world, so the
 * static Sim.StageIndex is the main thing that carries from one play to the next.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>Each stage rule of StageProperty.initWin, and the win and lose panels.</summary>
public class GoalTests
{
    /// <summary>
    /// PlayTests.sim looks the "Sim" object up again on each call, so after a retry or replay it
    /// returns the new scene's Sim.
    /// </summary>
    static Sim sim() { return PlayTests.sim(); }

    /// <summary>Changes a tile as the game does (a building takes its 3 ticks).</summary>
    static void set(CommandRunner r, Building.BuildingTypes type, params int[] tiles)
    {
        foreach (int i in tiles) PlayTests.tile(i).changeTo(type);
        // The run happens once, after all the listed tiles have changed, so they finish building
        // together before any later assertion.
        r.run(3.5f);
    }

    /// <summary>
    /// These only test whether the panel child exists, not whether it is visible.
    /// </summary>
    static bool won() { return GameObject.Find("shengfujiemian/win") != null; }
    static bool lost() { return GameObject.Find("shengfujiemian/lose") != null; }

    static void upgradeSkill(SkillModel.Type type)
    {
        // skillManager is a private instance field, read from the current Sim so that each play
        // upgrades its own manager.
        object manager = typeof(Sim).GetField("skillManager", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(sim());
        EventTimerTests.call(typeof(SkillManager), manager, "updgrade", type);
    }

    /// <summary>
    /// Dispatching straight on the Sim's dispatcher lets a test raise "Resource", "BattleWin" or
    /// "InvaderArrive" without the game producing them.
    /// </summary>
    static void send(string name, object arg) { sim().ed.dispatchEvent(new Occurrence(name, arg)); }

    /// <summary>
    /// load is static, so the target is null.
    /// </summary>
    static List<string> cleared() { return (List<string>)EventTimerTests.call(typeof(SelectStage), null, "load"); }

    [Fact]
    public void buildingWinCountsAndIsLess()
    {
        CommandRunner r = PlayTests.play(1);
        set(r, Building.BuildingTypes.City1, 7);
        // On stage 1, City1 on tile 7 is not enough, but City2 wins and records "stage1" among the
        // cleared stages.
        Assert.False(won());
        set(r, Building.BuildingTypes.City2, 7);
        Assert.True(won());
        Assert.Contains("stage1", cleared());

        // On stage 6, Grass on tiles 1, 13 and 21 does not win, and a fourth Grass on tile 29
        // does.
        r = PlayTests.play(6);
        set(r, Building.BuildingTypes.Grass, 1, 13, 21);
        Assert.False(won());
        set(r, Building.BuildingTypes.Grass, 29);
        Assert.True(won());
    }

    [Fact]
    public void resourceWinNeedsEveryResourceAtItsAmount()
    {
        PlayTests.play(2);
        // Writing the dictionary raises nothing, so the "Resource" event is sent to make the goal
        // check run; wood at 99 is one short of 100.
        sim().resources[Income.Type.corp] = 100;
        sim().resources[Income.Type.wood] = 99;
        send("Resource", null);
        Assert.False(won());
        sim().resources[Income.Type.wood] = 100;
        send("Resource", null);
        Assert.True(won());
    }

    [Fact]
    public void produceWinNeedsOneBuildingAtTheFigureNotASum()
    {
        CommandRunner r = PlayTests.play(8);
        set(r, Building.BuildingTypes.City2, 7, 9);
        set(r, Building.BuildingTypes.Farm1, 8, 4);
        set(r, Building.BuildingTypes.Factory2, 14);
        // Farm1 on tile 8 produces 8 here and the stage is still not won; the win comes only once
        // City1 is on tile 2.
        Assert.Equal(8, IncomeManager.getIncomeMethod(PlayTests.tile(8)).num);
        Assert.False(won());
        set(r, Building.BuildingTypes.City1, 2);
        Assert.True(won());
    }

    [Fact]
    public void stage3WinWinsFiveTicksAfterBothSkillsAlsoOnReplay()
    {
        // The second pass replays stage 4 to show that nothing from the first win blocks the goal
        // when it is played again.
        for (int play = 0; play < 2; play++)
        {
            CommandRunner r = PlayTests.play(4);
            upgradeSkill(SkillModel.Type.Countdown);
            // After only Countdown, 8 ticks bring no win; once Identification is added, 4 ticks
            // bring no win and 6 do, so the win lands within that window.
            r.run(8);
            Assert.False(won());
            upgradeSkill(SkillModel.Type.Identification);
            r.run(4);
            Assert.False(won());
            r.run(2);
            Assert.True(won());
        }
    }

    [Fact]
    public void stage6WinNeedsDefendDryNoDesertAndEveryOceanTileCovered()
    {
        // Grass on 23 and 34, WaterMiner1 on 8, 15 and 29 and the DefendDry skill are still not
        // enough; a fourth water miner on 36 wins.
        CommandRunner r = PlayTests.play(10);
        set(r, Building.BuildingTypes.Grass, 23, 34);
        set(r, Building.BuildingTypes.WaterMiner1, 8, 15, 29);
        upgradeSkill(SkillModel.Type.DefendDry);
        Assert.False(won());
        set(r, Building.BuildingTypes.WaterMiner1, 36);
        Assert.True(won());
    }

    [Fact]
    public void battleWinWinsOnItsBattlesLosesAtTheBaseAndRetryNeedsThemAll()
    {
        CommandRunner r = PlayTests.play(13);
        // With battles 1, 2, 3, 4 and 7 won, the first invader's arrival neither wins nor loses,
        // and the second one loses.
        foreach (int id in new int[] { 1, 2, 3, 4, 7 }) send("BattleWin", id);
        send("InvaderArrive", new Invader(12, 9, 9));
        Assert.False(won() || lost());
        send("InvaderArrive", new Invader(11, 28, 28));
        Assert.True(lost());
        // Retry reloads stage 13 with its battle record cleared: battle 8 alone does not win, and
        // the win comes only after all five are sent again.
        r.execute("click shengfujiemian/lose/retry");
        r.run(0.5f);
        Assert.Equal(13, Sim.StageIndex);
        Assert.False(lost());
        send("BattleWin", 8);
        Assert.False(won());
        foreach (int id in new int[] { 1, 2, 3, 4, 7 }) send("BattleWin", id);
        Assert.True(won());
    }

    [Fact]
    public void endPanelStopsEventsAndClicksAndItsButtonsGoOn()
    {
        // Corp is zeroed after the farm is placed, so any income after the win would show up in
        // the comparison below.
        CommandRunner r = PlayTests.play(1);
        set(r, Building.BuildingTypes.Farm1, 8);
        sim().resources[Income.Type.corp] = 0;
        set(r, Building.BuildingTypes.City2, 7);
        Assert.True(won());
        int corp = sim().resources[Income.Type.corp];
        // Eight ticks after the win, corp is unchanged: the end panel stops the income events.
        r.run(8);
        Assert.Equal(corp, sim().resources[Income.Type.corp]);
        // The mission button is gone and tapping a tile opens no BuildingMenu, so clicks on the
        // map are blocked too.
        Assert.Null(GameObject.Find("missionbtn"));
        r.execute("tap di3");
        Assert.Null(GameObject.Find("BuildingMenu"));

        // Continue moves on to stage 2 in the "game" scene, with that stage's goal text in the
        // mission panel.
        r.execute("click shengfujiemian/win/continue");
        r.run(0.5f);
        Assert.Equal(2, Sim.StageIndex);
        Assert.Equal("game", Application.loadedLevelName);
        Assert.Equal("Collect 100  Crops\nCollect 100  Wood s\n", PlayTests.text("renwukuang/goal"));

        // After a win on stage 15, continue keeps StageIndex at 15 and records "stage15" as
        // cleared; exit then loads the "select" scene.
        r = PlayTests.play(15);
        send("BattleWin", 9);
        r.execute("click shengfujiemian/win/continue");
        r.run(0.5f);
        Assert.Equal(15, Sim.StageIndex);
        Assert.Contains("stage15", cleared());
        send("BattleWin", 9);
        r.execute("click shengfujiemian/exit");
        r.run(0.5f);
        Assert.Equal("select", Application.loadedLevelName);
    }
}
