using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shows a price on its "price" label, with the costs the resources don't cover in red.
/// </summary>
public class PriceBar : MonoBehaviour {
	public void show(List<Income> price, Dictionary<Income.Type, int> resources) {
		gameObject.SetActive(true);
		transform.Find("price").GetComponent<UILabel>().text = getText(price, resources);
	}

	/// <summary>
	/// Each cost as name and amount, e.g. "Crop 10  [ff0000]Wood 10[-]" when the wood is short.
	/// </summary>
	internal static string getText(List<Income> price, Dictionary<Income.Type, int> resources) {
		List<string> costs = new List<string>();
		for (int i = 0; i < price.Count; i++) {
			string cost = IncomeProperty.getResourceName(price[i].type).Trim() + " " + price[i].num;
			if (resources[price[i].type] < price[i].num) {
				cost = "[ff0000]" + cost + "[-]";
			}
			costs.Add(cost);
		}
		return string.Join("  ", costs.ToArray());
	}
}
