using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Desertification: picks one tile and turns it into desert unless the tile is defended. Bare
/// tiles of effectType come first; when checkCandidate rejects them, addCandiate gives the tiles
/// whose terrain is one of avalableTypes, whatever is built on them.
/// </summary>
public class FireDisaster : IDisaster {
	protected Sim sim;
	protected Building.BuildingTypes effectType;
	protected List<Building.BuildingTypes> avalableTypes = new List<Building.BuildingTypes>();
	Building target;

	public FireDisaster(){
		setModel();
	}

	protected virtual void setModel()
	{
		effectType = Building.BuildingTypes.Grass;
		avalableTypes.Add(Building.BuildingTypes.Grass);
		avalableTypes.Add(Building.BuildingTypes.Wood);
		avalableTypes.Add(Building.BuildingTypes.Mountain);
	}

	/// <summary>
	/// Takes the bare tiles of effectType when there is one.
	/// </summary>
	protected virtual bool checkCandidate(List<int> candidate)
	{
		return candidate.Count > 0;
	}

	protected virtual List<int> addCandiate()
	{
		List<int> candidate = new List<int>();
		for (int i = 0; i < sim.allBuildings.Count; i++) {
			if(avalableTypes.Contains(BuildProperty.getTerrain(sim.allBuildings[i].type))) {
				candidate.Add(sim.allBuildings[i].getIndex());
			}
		}
		return candidate;
	}

	/// <summary>
	/// Chooses the tile the next strike hits and returns it alone; empty when there is none.
	/// </summary>
	public List<Building> getGrids(Sim sim)
	{
		this.sim = sim;
		List<int> candidate = new List<int>();
		for (int i = 0; i < sim.allBuildings.Count; i++) {
			if(sim.allBuildings[i].type == effectType) {
				candidate.Add(sim.allBuildings[i].getIndex());
			}
		}
		if(!checkCandidate(candidate)) {
			candidate = addCandiate();
		}
		target = null;
		List<Building> grids = new List<Building>();
		if(candidate.Count > 0) {
			target = GameObject.Find("di" + candidate[Random.Range(0, candidate.Count)]).GetComponent<Building>();
			grids.Add(target);
		}
		return grids;
	}

	/// <summary>
	/// The tile chosen by getGrids; it works unless the tile is among the defended grids.
	/// </summary>
	public DisasterResult getResult(Sim sim, List<int> girds)
	{
		this.sim = sim;
		if(target == null) {
			return new DisasterResult(false, null);
		}
		return new DisasterResult(!girds.Contains(target.getIndex()), target);
	}

	public void action(Building tile)
	{
		tile.changeTo(Building.BuildingTypes.Desert);
	}
}
