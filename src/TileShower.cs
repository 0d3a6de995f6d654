/*
 * Also running in the editor, rebuilds a tile's child prefabs whenever Building.type changes: all
 * children are destroyed, removing child 0 each time since the indices shift, then the building
 * prefab is added unless it is kongtu, then the terrain prefab.
 */
using UnityEngine;

[ExecuteInEditMode]
public class TileShower : MonoBehaviour {

	Building b;
	Building.BuildingTypes lastType;
	void Awake () {
		b = GetComponent<Building>();
		updateView ();

	}
	void Update(){

		if(b.type!=lastType){
			updateView ();
		}
	
	}
	void updateView(){

		
		lastType = b.type;
		BuildingView bv = ViewProperty.buildingView [lastType];
		int length = transform.childCount;
		
		for(int i = 0;i<length;i++){
			DestroyImmediate(transform.GetChild(0).gameObject);
		}
		
		if(bv.building != "kongtu"){
			PrebabeLoader.InstantiateByString("Prefabe/Building/" + bv.building, this.transform);
		}
		PrebabeLoader.InstantiateByString("Prefabe/Building/" + bv.terrain, this.transform);
	}
}
