using System.Collections.Generic;
using Xunit;

public class BattleTests
{
    static Unit unit(int pos, int num, int hp, int attack, int speed, Weapon.Type type)
    {
        Unit u = new Unit();
        u.num = num;
        u.bu = new BattleUnit { hp = hp, attack = attack, speed = speed, type = type };
        u.init();
        u.setPos(pos);
        return u;
    }

    [Fact]
    public void strongerArmyWinsAndTheSequenceEndsWithADeath()
    {
        World.fresh();
        BattleLogic logic = new BattleLogic();
        List<IUnit> mine = new List<IUnit> { unit(0, 10, 10, 5, 3, Weapon.Type.Rifle) };
        List<IUnit> theirs = new List<IUnit> { unit(0, 2, 10, 5, 1, Weapon.Type.TankGun) };
        logic.startBattle(mine, theirs);
        Assert.True(logic.isWin);
        ActionSequence last = logic.actionSequence[logic.actionSequence.Count - 1];
        Assert.Equal("Dead", last.action);
        Assert.False(last.isPlayer);
    }

    /// <summary>The recorded steps after the opening quantities, as "P3 Critical>2", "E2 Hurt 20"...</summary>
    static string steps(BattleLogic logic)
    {
        List<string> all = new List<string>();
        foreach (ActionSequence a in logic.actionSequence)
            if (a.action != "ShowQuantity" && a.action != "Stop")
                all.Add((a.isPlayer ? "P" : "E") + a.actor + " " + a.action + (a.reciver >= 0 ? ">" + a.reciver : a.action.EndsWith("Hurt") ? " " + a.arg : ""));
        return string.Join(", ", all);
    }

    [Fact]
    public void fastestActsFirstAndHitsTheNearestTargetLowerPlaceFirstDoubledByItsCounter()
    {
        World.fresh();
        BattleLogic logic = new BattleLogic();
        // Speed 9 acts before 5 before 1. The enemy at 2 has players at 1 and 3 and takes 1;
        // rifles beat cannons (double damage, "Critical"), cannons don't beat rifles.
        logic.startBattle(new List<IUnit> { unit(1, 1, 100, 3, 1, Weapon.Type.Rifle), unit(3, 2, 100, 5, 9, Weapon.Type.Rifle) },
            new List<IUnit> { unit(2, 1, 100, 4, 5, Weapon.Type.Cannon) });
        Assert.StartsWith("P3 Critical>2, E2 CriticalHurt 20, E2 Attack>1, P1 Hurt 4, P1 Critical>2, E2 CriticalHurt 6, P3 Critical>2", steps(logic));
    }

    [Fact]
    public void theDeadLeaveTheOrderAndTheSideLeftStandingWins()
    {
        World.fresh();
        BattleLogic logic = new BattleLogic();
        // Attack is the count times the unit's attack; the first hit kills the enemy at 0, which
        // acts no more, and the player's next hits go to the enemy at 2.
        logic.startBattle(new List<IUnit> { unit(0, 2, 10, 3, 2, Weapon.Type.Rifle) },
            new List<IUnit> { unit(0, 1, 5, 1, 1, Weapon.Type.Rifle), unit(2, 1, 10, 4, 1, Weapon.Type.Rifle) });
        Assert.Equal("P0 Attack>0, E0 Hurt 6, E0 Dead, E2 Attack>0, P0 Hurt 4, P0 Attack>2, E2 Hurt 6, "
            + "E2 Attack>0, P0 Hurt 4, P0 Attack>2, E2 Hurt 6, E2 Dead", steps(logic));
        Assert.True(logic.isWin);

        logic = new BattleLogic();
        logic.startBattle(new List<IUnit> { unit(0, 1, 5, 1, 1, Weapon.Type.Rifle) },
            new List<IUnit> { unit(3, 1, 10, 9, 1, Weapon.Type.Rifle) });
        Assert.Equal("P0 Attack>3, E3 Hurt 1, E3 Attack>0, P0 Hurt 9, P0 Dead", steps(logic));
        Assert.False(logic.isWin);
    }
}
