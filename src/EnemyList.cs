using System;
using System.Collections.Generic;

public class EnemyList  {
	
	public int id;
	public List<UnitSequnce> units = new List<UnitSequnce>();
	/// <summary>
	/// p is the unit count; p_3 is the formation position.
	/// </summary>
	internal void add(Unit.Type type, int p)
	{
		units.Add(new UnitSequnce(type, p));
	}

	internal void add(Unit.Type type, int p, int p_3)
	{
		units.Add(new UnitSequnce(type, p, p_3));
	}
}
