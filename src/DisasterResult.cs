using UnityEngine;

/// <summary>
/// Whether a disaster took effect on the given building.
/// </summary>
public class DisasterResult {
	public Building index;
	public bool isWork;
	
	public DisasterResult(bool isWork, Building index){
		this.isWork = isWork;
		this.index = index;
	}
}
