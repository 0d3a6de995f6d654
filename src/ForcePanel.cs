using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The army: a row "unit1", "unit2"... per unit with its icon, name, count, price and buy button.
/// </summary>
public class ForcePanel : NGUIpanel {
	protected override void init() {
		setHandle("exit", exit);
	}

	/// <summary>
	/// Hidden once the scene's Awakes have found it.
	/// </summary>
	void Start() {
		gameObject.SetActive(false);
	}

	public void open(List<Unit> units, Dictionary<Income.Type, int> resources) {
		gameObject.SetActive(true);
		for (int i = 0; i < units.Count; i++) {
			string row = "unit" + (i + 1);
			Unit.Type type = units[i].type;
			mappingPic(ViewProperty.unitIcon[type], row + "/icon");
			mapping(units[i].name, row + "/name");
			mapping(units[i].num, row + "/num");
			mapping(PriceBar.getText(BattleProperty.UnitPrice[type], resources), row + "/price");
			mappingAction(() => BattleManager.buyUnit(type), row + "/buy");
		}
	}

	public void exit() {
		gameObject.SetActive(false);
		Sim.panelExit();
	}
}
