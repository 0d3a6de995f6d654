/*
 * Weapon stats record with type and elemental attribute enums; the constructor sets seven fields
 * and leaves hpIncrease, speed and magic at their defaults.
 */
using UnityEngine;

public class Weapon  {
	public int id;
	public int damage;
	public int durable;
	public int quality;
	public int level;
	public float hpIncrease;
	public int speed;
	public Weapon.Type type;
	public Weapon.Attribute attribute;
	public int magic;

	public enum Type{
		None,
		Sword,
		Bow,
		Axe,
		Wand,
		Rifle,
		Cannon,
		TankGun,
		Bite,
		Split,
	}
	public enum Attribute{
		Normal,
		Fire,
		Water,
		Holy,
		Evil,
	}
	
	public Weapon(int id, int damage, int durable, int quality, int level, Weapon.Type type, Weapon.Attribute attribute){
		this.id = id;
		this.damage = damage;
		this.durable = durable;
		this.quality = quality;
		this.level = level;
		this.type = type;
		this.attribute = attribute;
	}
	
}
