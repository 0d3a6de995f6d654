using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Build menu of a bare tile: the terrain's name and up to four choices "choice1".."choice4", each
/// with its name and price. Picking one closes the menu and dispatches "Click" with its index.
/// </summary>
public class BuildingMenu : NGUIpanel {
	EventDispatcher ed = new EventDispatcher();
	List<Building.BuildingTypes> canBuild;

	protected override void init() {
		for (int i = 0; i < 4; i++) {
			int index = i;
			setHandle("choice" + (i + 1), () => choose(index));
		}
	}

	public EventDispatcher setMenu(List<Building.BuildingTypes> canBuild, Building.BuildingTypes terrain, Dictionary<Income.Type, int> resources) {
		this.canBuild = canBuild;
		mapping(BuildProperty.BuildingDetail[terrain].name, "title");
		for (int i = 0; i < 4; i++) {
			if (i < canBuild.Count) {
				show("choice" + (i + 1));
				mapping(BuildProperty.BuildingDetail[canBuild[i]].name, "choice" + (i + 1) + "/name");
			} else {
				hide("choice" + (i + 1));
			}
		}
		updateResource(resources);
		return ed;
	}

	/// <summary>
	/// Prices grow with the buildings of the same class already on the map.
	/// </summary>
	internal void updateResource(Dictionary<Income.Type, int> resources) {
		for (int i = 0; i < canBuild.Count; i++) {
			List<Income> price = BuildProperty.getPrice(canBuild[i], BuildingManager.getSameBuildingNumber(canBuild[i]));
			mapping(PriceBar.getText(price, resources), "choice" + (i + 1) + "/price");
		}
	}

	void choose(int index) {
		gameObject.SetActive(false);
		ed.dispatchEvent(new Occurrence("Click", index));
	}
}
