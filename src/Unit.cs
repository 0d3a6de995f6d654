/*
 * A stack of num identical units: bu holds per-unit hp and attack, hp is the front unit's
 * remaining hp, and init must rerun after bu changes.
 */
using System;

public class Unit :IUnit 
{

	public BattleUnit bu = new BattleUnit();
	public enum Type{
		Infantry = 0,
		Cannon = 1,
		Tank = 2,
		Dog = 3,
		Koushui = 4,
		DaNui = 5
	}
	
	public string name;
	public string des;
	
	public string pic ="Prefabe/Pics/Monster/101";
	
	private int hp;
	
	private int pos;
	
	public int num ;
	
	private int singelDamage;

	public Type type;

	public void init(){
		hp = bu.hp;
		singelDamage = bu.attack;
	}
	/// <summary>
	/// Example: per-unit hp 10, num 3, hp 4, damage 15: one unit dies, leaving 5 damage, which 4 hp
	/// cannot absorb, so hp becomes 9 and num becomes 1.
	/// </summary>
	public int hurt(int damage){
		int desNum  = damage / bu.hp;

		num -= desNum;
		if(num <= 0)
		{
			num = hp = 0;
			return getHp();
		}
		int damageLeft = damage - desNum * bu.hp;
		if(hp > damageLeft)
		{
			hp -= damageLeft;
		}
		else{
			hp = hp + bu.hp;
			hp -= damageLeft;
			num--;
		}
		if(num <= 0)
			num = hp = 0;
		
		return getHp();

	}
	public int getPos()
	{
		return pos;
	}
	public int getHp()
	{
		return hp;
	}

	public void setPos(int index){
		pos = index;
	}

	public BattleUnit getUnit()
	{
		bu.attack = num * singelDamage;
		return bu;
	}
	

	
}
