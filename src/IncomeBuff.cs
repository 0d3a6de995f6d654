/*
 * Holds a buff amount and the building classes it applies to.
 */
using UnityEngine;
using System.Collections.Generic;

public class IncomeBuff {

	public int num;
	public List<string> effectBuildingClass = new List<string>();

}
