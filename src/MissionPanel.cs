using UnityEngine;

/// <summary>
/// The stage's goal and its hint; the exit button closes it.
/// </summary>
public class MissionPanel : NGUIpanel {
	Sim sim;

	protected override void init() {
		setHandle("exit", exit);
	}

	public void setGoal(string description, Sim sim) {
		this.sim = sim;
		mapping(description, "goal");
		mapping(StageProperty.stageHints[sim.stage], "hint");
		open();
	}

	public void open() {
		sim.setCurrentPanel(this);
		gameObject.SetActive(true);
	}

	public void exit() {
		gameObject.SetActive(false);
		Sim.panelExit();
	}
}
