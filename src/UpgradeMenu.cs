/*
 * setBuilding must run before updateResource, which reads the list of buildings this type can
 * become: a price is shown only when there is exactly one, and upgrade always passes the first.
 * Destroy hides the menu before calling its callback, and updateResource can be called again to
 * refresh the price against new resources.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class UpgradeMenu : MonoBehaviour {
	PriceBar pb;
	UpgradeDetail ud;
	void Awake () {
		pb = transform.Find("Resource").GetComponent<PriceBar>();
		ud = transform.Find("Detail").GetComponent<UpgradeDetail>();
	}

	
	List<Building.BuildingTypes> list;
	Action destory;
	Action<Building.BuildingTypes> upgrade;
	public void setBuilding(Building b, Dictionary<Income.Type, int> resource, Action<Building.BuildingTypes> upgrade, Action destory){
		list = BuildProperty.getAvaliableBuildings(b.type);
		updateResource(resource);

		ud.show(b);
		transform.Find("Detail/destroy").GetComponent<UIButton>().clickHandle= destoryHandle;
		transform.Find("Resource/upgrade").GetComponent<UIButton>().clickHandle= upgradeHandle;

		this.upgrade = upgrade;
		this.destory = destory;
	}
	void destoryHandle(){
		gameObject.SetActive(false);
		destory();
		
	}
	void upgradeHandle(){
		upgrade (list[0]);
	
	}
	internal void updateResource(Dictionary<Income.Type, int> resource)
	{
		if(list.Count == 1){
			pb.show(BuildProperty.getPrice(list[0]) ,resource);
		}
		else{
			pb.gameObject.SetActive(false);
		}
	}
}
