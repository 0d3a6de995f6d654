/// <summary>
/// Serializable combat stats (attack, hp, speed, weapon type) for any unit.
/// </summary>
[System.Serializable]
//不区分英雄和怪物
public class BattleUnit
{
    public int attack;
    public int hp;
    public int speed;
    public Weapon.Type type;

}
