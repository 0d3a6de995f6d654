/*
 * Data holder pairing a disaster type with a defender class and a length, set by its constructor.
 */
using UnityEngine;

public class DefendDisaster {
	public string defenderClass;
	public int length;
	public DisasterModel.Type disaterType;
	public DefendDisaster(DisasterModel.Type disaterType, string defenderClass, int length) {
		this.defenderClass = defenderClass;
		this.disaterType = disaterType;
		this.length = length;
	}
}
