/*
 * Serializable monster that implements IUnit. init copies unit.hp into the public hp field, and
 * hurt subtracts the damage and returns what remains, which can be negative.
 */
using UnityEngine;

[System.Serializable]
public class Monster:IUnit {
    public int hp;//当前HP
    public BattleUnit unit;
    public string name="goblin";
    public int pos;//位置
    public string pic;
    public int lv;

    public BattleUnit getUnit()
    {
        return unit;
    }

    public void init()
    {
        hp = unit.hp;
    }
    public int hurt(int damage)
    {
        this.hp = this.hp - damage;
        return hp;
    }

    public int getPos()
    {
        return pos;
    }

    public int getHp()
    {
        return hp;
    }

    public void setPos(int index)
    {
        this.pos = index;
    }
}
