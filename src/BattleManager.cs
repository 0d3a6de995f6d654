/*
 * Keeps the player's army and runs each battle started from a map tile. Awake must run first: it
 * stores the single instance that the static startBattle, buyUnit and closeMenu use, builds the
 * army (ten Infantry at position 2, plus Cannon at 1 and Tank, both with count zero) and wires the
 * force button to open. A battle runs through startBattle, battleHandle, the detail panel's
 * callback battleAction, logicAction after a delay, and finally the battle view's end handle
 * battleEnd, which restores the map and resets the army.
 */
using UnityEngine;
using System.Collections.Generic;

public class BattleManager {
	static BattleManager instance;
	Sim sim;
	BattleLogic logic;
	List<IUnit> units;

	GameObject battleView;
	Building battleBuilding;
	ForcePanel forcePanel;
	BattleDetail battleDetail;
	GameObject ui;
	GameObject map;
	GameObject loading;
	List<IUnit> unit1 = new List<IUnit>();
	/// <summary>
	/// One entry per unit type; an entry with num 0 is owned but stays out of battles, since
	/// getMyUnits keeps only units with num above zero.
	/// </summary>
	List<Unit> myUnits = new List<Unit>();
	internal void Awake(Sim sim)
	{
		ui = GameObject.Find("UI Root");
		map = GameObject.Find("map");
		loading = GameObject.Find("loading");
		loading.SetActive(false);
		instance = this;
		this.sim = sim;

		BattleUnit bu3 = new BattleUnit ();
		bu3.attack = 3;
		bu3.hp = 10;
		bu3.speed = 1;
		
		bu3.type = Weapon.Type.TankGun;
		Unit u3 = new Unit ();
		u3.bu = bu3;
		u3.num = 1;
		u3.init();
		unit1.Add (u3);
		
		Unit infantry = BattleProperty.getUnit (Unit.Type.Infantry);
		infantry.num =10;
		infantry.setPos(2);
		infantry.init();
		myUnits.Add (infantry);
		
		Unit cannon = BattleProperty.getUnit (Unit.Type.Cannon);
		cannon.num =0;
		myUnits.Add (cannon);
		cannon.setPos (1);
		cannon.init();
		Unit tank = BattleProperty.getUnit (Unit.Type.Tank);
		tank.num = 0;
		tank.init();
		myUnits.Add (tank);
		
		GameObject.Find ("force").GetComponent<UIButton> ().clickHandle = open;
		battleDetail = GameObject.Find ("battleDetail").GetComponent<BattleDetail>();
		forcePanel = GameObject.Find("buduijiemian").GetComponent<ForcePanel>();
	}

	
	public void open()
	{
		sim.setCurrentPanel(forcePanel);
		forcePanel.open(myUnits, sim.resources);
	}


	internal static void startBattle(Building battleBuilding)
	{
		instance.battleBuilding = battleBuilding;
		instance.battleHandle(battleBuilding.battleID);
	}
	public void logicAction()
	{
		logic.startBattle(getMyUnits(), units);
		ui.SetActive(false);
		map.SetActive(false);
		battleView = PrebabeLoader.Instantiate ("BattleView");
		battleView.SendMessage ("init", logic);
		battleView.GetComponent<BattleView>().setBackground(ImageLoader.load ("bg"+1));
		battleView.GetComponent<BattleView>().setEndHandle(battleEnd);
		loading.SetActive(false);
	}
	void battleAction()
	{
		Sim.CameraRecover();
		TouchCamera.disabel();
		loading.SetActive(true);
		EventManager.Stop();
		// logicAction is called by name after a delay of 1 while the loading object is shown;
		// logicAction hides it again once the battle view exists.
		SharpTimer.delay(this,"logicAction", 1);
	}
	void battleEnd(BattleLogic logic)
	{
		ui.SetActive(true);
		map.SetActive(true);
		GameObject.Destroy (battleView);
		EventManager.Start();
		// Only a win dispatches BattleWin, which InvaderManager uses to remove the invader, and
		// clears the tile's battle ID; after a loss the tile keeps its battle.
		if (logic.isWin){
			sim.ed.dispatchEvent(new Occurrence("BattleWin", battleBuilding.battleID));
			battleBuilding.setBattleID(0, 0);
		}
		Sim.startClick();
		TouchCamera.enabel();
		unitRecover ();
	}

	/// <summary>
	/// Unit.getUnit overwrites bu.attack with num times the per-unit attack, so the base value is
	/// restored from a fresh BattleProperty unit before init copies it back into the per-unit
	/// attack.
	/// </summary>
	private void unitRecover()
	{
		for(int i = 0;i< myUnits.Count;i++){
			myUnits[i].bu.attack = BattleProperty.getUnit(myUnits[i].type).bu.attack;
			myUnits[i].init();
		}
	}
	/// <summary>
	/// battleID comes from the tile and selects the enemy list for this stage.
	/// </summary>
	void battleHandle(int battleID){
		EnemyList el = BattleProperty.getBattle (sim.stage, battleID);
		units = new List<IUnit> ();
		for (int i = 0; i < el.units.Count; i++) {
			UnitSequnce us = el.units[i];
			Unit u = BattleProperty.getUnit (us.type);
			u.num = us.num;
			u.setPos(us.pos);
			u.init();
			units.Add (u);
		}
		
		logic = new BattleLogic ();
		MonoBehaviour.print (unit1.Count);
		
		
		sim.setCurrentPanel(battleDetail);
		battleDetail.setContent (getMyUnits (), units);
		battleDetail.setCallback(battleAction);
	}
	List<IUnit> getMyUnits ()
	{
		List<IUnit> temp = new List<IUnit> ();
		for(int i = 0;i< myUnits.Count;i++){
			MonoBehaviour.print(myUnits[i].num + " " + myUnits[i].type);
			if(myUnits[i].num >0)
				temp.Add(myUnits[i]);
		}
		MonoBehaviour.print (temp.Count);
		return temp;
	}
	public static void buyUnit (Unit.Type type)
	{
		List<Income> price = BattleProperty.UnitPrice [type];
		if (instance.sim.costResource (price)) {
			instance.addUnit(new UnitSequnce(type, 1));
		}
		instance.open ();
	}
	/// <summary>
	/// Adds the count to the owned unit of the same type and keeps that unit's position, then steps
	/// the position through 0, 1, 2 (wrapping) until no unit of another type holds it. Example: the
	/// tank, never given a position and so at 0, is bought while infantry holds 2 and cannon holds
	/// 1, so it stays at 0.
	/// </summary>
	void addUnit(UnitSequnce us){
		int pos = 0;
		Unit owned = null;
		for(int i = 0;i<myUnits.Count;i++){
			if(myUnits[i].type == us.type){
				pos = myUnits[i].getPos();
				myUnits[i].num += us.num;
				myUnits[i].init();
				owned = myUnits[i];
			}
		}
		while(true){
			bool taken = false;
			for(int j = 0;j<myUnits.Count;j++){
				if(myUnits[j].type!=us.type){
					if(myUnits[j].getPos() == pos){
						taken = true;
						break;
					}
				}
			}
			if(!taken){
				break;
			}
			else{
				pos++;
				if(pos == 3){
					pos =0;
				}
				owned.setPos(pos);
			}
		}
	}

	internal static void closeMenu()
	{
		instance.forcePanel.exit();
	}
}
