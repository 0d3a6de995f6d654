/*
 * Controls one map tile: it loads its BuildingModel and income by type, rebuilds the terrain and
 * building prefabs beneath itself, and reports Init, Income, Click and Destroy through its
 * EventDispatcher. changeTo switches the type at once for terrain types or after a timed build,
 * stopping income first and restarting it in buildFinish through init. A click raises the tile,
 * but a tile with a battleID shows a warning and bug icon on its first click instead.
 */
using UnityEngine;

public class Building : MonoBehaviour {

	/// <summary>
	/// Seconds a non-terrain build takes before buildFinish runs.
	/// </summary>
	private const int BuildingTime = 3;
	public Building.BuildingTypes type;

	
	private BuildingModel model;
	private BuildingControl control;
	/// <summary>
	/// Pending target during a timed build, which buildFinish commits to type.
	/// </summary>
	private Building.BuildingTypes buildingTypes;

	
	public Income income;
	private EventTimeHandle TimeHandle;

	public enum BuildingTypes{
		Grass, Wood, Water, Mountain, Desert,
		City1,    City2,    City3, 
		Farm1,    Farm2,    Farm3,
		Lumber1,  Lumber2,  Lumber3, 
		Factory1, Factory2, Factory3, 
		Temple1,  Temple2,  Temple3, 
		Miner1,   Miner2,   Miner3, 
		WaterMiner1, WaterMiner2, WaterMiner3, 
		City4,
		Battle,
		Base,
	}
	
	public int battleID;
	
	
	public EventDispatcher ed = new EventDispatcher();
	private bool isBuilding;
	private EventTimeHandle timer;
	
	public GameObject bugIcon;
	
	
	public string getClass() {
		return model.buildingClass;
	}
	
	/// <summary>
	/// Resting local Y recorded in Start; up sets it 0.5 higher and down restores it.
	/// </summary>
	private float oriY;
	
	void Start () {
		oriY = transform.localPosition.y;
		startIncome();
	}

	/// <summary>
	/// Set in Awake when battleID is nonzero, so the first choose shows the warning instead of
	/// selecting.
	/// </summary>
	private bool hasLuker;
	
	void Awake () {
		model = BuildProperty.BuildingDetail[type];
		changeView();
		income = IncomeProperty.getIncome(type);
		ed.dispatchEvent(new Occurrence("Init"));
		if (battleID != 0) {
			hasLuker = true;
		}
	}
	
	private void initBug() {
		setBattleID(battleID, 90);
	}	
	
	private void init() {
		model = BuildProperty.BuildingDetail[type];
		changeView();
		income = IncomeProperty.getIncome(type);
		startIncome();
		ed.dispatchEvent(new Occurrence("Init"));
	}

	private void changeView() {
		BuildingView view = ViewProperty.buildingView[type];
		int siz = transform.childCount;
		for (int i = 0; i < siz; i++) {
			// DestroyImmediate removes the child at once, so index 0 holds the next child on the
			// following pass; nothing is destroyed while child 0 is bugIcon.
			if(bugIcon != transform.GetChild(0).gameObject) {
				DestroyImmediate(transform.GetChild(0).gameObject);			
			}
		}
		PrebabeLoader.InstantiateByString("Prefabe/Building/"+view.terrain, transform);
		if(view.building != "kongtu") {
			var go = PrebabeLoader.InstantiateByString("Prefabe/Building/"+view.building, transform);
			// Named so that buildingAniamtion can find and remove it.
			go.name = "buildingView";
		}
	}

	
	
	private void startIncome() {
		if (income == null) {
			return;
		}
		// City-class buildings pay once, while others repeat every IncomeProperty.IncomeTime; the
		// handle is kept so stopIncome can cancel it.
		if (model.buildingClass == "City") {
			getIncome();
		} else {
			TimeHandle = EventTimeHandle.newHandleRepeat(IncomeProperty.IncomeTime, getIncome);
		}
	}

	
	
	private void getIncome() {
		ed.dispatchEvent(new Occurrence("Income", this));
	}

	public void choose() {
		if (hasLuker) {
			showLuker();
			hasLuker = false;
			return;
		}
		ed.dispatchEvent(new Occurrence("Click", this));
		up();
	}

	private void showLuker() {
		initBug();
		PrebabeLoader.Instantiate("Warring",transform);
	}

	internal void changeTo(Building.BuildingTypes buildingTypes)
	{
		if (type == buildingTypes) {
			return;
		}
		
		if (isBuilding) {
			cancelBuilding();
		}
		stopIncome();
		
		// A terrain target, for which getTerrain returns the type itself, applies at once; tearing
		// down a built type also spawns Exp and dispatches Destroy with the old type.
		if (BuildProperty.getTerrain(buildingTypes) == buildingTypes) {
			if (BuildProperty.getTerrain(type) != type) {
				var go = PrebabeLoader.Instantiate("Exp");
				go.transform.position = transform.position;
				ed.dispatchEvent(new Occurrence("Destroy", type));
			}
			this.buildingTypes = buildingTypes;
			buildFinish();
		} else {
			// Other targets build for BuildingTime seconds with the collider off, so the tile
			// ignores clicks until buildFinish.
			isBuilding = true;
			timer = EventTimeHandle.newHandle(BuildingTime, buildFinish);
			buildingAniamtion();
			this.buildingTypes  = buildingTypes;
			collider.enabled = false;
		}
	}

	private void cancelBuilding() {
		isBuilding = false;
		collider.enabled = true;
		timer.cancel();
	}

	private void buildingAniamtion() {
		// The old view is removed only when there are exactly two children, terrain and
		// buildingView.
		if (transform.childCount==2 && transform.Find("buildingView") != null) {
			Destroy(transform.Find("buildingView").gameObject);
		}
		PrebabeLoader.InstantiateByString("Prefabe/Building/BuildingAnimation",transform);
	}

	private void stopIncome() {
		if (TimeHandle != null) {
			TimeHandle.cancel();
			TimeHandle = null;
		}
	}

	private void buildFinish()
	{
		isBuilding = false;
		type = buildingTypes;
		// init reloads the model, view and income, restarts income and dispatches Init.
		init();
		collider.enabled = true;
	}

	internal void downgrade()
	{
		Building.BuildingTypes newType = BuildProperty.getLastBuilding(type);
		changeTo(newType);
	}

	internal int getIndex()
	{
		// Parses the name after its first two characters, so ab12 gives 12; a non-numeric
		// remainder throws FormatException.
		return  int.Parse(name.Substring(2, name.Length-2));
	}

	internal void setBattleID(int id, float degree)
	{
		this.battleID = id;
		print (battleID);
		if (battleID != 0) {
			if (bugIcon == null) {
				// The icon is created only once, so a later nonzero id keeps the existing icon and
				// its orientation.
				bugIcon= PrebabeLoader.Instantiate("zerg",transform);
				turn(degree);
			}
		} else {
			if (bugIcon != null) {
				Destroy(bugIcon);
			}
		}
	}

	private void turn(float degree)
	{
		print (degree + " " +name);
		var left = bugIcon.transform.Find("pic1").gameObject;
		var right = bugIcon.transform.Find("pic2").gameObject;
		// Only 0, 90, 180 and 270 change the icon: 90 and 180 show pic1, 0 and 270 show pic2, and
		// 90 and 270 flip it 180° about Y.
		if (degree == 180) {
			left.SetActive(true);
			left.transform.localRotation = Quaternion.identity;
			right.SetActive(false);
		} else if(degree == 90) {
			left.SetActive(true);
			left.transform.localRotation = Quaternion.Euler(Vector3.up*180);
			right.SetActive(false);
		} else if(degree == 0) {
			right.SetActive(true);
			right.transform.localRotation = Quaternion.identity;
			left.SetActive(false);
		} else if(degree == 270) {
			right.SetActive(true);
			right.transform.localRotation = Quaternion.Euler(Vector3.up*180);
			left.SetActive(false);
		}
	}

	internal void unchoose()
	{
		down();
	}

	internal void up() {
		transform.localPosition = new Vector3(transform.localPosition.x, oriY+.5f, transform.localPosition.z);
	}
	
	internal void down() {
		transform.localPosition = new Vector3(transform.localPosition.x, oriY, transform.localPosition.z);
	}
}
