using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The "ResourceBarView" panel: under a child named after each resource of the sim, its amount
/// and storage cap (population has none). Clicking a resource shows its detail.
/// </summary>
public class ResourceBar {
	Sim sim;
	GameObject view;

	public ResourceBar(Sim sim) {
		this.sim = sim;
		view = GameObject.Find("ResourceBarView");
		foreach (Income.Type type in sim.resources.Keys) {
			if (type == Income.Type.None) {
				continue;
			}
			view.transform.Find(type.ToString()).GetComponent<UIButton>().clickHandle = () => NAlert.show(IncomeProperty.getResourceDetail(type));
		}
		sim.ed.addEventListener("Resource", "refresh", this);
		sim.ed.addEventListener("Change", "change", this);
		refresh();
	}

	public void refresh() {
		foreach (KeyValuePair<Income.Type, int> item in sim.resources) {
			if (item.Key == Income.Type.None) {
				continue;
			}
			string text = item.Value.ToString();
			if (item.Key != Income.Type.population) {
				text += "/" + IncomeManager.getStroage(item.Key);
			}
			view.transform.Find(item.Key + "/Label").GetComponent<UILabel>().text = text;
		}
	}

	/// <summary>
	/// "Change" comes before the storage is counted again, so the bar is refreshed a moment later.
	/// </summary>
	public void change() {
		SharpTimer.delay(this, "refresh", 0);
	}

	public void show() {
		view.SetActive(true);
		refresh();
	}

	public void hide() {
		view.SetActive(false);
	}
}
