using System;
using System.Collections.Generic;

public class EnemyList  {
	
	public int id;
	public List<UnitSequnce> units = new List<UnitSequnce>();
	/// <summary>
	/// num is the unit count; pos is the formation position.
	/// </summary>
	internal void add(Unit.Type type, int num)
	{
		units.Add(new UnitSequnce(type, num));
	}

	internal void add(Unit.Type type, int num, int pos)
	{
		units.Add(new UnitSequnce(type, num, pos));
	}
}
