/*
 * Tests the battle data types directly, with no more scene than each test builds. It covers
 * BattleLevel's cost table and its save and load, the hp that Hero and Monster keep apart from
 * their unit, and BattleDataView's labels. Each test starts from World.fresh. monster builds an
 * initialised rifle monster, so its hp is ready to use.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>The battle data classes, BattleLevel's cost and save, Hero, Monster and the view of
/// a unit's data.</summary>
public class BattleDataTests
{
    static Monster monster(string name, int hp, int attack, int speed)
    {
        Monster m = new Monster { name = name, unit = new BattleUnit { hp = hp, attack = attack, speed = speed, type = Weapon.Type.Rifle } };
        m.init();
        return m;
    }

    [Fact]
    public void aLevelCostsItsTableEntryAndItsSaveLoadsBackRewardsAndFirstWave()
    {
        World.fresh();
        BattleLevel level = new BattleLevel();
        // setCost takes an index into WeaponProperty.CostEnList: index 4 gives an enCost of 7, and
        // the table's length is already past its end.
        level.setCost(4);
        Assert.Equal(7, level.enCost);
        Assert.Throws<IndexOutOfRangeException>(() => level.setCost(WeaponProperty.CostEnList.Length));

        level.rewards.AddRange(new[] { 3, 5 });
        level.battles.Add(new List<IUnit> { monster("goblin", 20, 4, 2), monster("orc", 30, 6, 1) });
        level.battles.Add(new List<IUnit> { monster("troll", 90, 9, 1) });
        // The goblin drops from 20 to 15 before saving, and the loaded copy must keep 15.
        level.battles[0][0].hurt(5);
        FileHandler.write("level", new BattleLevelSave(level, new DateTime(2030, 1, 2)));
        BattleLevelSave save = (BattleLevelSave)FileHandler.load("level", typeof(BattleLevelSave));
        Assert.Equal(new DateTime(2030, 1, 2), save.updateTime);

        BattleLevel loaded = new BattleLevel { name = "kept", lv = 2 };
        // BattleLevelSave.load is reached by reflection. It fills the level it is given and leaves
        // that level's name and lv alone.
        EventTimerTests.call(typeof(BattleLevelSave), null, "load", save, loaded);
        Assert.Equal(new[] { 3, 5 }, loaded.rewards);
        // Only the first wave comes back; the troll's battle is not loaded.
        Assert.Single(loaded.battles);
        Assert.Equal(new[] { "goblin", "orc" }, loaded.battles[0].ConvertAll(u => ((Monster)u).name));
        Assert.Equal(new[] { 15, 30 }, loaded.battles[0].ConvertAll(u => u.getHp()));
        Assert.Equal(6, loaded.battles[0][1].getUnit().attack);
        Assert.Equal("kept", loaded.name);
        Assert.Equal(2, loaded.lv);

        level.battles[0].Add(new Hero { unit = new BattleUnit { hp = 1 } });
        // The save casts each unit to Monster, so a level holding a Hero can't be saved.
        Assert.Throws<InvalidCastException>(() => new BattleLevelSave(level, DateTime.Now));
    }

    [Fact]
    public void heroesAndMonstersTakeTheirHpFromTheirUnitAndGoBelowZero()
    {
        World.fresh();
        Hero hero = new Hero { name = "knight", unit = new BattleUnit { hp = 12, attack = 5, speed = 3 } };
        // A hero's hp is 0 until init copies it from its unit. hurt returns what is left and goes
        // below zero: 12 − 8 = 4, then 4 − 10 = −6.
        Assert.Equal(0, hero.getHp());
        hero.init();
        Assert.Equal(12, hero.getHp());
        Assert.Equal(4, hero.hurt(8));
        Assert.Equal(-6, hero.hurt(10));
        hero.setPos(2);
        Assert.Equal(2, hero.getPos());
        Assert.Same(hero.unit, hero.getUnit());

        Monster m = monster("goblin", 9, 2, 1);
        // monster already ran init, so 9 − 10 = −1; a second init restores the full 9.
        Assert.Equal(-1, m.hurt(10));
        m.init();
        Assert.Equal(9, m.getHp());
    }

    [Fact]
    public void theDataViewMapsAUnitsHpNameAttackAndSpeedToItsLabels()
    {
        World.fresh();
        GameObject go = new GameObject("data");
        foreach (string child in new[] { "hp", "name", "atk", "speed" })
            new GameObject(child).AddComponent<LabelPanel>().transform.parent = go.transform;
        BattleDataView view = go.AddComponent<BattleDataView>();
        Func<string, string> label = n => go.transform.Find(n).GetComponent<LabelPanel>().label;

        // The hp label shows the number passed in, 17, not the unit's 20; the other three labels
        // come from the unit.
        view.init(monster("goblin", 20, 4, 2), 17);
        Assert.Equal(new[] { "17", "goblin", "4", "2" }, new[] { label("hp"), label("name"), label("atk"), label("speed") });
        view.init(new Hero { name = "knight", unit = new BattleUnit { hp = 12, attack = 5, speed = 3 } }, 12);
        Assert.Equal(new[] { "12", "knight", "5", "3" }, new[] { label("hp"), label("name"), label("atk"), label("speed") });
    }
}
