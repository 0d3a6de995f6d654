/*
 * Pairs a disaster type with a repeat count, both set at construction.
 */
using UnityEngine;

public class DisasterPlan {
	public DisasterModel.Type type;
	public int repeatTime;
	
	public DisasterPlan(DisasterModel.Type type, int repeatTime){
		this.type = type;
		this.repeatTime = repeatTime;
	}
}
