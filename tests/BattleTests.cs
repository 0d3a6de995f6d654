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
}
