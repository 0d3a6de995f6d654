/*
 * Income record holding a resource Type and an amount, set through either constructor.
 */
using UnityEngine;

public class Income  {
	
	public Type type;
	public int num;
	public enum Type
	{
		None,
		corp,
		wood,
		water,
		mine,
		industry,
		population,
		science,
	}

	public Income() {
		
	}
	
	public Income(Type type, int num) {
		this.type = type;
		this.num = num;
	}
}
