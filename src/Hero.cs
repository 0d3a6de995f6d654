/*
 * Serializable hero that implements IUnit. Its combat stats live in unit, and a private hp field
 * tracks health during a fight. init must run before a battle to copy unit.hp into it.
 */
using UnityEngine;
[System.Serializable]
public class Hero : IUnit
{

    public BattleUnit unit;
    public string name;
    public int id;
    public int pos;//位置
    private int hp;//当前血量
    public string pic;
    //基础属性
    public int baseHp;
    public int baseSpeed;
    public int baseAttack;
    public int price;//价格
    public int salary;//零钱
    public int lv;//等级

    public BattleUnit getUnit()
    {
        return unit;
    }
    //战斗初始化
    public void init()
    {
        hp = unit.hp;
    }
    public int hurt(int damage)
    {
        // hp has no floor at zero. For example, hp 5 hit for 8 returns -3, which BattleLogic
        // treats as dead.
        this.hp = this.hp - damage;
        return hp;
    }
    public int getHp()
    {
        return hp;
    }

    public int getPos()
    {
        return pos;
    }

    public void setPos(int index)
    {
        this.pos = index;
    }
}
