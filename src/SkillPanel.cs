/*
 * A skill menu with four building tabs and six skill slots. setUpgradedSkills must be called
 * before setMenu, because setMenu opens the panel and the tab and slot code reads that list. A tab
 * handler stores itself and its frame, reduces a static dictionary to one skill per key with
 * getList, and lets showSkill draw the slot icons. A slot click runs chooseSkill, which fills in
 * name, description, level and either a price or the buildings still needed; use and upgrade hand
 * the selected skill to the callback given to setMenu.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class SkillPanel : NGUIpanel {
	/// <summary>
	/// Zero-based index into currentlist; slot button n selects index n - 1.
	/// </summary>
	int chooseSkillIndex;
	List<SkillModel.Type> currentlist;
	/// <summary>
	/// The last tab handler run, so upgrade can rebuild the same tab.
	/// </summary>
	Action currentButton;
	override protected void init(){
		transform.Find("chengshi").GetComponent<UIButton>().clickHandle = cityButton;
		transform.Find("guanchasuo").GetComponent<UIButton>().clickHandle = templeButton;
		transform.Find("gongchang").GetComponent<UIButton>().clickHandle = factoryButton;
		transform.Find("yanjiusuo").GetComponent<UIButton>().clickHandle = schoolButton;
		transform.Find("use").GetComponent<UIButton>().clickHandle = use;
		setHandle("exit", exit);
		setHandle("upgrade", upgrade);
		setHandle("jineng1",chooseSkill1);
		setHandle("jineng2",chooseSkill2);
		setHandle("jineng3",chooseSkill3);
		setHandle("jineng4",chooseSkill4);
		setHandle("jineng6",chooseSkill6);
		setHandle("jineng5",chooseSkill5);
		price = transform.Find("ziyuan").GetComponent<PriceBar>();
	}
	public void exit(){
		print("exit");
		Sim.panelExit();
		EventManager.Start();
		gameObject.SetActive(false);
	}
	void open(){
		gameObject.SetActive(true);
		clear();
		cityButton();
		// EventManager.Stop, click blocking and the resource bar run 0.1 seconds after the panel
		// opens, through stop.
		Invoke("stop", 0.1f);
	}
	
	void stop(){
		EventManager.Stop();
		Sim.stopAllClick();
		Sim.ShowResourceBar();
	}
	
	
	
	void use(){
		chooseHanle(currentlist[chooseSkillIndex]);
		exit();
	}
	void upgrade(){
		chooseHanle(currentlist[chooseSkillIndex]);
		currentButton();	
		// Rebuilding the tab refreshes the icons and the chosen skill of each chain from
		// upgradeSkill; chooseSkillIndex + 1 is the 1-based number of the same slot, so that slot
		// is selected again.
		chooseSkill(chooseSkillIndex + 1);
	}
	void chooseSkill(int i){
		clear();
		for(int j = 0;j<currentlist.Count;j++){
			if(upgradeSkill.Contains(currentlist[j])){
				transform.Find("jineng"+ (j+1) + "/upgrade").gameObject.SetActive(true);
			}
		}
		currentBuildingButton.SetActive(true);
		// A slot past the end of the list, such as slot 6 on the city tab with five skills, only
		// gets the highlights and leaves chooseSkillIndex unchanged.
		if(currentlist.Count<i){
			return;
		}
		chooseSkillIndex = i - 1;
		SkillModel.Type type = currentlist[chooseSkillIndex];
		// A skill that is neither available nor disabled is locked and shows no details.
		if(!availablelist.Contains(type)&&!disablelist.Contains(type)){
			return;
		}
		SkillModel sm= SkillProperty.skillDetail[type];
		mapping(sm.des, "miaoshu");
		mapping(sm.name, "mingzi");
		mapping("Level : " + sm.lv, "dengji");
		// A skill not in upgradeSkill offers the upgrade button with its upgrade price; one
		// already in it offers use with its use price, unless it is isAuto, which shows neither.
		if(!upgradeSkill.Contains(type))
		{
			show("upgrade");
			show("ziyuan");
			price.show(SkillProperty.upgradePrice[type], resource);
		}
		else{
			if(!sm.isAuto){
				show("use");
				price.show(SkillProperty.usePrice[type], resource);
				show("ziyuan");
			}
		}
		// For a disabled skill the buy and use controls are replaced by the list of missing buildings.
		if(disablelist.Contains(type)){
			hide("ziyuan");
			hide("upgrade");
			hide("use");
			show("require");
			List<Building.BuildingTypes> list = lackBuildings[type];
			// Hides Sprite1 and Sprite2; the next loop shows Sprite n for the nth missing
			// building.
			for(int j =1;j<3;j++){
				hide("require/Sprite"+j);
			}
			for(int j = 0;j<list.Count;j++){
				print(list[j]);
				show("require/Sprite" + (j+1) );
				mapping(BuildProperty.BuildingDetail[list[j]].name,"require/Sprite" + (j+1)+"/name");
				mappingPic(ViewProperty.buildingView[list[j]].building+"icon","require/Sprite" + (j+1));
			}
		}
		transform.Find("jineng"+i+"/kuang").gameObject.SetActive(true);
	}
	void clear(){
		mapping(string.Empty, "miaoshu");
		mapping(string.Empty, "mingzi");
		mapping(" ", "dengji");
		hide("use");
		hide("upgrade");
		hide("require");
		hide("ziyuan");
		// Any child with a kuang object counts as a tab or slot: its frame and, if present, its
		// upgrade marker are turned off.
		for(int i =0 ;i<transform.childCount;i++){
			Transform t = transform.GetChild(i).Find("kuang");
			if(t!=null){
				t.gameObject.SetActive(false);
				t = t.parent.Find("upgrade");
				if(t!=null){
					t.gameObject.SetActive(false);
				}
			}
		}
	}
	void chooseSkill1(){
		chooseSkill(1);	
	}
	void chooseSkill2(){
		chooseSkill(2);
	}
	void chooseSkill3(){
		chooseSkill(3);
	}
	void chooseSkill4(){
		chooseSkill(4);		
	}
	void chooseSkill5(){
		chooseSkill(5);
	}
	void chooseSkill6(){
		chooseSkill(6);
	}
	void Start(){
		exit ();
	}
	
	/// <summary>
	/// Each key is one slot, and its list is a chain from which getList shows one skill.
	/// skill4Array gets no entries, so the school tab shows all six slots locked.
	/// </summary>
	static public Dictionary<int, List<SkillModel.Type>> skill1Array = new Dictionary<int, List<SkillModel.Type>>();
	static public Dictionary<int, List<SkillModel.Type>> skill2Array = new Dictionary<int, List<SkillModel.Type>>();
	static public Dictionary<int, List<SkillModel.Type>> skill3Array = new Dictionary<int, List<SkillModel.Type>>();
	static public Dictionary<int, List<SkillModel.Type>> skill4Array = new Dictionary<int, List<SkillModel.Type>>();
	static SkillPanel(){
		List<SkillModel.Type> l = new List<SkillModel.Type>();
		skill1Array[1] = l;//city
		l.Add(SkillModel.Type.Countdown);
		l = new List<SkillModel.Type>();
		skill1Array[2] = l;//city
		l.Add(SkillModel.Type.Identification);
		l = new List<SkillModel.Type>();
		skill1Array[3] = l;//city
		l.Add(SkillModel.Type.ToGrass);
		l = new List<SkillModel.Type>();
		skill1Array[4] = l;//city
		l.Add(SkillModel.Type.ToSea);
		l = new List<SkillModel.Type>();
		skill1Array[5] = l;//city
		l.Add(SkillModel.Type.WaterToLand);
		
		l = new List<SkillModel.Type>();
		skill2Array[1] = l;//temple
		l.Add(SkillModel.Type.PlusMountain);
		l = new List<SkillModel.Type>();
		skill2Array[2] = l;//temple
		l.Add(SkillModel.Type.PlusSea);
		l = new List<SkillModel.Type>();
		skill2Array[3] = l;//temple
		l.Add(SkillModel.Type.DefendDry);

		l = new List<SkillModel.Type>();
		skill3Array[1] = l;
		l.Add(SkillModel.Type.PlusWood);
		l = new List<SkillModel.Type>();
		skill3Array[2] = l;
		l.Add(SkillModel.Type.PlusGrass);

	}
	GameObject currentBuildingButton;
	void cityButton(){
		currentBuildingButton = transform.Find("chengshi/kuang").gameObject;
		currentButton = cityButton;
		showSkill(getList(skill1Array));
			
	}
	void templeButton(){
		currentBuildingButton = transform.Find("guanchasuo/kuang").gameObject;
		currentButton = templeButton;
		showSkill(getList(skill2Array));
	}
	void factoryButton(){
		currentBuildingButton = transform.Find("gongchang/kuang").gameObject;
		currentButton = factoryButton;
		showSkill(getList(skill3Array));
	}
	void schoolButton(){
		currentBuildingButton = transform.Find("yanjiusuo/kuang").gameObject;
		currentButton = schoolButton;
		showSkill(getList(skill4Array));
	}
	List<SkillModel.Type> getList(Dictionary<int, List<SkillModel.Type>> skillArray){
		List<SkillModel.Type> l = new List<SkillModel.Type> ();
		foreach(KeyValuePair<int,List<SkillModel.Type>> item in skillArray){
			if(item.Value.Count>1)
				l.Add( getCurrentSkill(item.Value));
			else
				l.Add(item.Value[0]);
		}
		return l;
	}
	/// <summary>
	/// Returns the first skill not yet in upgradeSkill, or the last one once all are. Example:
	/// chain A, B, C with A upgraded gives B.
	/// </summary>
	SkillModel.Type getCurrentSkill(List<SkillModel.Type> list)
	{
		for (int i = 0; i < list.Count; i++) {
			if(!upgradeSkill.Contains(list[i]))
				return list[i];
		}
		return list[list.Count - 1];
	}
	void showSkill(List<SkillModel.Type> baseSkilllist){
		clear ();
		currentBuildingButton.SetActive(true);
		this.currentlist = baseSkilllist;
		for(int i = 1;i<7;i++){
			// Every slot starts with the locked picture; only available or disabled skills get
			// their own icon.
			mappingPic("suo2", "jineng" + i);
		}
		for(int i = 0;i<baseSkilllist.Count;i++){
			if(availablelist.Contains(baseSkilllist[i])||disablelist.Contains(baseSkilllist[i])){
				mappingPic(ViewProperty.skillIcon[baseSkilllist[i]], "jineng" + (i+1));
			}
			if(upgradeSkill.Contains(baseSkilllist[i])){
				transform.Find("jineng"+ (i+1) + "/upgrade").gameObject.SetActive(true);
			}
		}
	}
	
	List<SkillModel.Type> availablelist;
	List<SkillModel.Type> disablelist;
	Dictionary<SkillModel.Type, List<Building.BuildingTypes>> lackBuildings ;
	Action<SkillModel.Type> chooseHanle;
	Dictionary<Income.Type, int> resource;
	PriceBar price;
	public void setMenu(List<SkillModel.Type> availablelist,List<SkillModel.Type> disablelist,Dictionary<SkillModel.Type, List<Building.BuildingTypes>> lackBuildings, Action<SkillModel.Type> chooseHanle, Dictionary<Income.Type, int> resource){
		this.resource = resource;
		this.availablelist = availablelist;
		this.disablelist = disablelist;
		this.lackBuildings = lackBuildings;
		this.chooseHanle = chooseHanle;
		open();
			
	}
	
	List<SkillModel.Type> upgradeSkill;
	internal void setUpgradedSkills(List<SkillModel.Type> upgradeSkill)
	{
		this.upgradeSkill = upgradeSkill;
	}
}
