/*
 * Records whether a disaster took effect and on which Building.
 */
using UnityEngine;

public class DisasterResult {
	public Building target;
	public bool isWork;
	
	public DisasterResult(bool isWork, Building target){
		this.isWork = isWork;
		this.target = target;
	}
}
