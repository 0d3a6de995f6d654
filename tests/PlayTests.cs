/*
 * Tests that play the game scene through the host's CommandRunner with "tap", "click" and
 * "guiclick" commands and run(seconds), then read the Sim's resource dictionary, the tile types
 * and the UILabel texts of menus and the resource bar. play() also serves GoalTests: it resets the
 * world, sets the static Sim.StageIndex before the game scene starts, throws the runner's output
 * away into a StringWriter and closes the mission panel. set() calls changeTo directly, so it
 * skips the menus and their prices, while build() goes through the menus and pays.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Played through the host: build, upgrade and destroy, income and storage.</summary>
public class PlayTests
{
    /// <summary>The stage's game scene through the host, mission panel closed.</summary>
    public static CommandRunner play(int stage)
    {
        World.fresh();
        Scenes.register();
        CommandRunner runner = new CommandRunner(new StringWriter());
        Sim.StageIndex = stage;
        runner.start("game");
        runner.execute("click renwukuang/exit");
        return runner;
    }

    /// <summary>
    /// Each call looks up by name, so after a new play these helpers find the new scene's objects.
    /// </summary>
    public static Sim sim() { return GameObject.Find("Sim").GetComponent<Sim>(); }
    public static Building tile(int i) { return GameObject.Find("di" + i).GetComponent<Building>(); }
    public static string text(string path) { return GameObject.Find(path).GetComponent<UILabel>().text; }

    /// <summary>Tap a tile, pick a choice of the menu it opens, wait for the construction.</summary>
    static void build(CommandRunner r, int i, string button)
    {
        // Tapping a grass tile opens the BuildingMenu, and tapping a built tile opens the
        // UpgradeMenu; 3.5 s covers the three-tick construction.
        r.execute("tap di" + i);
        r.execute("click " + button);
        r.run(3.5f);
    }

    [Fact]
    public void buildOnGrassPaysAndTakesThreeTicks()
    {
        CommandRunner r = play(1);
        r.execute("tap di7");
        Assert.Equal("Colony Lv.1", text("BuildingMenu/choice1/name"));
        Assert.Equal("Crop 10", text("BuildingMenu/choice1/price"));
        Assert.Null(GameObject.Find("BuildingMenu/choice2"));
        r.execute("click BuildingMenu/choice1");
        // Stage 1 starts with 50 crops, and the Colony costs 10, leaving 40.
        Assert.Equal(40, sim().resources[Income.Type.corp]);
        // During construction the tile is still Grass and carries the building animation, and
        // tapping it opens no menu. After 3.5 s it is City1, and population goes up by 3.
        Assert.Equal(Building.BuildingTypes.Grass, tile(7).type);
        Assert.NotNull(tile(7).transform.Find("BuildingAnimation(Clone)"));
        r.execute("tap di7");
        Assert.Null(GameObject.Find("BuildingMenu"));
        r.run(3.5f);
        Assert.Equal(Building.BuildingTypes.City1, tile(7).type);
        Assert.Equal(3, sim().resources[Income.Type.population]);
        Assert.Equal("3", text("ResourceBarView/population/Label"));

        r.execute("tap di8");
        Assert.Equal("Farm Lv.1", text("BuildingMenu/choice2/name"));
        r.execute("tap di4");
        Assert.Equal("Forest", text("BuildingMenu/title"));
        Assert.Equal("Lumber Lv.1", text("BuildingMenu/choice1/name"));
        // A GUI click at (5, 5), away from the menu, closes it.
        r.execute("guiclick 5 5");
        Assert.Null(GameObject.Find("BuildingMenu"));

        // A Colony that the map starts with pays its population once.
        World.fresh();
        Scenes.register();
        ((GameObject)Resources.Load("maps/map1")).transform.Find("di7").GetComponent<Building>().type = Building.BuildingTypes.City1;
        new CommandRunner(new StringWriter()).start("game");
        Assert.Equal(StageProperty.getStageResource(0)[Income.Type.population] + 3, sim().resources[Income.Type.population]);
    }

    [Fact]
    public void upgradeMenuShowsBonusAndPriceUpgradesAndDestroyRefunds()
    {
        CommandRunner r = play(1);
        build(r, 7, "BuildingMenu/choice1");
        build(r, 8, "BuildingMenu/choice2");
        r.execute("tap di8");
        Assert.Equal("Farm Lv.1", text("UpgradeMenu/Detail/name"));
        // The Farm1 detail shows its output, the upgrade price with wood marked red because there
        // is none, and the building's icon sprite.
        Assert.StartsWith("Produce 4(+1) food/4s", text("UpgradeMenu/Detail/Label"));
        Assert.Equal(ViewProperty.buildingView[Building.BuildingTypes.Farm1].building + "icon",
            GameObject.Find("UpgradeMenu/Detail/icon").GetComponent<UISprite>().spriteName);
        Assert.Equal("Crop 5  [ff0000]Wood 5[-]  Population 1", text("UpgradeMenu/Resource/price"));
        r.execute("click UpgradeMenu/Resource/upgrade");
        // Corp is still 35 after paying 10 for the Colony and 5 for the Farm, so the upgrade that
        // is short of wood spent nothing.
        Assert.Equal(35, sim().resources[Income.Type.corp]);

        sim().resources[Income.Type.wood] = 5;
        r.execute("click UpgradeMenu/Resource/upgrade");
        Assert.Null(GameObject.Find("UpgradeMenu"));
        // With 5 wood the upgrade pays Crop 5 and Population 1, leaving 30 and 1, and the menu
        // closes.
        Assert.Equal(30, sim().resources[Income.Type.corp]);
        Assert.Equal(1, sim().resources[Income.Type.population]);
        r.run(3.5f);
        Assert.Equal(Building.BuildingTypes.Farm2, tile(8).type);

        r.execute("tap di8");
        r.execute("click UpgradeMenu/Detail/destroy");
        Assert.Equal(Building.BuildingTypes.Grass, tile(8).type);
        Assert.NotNull(GameObject.Find("exp(Clone)"));
        // Destroying Farm2 turns the tile back into Grass with an explosion and returns population
        // to 3; destroying the Colony then takes its 3 away, leaving 0.
        Assert.Equal(3, sim().resources[Income.Type.population]);

        r.execute("tap di7");
        r.execute("click UpgradeMenu/Detail/destroy");
        Assert.Equal(0, sim().resources[Income.Type.population]);
        Assert.Equal("0", text("ResourceBarView/population/Label"));
    }

    [Fact]
    public void incomeEveryFourTicksWithNeighbourBuffCappedByStorage()
    {
        CommandRunner r = play(2);
        build(r, 7, "BuildingMenu/choice1");
        build(r, 3, "BuildingMenu/choice2");
        // On stage 2 the crop cap is 30. One four-tick period adds 6, taking 15 to 21, and 20 more
        // ticks fill up to the cap and stop there. Wood reads "5/0" because nothing gives wood
        // storage.
        Assert.Equal("15/30", text("ResourceBarView/corp/Label"));
        r.run(4);
        Assert.Equal(21, sim().resources[Income.Type.corp]);
        Assert.Equal("21/30", text("ResourceBarView/corp/Label"));
        r.run(20);
        Assert.Equal(30, sim().resources[Income.Type.corp]);
        Assert.Equal("5/0", text("ResourceBarView/wood/Label"));
        Assert.Equal(2, sim().resources[Income.Type.population]);
    }

    static void set(CommandRunner r, Building.BuildingTypes type, params int[] tiles)
    {
        foreach (int i in tiles) tile(i).changeTo(type);
        r.run(3.5f);
    }

    [Fact]
    public void priceScalesOnlyThePopulationByTheClassCountAndShortPricesBuyNothing()
    {
        List<Income> price = BuildProperty.getPrice(Building.BuildingTypes.Factory1, 2);
        // Only the third entry, population, grows with the class count: 3 with none and 5 with
        // two. The first two stay at 10, and City1 with four already placed still costs 10 crops.
        Assert.Equal(new[] { 10, 10, 5 }, price.ConvertAll(i => i.num));
        Assert.Equal(3, BuildProperty.getPrice(Building.BuildingTypes.Factory1, 0)[2].num);
        Assert.Equal(10, BuildProperty.getPrice(Building.BuildingTypes.City1, 4)[0].num);

        CommandRunner r = play(1);
        build(r, 7, "BuildingMenu/choice1");
        build(r, 8, "BuildingMenu/choice2");
        r.execute("tap di3");
        // The second farm costs 2 population and brings it to 0. A third would need 3, shown in
        // red, and clicking it builds nothing, so tile 11 stays Grass.
        Assert.Equal("Crop 5  Population 2", text("BuildingMenu/choice2/price"));
        r.execute("click BuildingMenu/choice2");
        r.run(3.5f);
        Assert.Equal(0, sim().resources[Income.Type.population]);
        r.execute("tap di11");
        Assert.Equal("Crop 5  [ff0000]Population 3[-]", text("BuildingMenu/choice2/price"));
        r.execute("click BuildingMenu/choice2");
        r.run(3.5f);
        Assert.Equal(Building.BuildingTypes.Grass, tile(11).type);
        Assert.Equal(0, sim().resources[Income.Type.population]);
    }

    [Fact]
    public void storageComesFromNonCityBuildingsByLevelAndBuffsFromNeighboursAndSkills()
    {
        // Storage per type: Base 10, Farm1 20, Lumber2 40, Miner3 70, and Factory1 to 3 give 30,
        // 60 and 100.
        Assert.Equal(new[] { 10, 20, 40, 70, 30, 60, 100 }, new[] { Building.BuildingTypes.Base, Building.BuildingTypes.Farm1,
            Building.BuildingTypes.Lumber2, Building.BuildingTypes.Miner3, Building.BuildingTypes.Factory1,
            Building.BuildingTypes.Factory2, Building.BuildingTypes.Factory3 }.Select(IncomeProperty.getStore));
        CommandRunner r = play(1);
        set(r, Building.BuildingTypes.City3, 3);
        set(r, Building.BuildingTypes.Farm2, 8);
        set(r, Building.BuildingTypes.Lumber1, 4);
        // The crop cap of 50 and the wood cap of 20 come from the non-city buildings; City3 adds
        // nothing to them.
        Assert.Equal(50, IncomeManager.getStroage(Income.Type.corp));
        Assert.Equal(20, IncomeManager.getStroage(Income.Type.wood));
        Assert.Equal("50/50", text("ResourceBarView/corp/Label"));
        // Farm2 on 8 yields 4, and Lumber1 on 4 yields 7; Temple3 gives Miners a buff of 3 but
        // gives Farms nothing.
        Assert.Equal(4, IncomeManager.getIncomeMethod(tile(8)).num);
        Assert.Equal(7, IncomeManager.getIncomeMethod(tile(4)).num);
        Assert.Equal(0, IncomeProperty.getBuff(Building.BuildingTypes.Temple3, "Farm"));
        Assert.Equal(3, IncomeProperty.getBuff(Building.BuildingTypes.Temple3, "Miner"));

        // Each PlusGrass skill raises the farm's yield by 1: 4, then 5, then 6.
        SkillProperty.skillDetail[SkillModel.Type.PlusGrass].action.act();
        Assert.Equal(5, IncomeManager.getIncomeMethod(tile(8)).num);
        SkillProperty.skillDetail[SkillModel.Type.PlusGrass2].action.act();
        Assert.Equal(6, IncomeManager.getIncomeMethod(tile(8)).num);

        // From 48, the next period stops at the cap of 50 instead of reaching 54, and the period
        // after adds nothing. The population of 20 comes from City3.
        sim().resources[Income.Type.corp] = 48;
        r.run(4);
        Assert.Equal(50, sim().resources[Income.Type.corp]);
        r.run(4);
        Assert.Equal(50, sim().resources[Income.Type.corp]);
        Assert.Equal(20, sim().resources[Income.Type.population]);
        // After a new play, the buff query returns 0 again, so the skill effects above do not
        // carry into the next game.
        play(1);
        Assert.Equal(0, IncomeProperty.getBuff(Building.BuildingTypes.Grass, "Farm"));
    }

    [Fact]
    public void destroyRefundsTheChainsPopulationCountingTheOthersOfItsClass()
    {
        CommandRunner r = play(1);
        set(r, Building.BuildingTypes.Farm1, 3);
        set(r, Building.BuildingTypes.Farm3, 8);
        r.execute("tap di8");
        // A Farm3 shows no upgrade section, and destroying it refunds the whole chain's
        // population, 0 to 4, while another farm still exists. Destroying that Farm1 adds 1 more,
        // making 5.
        Assert.Null(GameObject.Find("UpgradeMenu/Resource"));
        r.execute("click UpgradeMenu/Detail/destroy");
        Assert.Equal(4, sim().resources[Income.Type.population]);
        r.execute("tap di3");
        r.execute("click UpgradeMenu/Detail/destroy");
        Assert.Equal(5, sim().resources[Income.Type.population]);
        Assert.Equal("5", text("ResourceBarView/population/Label"));
    }
}
