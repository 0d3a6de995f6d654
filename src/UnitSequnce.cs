/*
 * Type, count and formation position of one group in an enemy list; the two-argument constructor
 * leaves pos at 0.
 */
using System;

public class UnitSequnce 
{
	public Unit.Type type;
	public int num;
	public int pos;
	public UnitSequnce(Unit.Type type, int num)
	{
		this.type = type;
		this.num = num;
		
	}
	public UnitSequnce(Unit.Type type, int num, int pos)
	{
		this.pos = pos;
		this.type = type;
		this.num = num;
	}
}
