/*
 * Shows a building's name, icon and description. A <<<>>> marker in the description becomes (+n),
 * where n is current income minus the type's base income, or is dropped when n is 0; income 7
 * against base 5 gives (+2).
 */
using UnityEngine;

public class UpgradeDetail : NGUIpanel {


	internal void show(Building b)
	{
		BuildingModel bm = BuildProperty.BuildingDetail[b.type];
		
		mapping(bm.name, "name");
		string info= bm.des;
		if(info.IndexOf("<<<>>>")!=-1){

			int plus = IncomeManager.getIncomeMethod(b).num - IncomeProperty.getIncome(b.type).num;
			if(plus == 0){
				info = info.Replace("<<<>>>", string.Empty);
			}
			else{
	
				info = info.Replace("<<<>>>", "(+" + plus + ")");
			}
			
			
		}
		mapping(info, "Label");

		mappingPic( ViewProperty.buildingView[b.type].building+"icon", "icon");
	}
}
