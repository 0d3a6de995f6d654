/*
 * FireDisaster variant aimed only at tiles whose terrain is Water.
 */
using UnityEngine;
using System.Collections.Generic;

public class Dry : FireDisaster {

	
	protected override void setModel()
	{
		effectType = Building.BuildingTypes.Water;
		avalableTypes.Add (Building.BuildingTypes.Water);
	}
	

	/// <summary>
	/// Returns false whatever the list holds.
	/// </summary>
	protected override bool checkCandidate(List<int> candidate)
	{
		return false;
	}

	/// <summary>
	/// Collects getIndex of each building whose terrain maps to effectType, including built types
	/// on Water.
	/// </summary>
	protected override List<int> addCandiate()
	{
		int siz = sim.allBuildings.Count;
		List<int> candidate = new List<int>();
		for (int i = 0; i < siz; i++) {
			if(BuildProperty.getTerrain(sim.allBuildings[i].type) == effectType) {
				candidate.Add(sim.allBuildings[i].getIndex());
			}
		}
		return candidate;
	}
}
