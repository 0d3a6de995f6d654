/*
 * Plays stages through a CommandRunner that clicks and taps objects by path and advances time,
 * then checks the result in UI labels, tile types, tile heights and Sim's resource dictionary.
 * play enters a stage from the select scene and closes the mission box. The helpers locate tiles
 * as "map/di" plus a 1-based index and open skills through the techs panel. The skill tests
 * upgrade a skill and then use it: the tiles it can change are raised until one is tapped. The
 * disaster tests read the countdown text, preview the target with disasterBtn, and follow the
 * disaster through to the tile change or its cancellation.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using T = Building.BuildingTypes;

/// <summary>Through the host: the skill panel and skills, the stage's disasters.</summary>
public class SkillDisasterTests
{
    /// <summary>
    /// Starts from a fresh world and the select scene, enters the stage, closes the mission box and
    /// runs 0.3 s so the opening state settles.
    /// </summary>
    CommandRunner play(string stage)
    {
        World.fresh();
        Scenes.register();
        CommandRunner runner = new CommandRunner(new StringWriter());
        runner.start("select");
        runner.execute("click " + stage);
        runner.execute("click renwukuang/exit");
        runner.run(0.3f);
        return runner;
    }

    static Sim sim() { return GameObject.Find("Sim").GetComponent<Sim>(); }
    static Building tile(int i) { return GameObject.Find("map/di" + i).GetComponent<Building>(); }
    static string label(string path) { return GameObject.Find(path).GetComponent<UILabel>().text; }
    static bool shown(string path) { return GameObject.Find(path) != null; }
    /// <summary>
    /// Sets crop, wood, water, mine and industry to n; other resource types are left unchanged.
    /// </summary>
    static void give(int n) { foreach (Income.Type t in new[] { Income.Type.corp, Income.Type.wood, Income.Type.water, Income.Type.mine, Income.Type.industry }) sim().resources[t] = n; }
    /// <summary>
    /// Changes each tile directly, then runs 4 s so the new buildings and any income or defence
    /// they bring take effect.
    /// </summary>
    static void build(CommandRunner r, params (int di, T type)[] tiles) { foreach (var t in tiles) tile(t.di).changeTo(t.type); r.run(4); }

    static void openSkill(CommandRunner r, string tab, int slot)
    {
        // The techs button is hidden while the skill panel is open, so it is clicked only when the
        // panel is closed.
        if (!shown("jinengjiemian")) r.execute("click techs");
        r.execute("click " + tab);
        r.execute("click jineng" + slot);
    }

    static void until(CommandRunner r, Func<bool> done, float seconds)
    {
        // Steps frames at 60 per second of budget, for example at most 7200 frames for 120 s. It
        // stops early once the condition holds and then asserts it, so a timeout fails the test.
        for (int i = 0; i < seconds * 60 && !done(); i++) r.frame();
        Assert.True(done());
    }

    /// <summary>
    /// Converts "m:ss" to seconds, for example "1:25" to 85.
    /// </summary>
    static int secs(string text) { string[] p = text.Split(':'); return int.Parse(p[0]) * 60 + int.Parse(p[1]); }

    /// <summary>
    /// A building can be listed more than once, so indices are made distinct and sorted.
    /// </summary>
    static int[] tiles(IEnumerable<Building> bs) { return bs.Select(b => b.getIndex()).Distinct().OrderBy(i => i).ToArray(); }

    [Fact]
    public void skillPanelUpgradesDesertGreeningAndItsUseChargesOnlyWhenATileChanges()
    {
        CommandRunner r = play("stage15");
        build(r, (8, T.City3), (13, T.Desert));
        r.execute("click techs");
        r.run(0.2f);
        // Opening the panel hides the techs button but keeps the resource bar visible.
        Assert.False(shown("techs"));
        Assert.True(shown("ResourceBarView/corp"));
        openSkill(r, "chengshi", 3);
        Assert.Equal("Desert Greening", label("jinengjiemian/mingzi"));
        Assert.Equal("Level : 1", label("jinengjiemian/dengji"));
        Assert.Equal("Crop 10  Wood 10  Mine 10  Industry point 10  Oil 20", label("jinengjiemian/ziyuan/price"));
        r.execute("click jinengjiemian/upgrade");
        Dictionary<Income.Type, int> res = sim().resources;
        // These are the resources left after the upgrade.
        Assert.Equal(new[] { 40, 40, 30 }, new[] { res[Income.Type.corp], res[Income.Type.industry], res[Income.Type.water] });
        Assert.True(shown("jineng3/upgrade") && shown("jinengjiemian/use"));

        // Using the skill closes both panels and raises the tiles it can change: the desert tile
        // 13 ends up above the plain tile 3.
        r.execute("click jinengjiemian/use");
        r.run(0.5f);
        Assert.False(shown("jinengjiemian") || shown("techs"));
        Assert.True(tile(13).transform.localPosition.y > tile(3).transform.localPosition.y);
        // Tapping a tile the skill cannot change leaves it as it is and charges nothing. It also
        // lowers the raised tiles and shows the techs button again.
        r.execute("tap di3"); // plain: nothing to green, nothing paid
        Assert.Equal(T.Grass, tile(3).type);
        Assert.Equal(40, res[Income.Type.corp]);
        Assert.Equal(tile(3).transform.localPosition.y, tile(13).transform.localPosition.y, 3);
        Assert.True(shown("techs"));

        openSkill(r, "chengshi", 3);
        r.execute("click jinengjiemian/use");
        r.run(0.5f);
        r.execute("tap di13");
        Assert.Equal(T.Grass, tile(13).type);
        // Greening the desert costs 10 crop, 10 industry and 20 water: 40, 40, 30 becomes 30, 30,
        // 10.
        Assert.Equal(new[] { 30, 30, 10 }, new[] { res[Income.Type.corp], res[Income.Type.industry], res[Income.Type.water] });
    }

    [Fact]
    public void desertificationCountsDownShowsItsTargetAndTurnsItToDesert()
    {
        CommandRunner r = play("stage5"); // Desertification every 120 (on "stage4" these two upgrades win)
        build(r, (8, T.City2));
        give(50);
        openSkill(r, "chengshi", 1);
        r.execute("click jinengjiemian/upgrade");
        openSkill(r, "chengshi", 2);
        r.execute("click jinengjiemian/upgrade");
        r.execute("click exit");
        r.run(0.3f);
        Assert.Equal("Desertification", label("DisasterText/name"));
        // The 120 s countdown has already run for a few seconds since the stage started, so only
        // the "1:5" prefix is checked.
        Assert.StartsWith("1:5", label("DisasterText/time"));

        float[] before = Enumerable.Range(1, 25).Select(i => tile(i).transform.position.y).ToArray();
        // The first click previews the target: its tile rises by more than 0.5 and a grid light
        // appears. The second click lowers it again and clears the name.
        r.execute("click disasterBtn");
        Assert.Equal("Desertification", label("AnimationName"));
        Assert.Equal("Turn  land  into desert", label("AnimationName/Label"));
        // Single fails the test unless exactly one tile is raised.
        Building target = Enumerable.Range(1, 25).Where(i => tile(i).transform.position.y > before[i - 1] + 0.5f).Select(tile).Single();
        Assert.True(shown("GridLight(Clone)"));
        r.execute("click disasterBtn");
        Assert.Equal(before[target.getIndex() - 1], target.transform.position.y, 3);
        Assert.False(shown("GridLight(Clone)"));
        Assert.Equal("", label("AnimationName"));

        // Moves and zooms the camera away from the board. When the disaster plays, the camera is
        // expected to recentre to x 0 and size 4.3.
        Camera.main.transform.position = new Vector3(2, 1, -50);
        Camera.main.orthographicSize = 3;
        until(r, () => label("DisasterText/time") == "0:00", 120);
        Assert.True(shown("ToDesertEffect(Clone)"));
        Assert.Equal("Desertification", label("AnimationName"));
        Assert.False(shown("techs"));
        // The tile changes between 1.5 s and 2.1 s after the countdown hits zero. Afterwards techs
        // is shown again and the countdown restarts at the full 2:00.
        r.run(1.5f);
        Assert.NotEqual(T.Desert, target.type);
        Assert.Equal(0, Camera.main.transform.position.x, 2);
        Assert.Equal(4.3f, Camera.main.orthographicSize, 2);
        r.run(0.6f);
        Assert.Equal(T.Desert, target.type);
        Assert.True(shown("techs"));
        Assert.Equal("2:00", label("DisasterText/time"));
    }

    [Fact]
    public void skillsAreLockedDisabledOrAvailableByStageAndPrerequisites()
    {
        CommandRunner r = play("stage10");
        openSkill(r, "chengshi", 1);
        Assert.Equal("Prediction", label("jinengjiemian/mingzi"));
        // Unmet requirements hide the upgrade button and list the missing buildings instead.
        Assert.False(shown("jinengjiemian/upgrade"));
        Assert.Equal("Colony Lv.2", label("require/Sprite1/name"));
        Assert.False(shown("require/Sprite2"));
        openSkill(r, "guanchasuo", 1);
        Assert.Equal(new[] { "Colony Lv.2", "Observatory  Lv.1" }, new[] { label("require/Sprite1/name"), label("require/Sprite2/name") });
        openSkill(r, "guanchasuo", 4);
        // A skill the stage does not offer shows the "suo2" sprite and an empty name.
        Assert.Equal("suo2", GameObject.Find("jineng4").GetComponent<UIButton>().normalSprite);
        Assert.Equal("", label("jinengjiemian/mingzi"));
        r.execute("click exit");
        r.run(0.2f);
        Assert.True(!shown("jinengjiemian") && shown("techs"));

        // Building a Colony Lv.2 and an Observatory meets the requirements for both first skills,
        // but not Desert Greening.
        build(r, (20, T.City2), (22, T.Temple1));
        openSkill(r, "guanchasuo", 1);
        Assert.True(shown("jinengjiemian/upgrade") && !shown("jinengjiemian/require"));
        openSkill(r, "chengshi", 1);
        Assert.True(shown("jinengjiemian/upgrade"));
        openSkill(r, "chengshi", 3); // Desert Greening needs a Colony Lv.3
        Assert.Equal("Colony Lv.3", label("require/Sprite1/name"));

        r = play("stage8"); // this stage offers only its own production skills
        openSkill(r, "chengshi", 1);
        Assert.Equal("suo2", GameObject.Find("jineng1").GetComponent<UIButton>().normalSprite);
        openSkill(r, "gongchang", 1);
        Assert.Equal("Lumbering Engineering ", label("jinengjiemian/mingzi"));
        openSkill(r, "yanjiusuo", 1);   // the school tab has no skills of its own
        Assert.Equal("", label("jinengjiemian/mingzi"));
        Assert.Equal("suo2", GameObject.Find("jineng1").GetComponent<UIButton>().normalSprite);
    }

    [Fact]
    public void upgradeNeedsItsPriceAutoSkillsActAtOnceAndUseNeedsItsPrice()
    {
        CommandRunner r = play("stage15");
        build(r, (8, T.City3), (14, T.Farm1), (16, T.Factory1));
        Dictionary<Income.Type, int> res = sim().resources;
        res[Income.Type.corp] = 5;
        openSkill(r, "gongchang", 2);
        Assert.Equal("Agrotechnique", label("jinengjiemian/mingzi"));
        r.execute("click jinengjiemian/upgrade");
        // Crop at 5 is below the price, so nothing is charged and no upgrade marker appears.
        Assert.Equal(5, res[Income.Type.corp]);
        Assert.False(shown("jineng2/upgrade"));

        give(50);
        int income = IncomeManager.getIncomeMethod(tile(14)).num;
        r.execute("click jinengjiemian/upgrade");
        // The upgrade costs 20 crop (50 to 30). This skill has no use button: it raises the farm's
        // income by 2 at once.
        Assert.Equal(30, res[Income.Type.corp]);
        Assert.True(shown("jineng2/upgrade"));
        Assert.False(shown("jinengjiemian/use"));
        Assert.Equal(income + 2, IncomeManager.getIncomeMethod(tile(14)).num); // di8 (Colony on plain) and di13 (plain)

        give(50);
        openSkill(r, "chengshi", 5);
        r.execute("click jinengjiemian/upgrade");
        Assert.Equal("Crop 20  Wood 10  Mine 10  Industry point 20  Oil 20", label("jinengjiemian/ziyuan/price"));
        // With no crop the use cannot be paid: no tile is raised and the techs button stays
        // visible.
        res[Income.Type.corp] = 0;
        r.execute("click jinengjiemian/use");
        r.run(0.5f);
        Assert.True(shown("techs"));
        Assert.Equal(tile(3).transform.localPosition.y, tile(9).transform.localPosition.y, 3);
        // With no skill waiting, tapping the ocean selects it and opens the building menu.
        r.execute("tap di9"); // no skill waits for it: the ocean is selected as usual
        Assert.Equal(T.Water, tile(9).type);
        Assert.True(shown("BuildingMenu"));
    }

    [Fact]
    public void eachTerrainSkillActsOnlyOnItsTiles()
    {
        play("stage10");
        ISkill toGrass = SkillProperty.skillDetail[SkillModel.Type.ToGrass].action;
        ISkill toSea = SkillProperty.skillDetail[SkillModel.Type.ToSea].action;
        ISkill toLand = SkillProperty.skillDetail[SkillModel.Type.WaterToLand].action;
        // These are the tiles each skill would raise on stage10's untouched map.
        Assert.Equal(new[] { 23, 34 }, tiles(toGrass.getAvailableBuilinds()));
        Assert.Equal(new[] { 2, 3, 7, 10, 13, 16, 20, 23, 24, 28, 34 }, tiles(toSea.getAvailableBuilinds()));
        Assert.Equal(new[] { 8, 9, 14, 15, 29, 30 }, tiles(toLand.getAvailableBuilinds())); // 35, 36: no plain next to them

        // act on a tile outside the skill's list returns false and leaves the tile type unchanged.
        // On a listed tile it returns true and converts it.
        toLand.setModel(tile(35));
        Assert.False(toLand.act());
        toSea.setModel(tile(1));
        Assert.False(toSea.act());
        toGrass.setModel(tile(1));
        Assert.False(toGrass.act());
        Assert.Equal(new[] { T.Water, T.Grass }, new[] { tile(35).type, tile(1).type });
        toSea.setModel(tile(34));
        Assert.True(toSea.act());
        toLand.setModel(tile(29));
        Assert.True(toLand.act());
        Assert.Equal(new[] { T.Water, T.Grass }, new[] { tile(34).type, tile(29).type });
    }

    [Fact]
    public void desertificationPrefersBarePlainsAndEvaporationTakesOcean()
    {
        CommandRunner r = play("stage10");
        IDisaster fire = DisasterProperty.detail[DisasterModel.Type.Fire].action;
        IDisaster dry = DisasterProperty.detail[DisasterModel.Type.Dry].action;
        // Repeated 20 times so that every call is checked, in case the pick varies between calls.
        // On the untouched map the only pick expected is a plain.
        for (int i = 0; i < 20; i++) Assert.Equal(T.Grass, fire.getGrids(sim()).Single().type);

        List<(int, T)> change = new List<(int, T)> { (1, T.Farm1), (8, T.WaterMiner1) };
        // Turns every plain and ocean tile except 8 into desert, farms tile 1 and puts a water
        // miner on tile 8. This leaves only the farm, forests and mountains for the Fire pick and
        // tile 8 for the Dry pick.
        for (int i = 2; i <= 36; i++)
            if (i != 8 && (tile(i).type == T.Grass || tile(i).type == T.Water)) change.Add((i, T.Desert));
        build(r, change.ToArray());
        int[] land = { 1, 3, 6, 11, 12, 19, 31, 32 }; // the farm, forests and mountains
        for (int i = 0; i < 20; i++) Assert.Contains(fire.getGrids(sim()).Single().getIndex(), land);
        Assert.Equal(8, dry.getGrids(sim()).Single().getIndex());

        // Once tile 8 is desert, Dry has no tile to choose, and getResult gives a null target.
        tile(8).changeTo(T.Desert);
        Assert.Empty(dry.getGrids(sim()));
        Assert.Null(dry.getResult(sim(), new List<int>()).target);
    }

    [Fact]
    public void baseTemplesAndProtectedDrillingPlatformsCancelDisasters()
    {
        CommandRunner r = play("stage10");
        build(r, (20, T.City3), (22, T.Temple1));
        // A Temple next to the Colony defends tiles 21 and 22 against both disaster types.
        Assert.Equal(new[] { 21, 22 }, DisasterManager.getDefendGrids(DisasterModel.Type.Fire).Distinct().OrderBy(i => i).ToArray());
        Assert.Equal(new[] { 21, 22 }, DisasterManager.getDefendGrids(DisasterModel.Type.Dry).Distinct().OrderBy(i => i).ToArray());

        give(60);
        openSkill(r, "chengshi", 2);
        r.execute("click jinengjiemian/upgrade");
        openSkill(r, "guanchasuo", 3);
        Assert.Equal("Evaporation Protection", label("jinengjiemian/mingzi"));
        r.execute("click jinengjiemian/upgrade");
        r.execute("click exit");
        r.run(0.3f);
        float[] before = Enumerable.Range(1, 36).Select(i => tile(i).transform.position.y).ToArray();
        r.execute("click disasterBtn");
        Assert.Equal("Evaporation", label("AnimationName"));
        Building target = Enumerable.Range(1, 36).Where(i => tile(i).transform.position.y > before[i - 1] + 0.5f).Select(tile).Single();
        r.execute("click disasterBtn");
        build(r, (target.getIndex(), T.WaterMiner1));
        // With Evaporation Protection, a water miner on the previewed target adds its
        // MathTool.getGrids(6, 6, index) neighbourhood to the Dry defence only; Fire stays at 21
        // and 22.
        List<int> expected = MathTool.getGrids(6, 6, target.getIndex());
        expected.AddRange(new[] { 21, 22 });
        Assert.Equal(expected.Distinct().OrderBy(i => i), DisasterManager.getDefendGrids(DisasterModel.Type.Dry).Distinct().OrderBy(i => i));
        Assert.Equal(new[] { 21, 22 }, DisasterManager.getDefendGrids(DisasterModel.Type.Fire).Distinct().OrderBy(i => i).ToArray());

        // The defended target makes the disaster cancel instead: the Cancel effect appears and the
        // water miner survives.
        until(r, () => shown("Cancel(Clone)"), 100);
        r.run(0.5f);
        Assert.Equal(T.WaterMiner1, target.type);
        Assert.True(shown("techs"));
    }

    [Fact]
    public void countdownShowsTimeAndNameOnlyWhenPermittedPausesBehindPanelsAndCyclesThePlans()
    {
        CommandRunner r = play("stage11"); // Desertification every 80, then Evaporation every 85
        Assert.Equal(new[] { "", "" }, new[] { label("DisasterText/name"), label("DisasterText/time") });
        // Identification reveals only the disaster's name; Countdown also reveals the time left.
        SkillProperty.skillDetail[SkillModel.Type.Identification].action.act();
        Assert.Equal(new[] { "Desertification", "" }, new[] { label("DisasterText/name"), label("DisasterText/time") });
        SkillProperty.skillDetail[SkillModel.Type.Countdown].action.act();
        int left = secs(label("DisasterText/time"));
        Assert.InRange(left, 78, 80);
        r.run(3);
        Assert.Equal(left - 3, secs(label("DisasterText/time")));
        // While the techs panel is open the countdown is expected not to move.
        r.execute("click techs");
        r.run(0.2f);
        left = secs(label("DisasterText/time"));
        r.run(3);
        Assert.Equal(left, secs(label("DisasterText/time")));
        r.execute("click exit");

        // Each plan is followed about 2 s after zero by the next one at its full length: 85 s,
        // then back to 80 s.
        until(r, () => label("DisasterText/time") == "0:00", 80);
        r.run(2.2f);
        Assert.Equal(new[] { "Evaporation", "1:25" }, new[] { label("DisasterText/name"), label("DisasterText/time") });
        until(r, () => label("DisasterText/time") == "0:00", 90);
        r.run(2.2f);
        Assert.Equal(new[] { "Desertification", "1:20" }, new[] { label("DisasterText/name"), label("DisasterText/time") });
    }
}
