using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Before a battle: both armies, a fight button that runs the callback, and an exit button.
/// </summary>
public class BattleDetail : NGUIpanel {
	Action fight;

	protected override void init() {
		setHandle("fight", fightHandle);
		setHandle("exit", exit);
	}

	/// <summary>
	/// Hidden once the scene's Awakes have found it.
	/// </summary>
	void Start() {
		gameObject.SetActive(false);
	}

	public void setContent(List<IUnit> mine, List<IUnit> enemies) {
		gameObject.SetActive(true);
		mapping(getText(mine), "mine");
		mapping(getText(enemies), "enemy");
	}

	/// <summary>
	/// One line per unit, e.g. "Infantry x10".
	/// </summary>
	string getText(List<IUnit> units) {
		string text = string.Empty;
		for (int i = 0; i < units.Count; i++) {
			Unit unit = units[i] as Unit;
			text += unit.name + " x" + unit.num + "\n";
		}
		return text;
	}

	public void setCallback(Action fight) {
		this.fight = fight;
	}

	void fightHandle() {
		exit();
		fight();
	}

	public void exit() {
		gameObject.SetActive(false);
		Sim.panelExit();
	}
}
