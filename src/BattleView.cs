/*
 * Plays back a precomputed battle as animation on prefabs placed in numbered slots. init spawns a
 * prefab for each player unit in slot getPos()+1 and for each enemy in slot getPos()+5, caches
 * their HP and digit widgets, then plays the first ActionSequence entry. Each entry's action
 * string is sent through SendMessage to the private handler of that name, and each handler calls
 * next with a delay that fits its animation. When the index passes the last entry, a win or lose
 * particle effect plays and the end handle receives the BattleLogic two seconds later.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class BattleView : GUIPanel {
	

	/// <summary>
	/// Index of the ActionSequence entry being played; only next advances it.
	/// </summary>
	private int animtionPoint;
	private List<ActionSequence> actionSequence;
	private System.Action<BattleLogic> handle;
	private BattleLogic logic;
	
	
	
	/// <summary>
	/// Digit widgets under each unit's kuang child, keyed by the unit's GameObject; ShowQuantity
	/// writes one character per widget.
	/// </summary>
	Dictionary<GameObject, TexturePic> Quan1Pics = new Dictionary<GameObject, TexturePic>();
	Dictionary<GameObject, TexturePic> Quan2Pics = new Dictionary<GameObject, TexturePic>();
	Dictionary<GameObject, TexturePic> Quan3Pics = new Dictionary<GameObject, TexturePic>();
	
	Dictionary<GameObject, TexturePic> Num1Pics = new Dictionary<GameObject, TexturePic>();
	Dictionary<GameObject, TexturePic> Num2Pics = new Dictionary<GameObject, TexturePic>();
	Dictionary<GameObject, TexturePic> Num3Pics = new Dictionary<GameObject, TexturePic>();
	/// <summary>
	/// Slot-keyed tables of HP tracked by this view, spawned GameObjects and logic units; handlers
	/// rebuild the slot as actor+1, plus 4 for enemies.
	/// </summary>
	Dictionary<int, int> HPs = new Dictionary<int, int>();
	Dictionary<int, GameObject> GOs = new Dictionary<int, GameObject>();
	Dictionary<int, IUnit> units = new Dictionary<int, IUnit>();
	
	/// <summary>
	/// Must be set before playback finishes, because end invokes it directly.
	/// </summary>
	public void setEndHandle(System.Action<BattleLogic> handle) {
		this.handle = handle;
	}
	
	public void setBackground(Texture2D pic) {
		print (pic);
		mapping(pic, "Texture");
	}
	
	
	public void init(BattleLogic logic){
		this.logic = logic;
		for (int i = 0; i < logic.player.Count; i++) {
			// The prefab path is the unit's art path with ArtAssets replaced by Prefabe, and each
			// element must be a Unit.
			string pic = (logic.player[i] as Unit).pic;
			pic = pic.Replace("ArtAssets","Prefabe");
			int pos = logic.player[i].getPos() + 1; 
			GameObject go = PrebabeLoader.InstantiateByString(pic, transform.Find("pos"+pos));
			go.transform.localPosition = Vector3.zero;
			
			go.transform.Find("hp").gameObject.SetActive(false);
			// Dropping the (Clone) suffix lets the name match keys in the BattleAnimationProperty
			// effect tables, which Attack, shoot and magicAttack look up by actor.name.
			go.name = go.name.Replace("(Clone)",string.Empty);
			units[pos] = logic.player[i]; 
			GOs[pos] = go;
			// Starting HP is copied as an int, so Hurt changes only this view's count.
			HPs[pos] = units[pos].getUnit().hp;
			Num1Pics[go] = go.transform.Find("num"+1).GetComponent<TexturePic>();
			Num2Pics[go] = go.transform.Find("num"+2).GetComponent<TexturePic>();
			Num3Pics[go] = go.transform.Find("num"+3).GetComponent<TexturePic>();
			
			Quan1Pics[go] = go.transform.Find("kuang/num"+1).GetComponent<TexturePic>();
			Quan2Pics[go] = go.transform.Find("kuang/num"+2).GetComponent<TexturePic>();
			Quan3Pics[go] = go.transform.Find("kuang/num"+3).GetComponent<TexturePic>();
		}
		
		for (int i = 0; i < logic.enemy.Count; i++) {
			string pic = (logic.enemy[i] as Unit).pic;
			pic = pic.Replace("ArtAssets","Prefabe");
			// Enemies take slot getPos()+5, which matches actor+1+4 in the handlers; for example,
			// getPos() 0 goes to pos5.
			int pos = logic.enemy[i].getPos() + 5; 
			GameObject go = PrebabeLoader.InstantiateByString(pic, transform.Find("pos"+pos));
			go.name = go.name.Replace("(Clone)",string.Empty);
			go.transform.Find("hp").gameObject.SetActive(false);
			units[pos] = logic.enemy[i]; 
			GOs[pos] = go;
			HPs[pos] = units[pos].getUnit().hp;
			
			Num3Pics[go] = go.transform.Find("num"+3).GetComponent<TexturePic>();
			Num1Pics[go] = go.transform.Find("num"+1).GetComponent<TexturePic>();
			Num2Pics[go] = go.transform.Find("num"+2).GetComponent<TexturePic>();
			
			Quan1Pics[go] = go.transform.Find("kuang/num"+1).GetComponent<TexturePic>();
			Quan2Pics[go] = go.transform.Find("kuang/num"+2).GetComponent<TexturePic>();
			Quan3Pics[go] = go.transform.Find("kuang/num"+3).GetComponent<TexturePic>();
		}
		
		// Playback starts at once on entry 0, so the sequence must hold at least one entry.
		actionSequence = logic.actionSequence;
		delayStart();
	}
	

	private void delayStart()
	{
		playAnimation(actionSequence);
	}
	
	
	private void playAnimation(List<ActionSequence> list)
	{
		// The action string names the handler; SendMessage calls the method of that name on this
		// GameObject's components and passes the entry as its argument.
		ActionSequence action = list[animtionPoint];
		SendMessage(action.action,action);
	}
	
	/// <summary>
	/// For Stop, arg is the pause in seconds before the next entry.
	/// </summary>
	private void Stop(ActionSequence action) {
		next(action.arg);
	}
	
	private void ShowQuantity(ActionSequence action) {
		int pos = action.actor+1;
		if (!action.isPlayer) {
			pos += 4;
		}
		// Widgets are cleared first so a shorter number leaves no old digits; 125 puts 1, 2 and 5
		// in kuang/num1, num2 and num3, and a fourth character would overwrite num3.
		string num = action.arg.ToString();
		GameObject actor = getActor(pos);
		Quan1Pics[actor].clear();
		Quan2Pics[actor].clear();
		Quan3Pics[actor].clear();
		for (int i = 0; i < num.Length; i++) {
			char c = num[i];
			Texture2D pic = ImageLoader.loadByString("ArtAssets/Pics/GUI/"+c);
			if(i == 0) {
				Quan1Pics[actor].setTexture(pic);
			} else if(i == 1) {
				Quan2Pics[actor].setTexture(pic);
			} else {
				Quan3Pics[actor].setTexture(pic);
			}
		}
		
		next(0);
	}
	
	private void Dead(ActionSequence action) {
		GameObject actor = getActor(action);
		// Plays the si clip on the model child and waits one second.
		actor.transform.Find("model").animation.Play("si");
		next(1);
	}
	
	/// <summary>
	/// Maps an entry's actor to its slot, actor+1 for players and actor+5 for enemies; enemy actor
	/// 2 is slot 7.
	/// </summary>
	private GameObject getActor(ActionSequence action)
	{
		int pos = action.actor+1;
		if (!action.isPlayer) {
			pos += 4;
		}
		return getActor(pos);
	}
	
	/// <summary>
	/// Critical hits reuse the normal attack and hurt animations.
	/// </summary>
	private void Critical(ActionSequence action) {
		Attack(action);
	}
	
	private void CriticalHurt(ActionSequence action) {
		Hurt(action);
	}
	
	private void Hurt(ActionSequence action) {
		int pos = action.actor+1;
		if (!action.isPlayer) {
			pos += 4;
		}
		GameObject actor = getActor(pos);
		IUnit unit = getUnit(pos);
		// HP is clamped at zero; a lethal hit gets a 0.1 s shake and a 0.2 s wait, any other hit a
		// 0.4 s shake and 0.5 s. HP 30 hit for 45 becomes 0. next only schedules, so showDetail
		// still runs now.
		HPs[pos]-=action.arg;
		
		if (HPs[pos]<=0) {
			HPs[pos] = 0;
			Tween.shakeOn2d(actor,0.07f, 0.1f);
			next(0.2f);
		} else {
			Tween.shakeOn2d(actor,0.07f, 0.4f);
			next(0.5f);
		}
		showDetail (action);
		
		
		showNum(actor, action.arg);
	}

	void showNum (GameObject go, int damage)
	{
	}
	
	private void Attack(ActionSequence action) {
		int pos = action.actor+1;
		if (!action.isPlayer) {
			pos += 4;
		}
		
		showDetail (action);
		
		GameObject actor = getActor(pos);
		IUnit unit = getUnit(pos);
		Unit.Type unitType = (unit as Unit).type;
		// For close-range types, a body effect spawns at the attacker shifted 3 units along -z,
		// and the flying effect appears directly on the receiver with no travel.
		if(unitType == Unit.Type.Cannon||
			unitType == Unit.Type.DaNui||
			unitType == Unit.Type.Tank||
			unitType == Unit.Type.Dog) {
			
			GameObject body;
			if (BattleAnimationProperty.bodyObject.ContainsKey(actor.name)) {
				string path = "Prefabe/Effects/";
				path+= BattleAnimationProperty.bodyObject[actor.name];
				print (path);
				body = PrebabeLoader.InstantiateByString(path);
			} else {
				body = PrebabeLoader.Instantiate("Cut");
			}
			body.transform.position = actor.transform.position - 3*Vector3.forward;
			body.transform.rotation = actor.transform.rotation;
			
			
			actor.transform.Find("model").animation.Play("kan");
			
			
			// The receiver is on the other side, so the +4 enemy offset applies when the actor is
			// a player.
			int rPos = action.reciver+1;
			if (action.isPlayer) {
				rPos+=4;
			}
			GameObject reciver = getActor(rPos);
			
			GameObject flying;
			if (BattleAnimationProperty.flyingObject.ContainsKey(actor.name)) {
				string path = "Prefabe/Effects/";
				path+= BattleAnimationProperty.flyingObject[actor.name];
				flying = PrebabeLoader.InstantiateByString(path);
			} else {
				flying = PrebabeLoader.Instantiate("Slash");			
			}
			flying.transform.position = reciver.transform.position;
			next(0.86f);
		} else if (unitType == Unit.Type.Koushui || unitType == Unit.Type.Infantry) {
			next(0.9f);
			actor.transform.Find("model").animation.Play("kan");
			shoot(actor, getReciver(action));
		} else if (unit.getUnit().type ==  Weapon.Type.Wand) {
			next(1f);
			magicAttack(actor, getReciver(action));
			actor.transform.Find("model").animation.Play("gongji");
			
		}
		
	}

	private void showDetail(ActionSequence action)
	{
		// Works out the player and enemy slots the step involves, where rPos 0 (receiver -1) means
		// none. Player actor 0 hitting enemy 2 gives slots 1 and 7; enemy actor 1 with no receiver
		// gives only enemy slot 6.
		int pos = action.actor+1;
		int rPos = action.reciver+1;
		if (!action.isPlayer) {
			pos += 4;
		} else if(rPos != 0){
			rPos += 4;
		}
		
		int playerPos = 0;
		int enemyPos = 0;
		if (pos >4) {
			playerPos = rPos;
			enemyPos = pos;
		} else {
			playerPos = pos;
			enemyPos = rPos;
		}
		
		
		if (playerPos !=0 )
			showUnitDetail(playerPos, "ren");
		if(enemyPos != 0)
			showUnitDetail(enemyPos,"guai");
		
	}
	
	private void showUnitDetail(int pos, string childname)
	{
	}
	

	private void magicAttack(GameObject go, GameObject target) {
		GameObject flying;
		if (BattleAnimationProperty.flyingObject.ContainsKey(go.name)) {
			string path = "Prefabe/Effects/";
			path+= BattleAnimationProperty.flyingObject[go.name];
			flying = PrebabeLoader.InstantiateByString(path);
		} else {
			flying = PrebabeLoader.Instantiate("MagicAttack");			
		}
		flying.transform.position = go.transform.position;
		
			
		// The effect tweens to the target, and a body effect spawns only when the attacker has one
		// mapped.
		Tween.moveTo(flying, target.transform.position, 0.5f, Tween.easeType.linear);
		if (BattleAnimationProperty.bodyObject.ContainsKey(go.name)) {
			string path = "Prefabe/Effects/";
			path+= BattleAnimationProperty.bodyObject[go.name];
			GameObject body = PrebabeLoader.InstantiateByString(path);
			body.transform.position = go.transform.position - 3*Vector3.forward;
			body.transform.rotation = go.transform.rotation;
		}
	}
	
	
	
	private void shoot(GameObject go, GameObject target) {
		
		GameObject gun;
		if (BattleAnimationProperty.flyingObject.ContainsKey(go.name)) {
			string path = "Prefabe/Effects/";
			path+= BattleAnimationProperty.flyingObject[go.name];
			gun = PrebabeLoader.InstantiateByString(path);
		} else {
			gun = PrebabeLoader.Instantiate("Arrow");			
		}
		gun.transform.position = go.transform.position;
		
			
		Tween.moveTo(gun, target.transform.position, 0.9f, Tween.easeType.linear);
		// Hit is parented to the target and spawned in the same call as the projectile.
		PrebabeLoader.Instantiate("Hit", target.transform);
		if (BattleAnimationProperty.bodyObject.ContainsKey(go.name)) {
			string path = "Prefabe/Effects/";
			path+= BattleAnimationProperty.bodyObject[go.name];
			GameObject body = PrebabeLoader.InstantiateByString(path);
			body.transform.position = go.transform.position - 3*Vector3.forward;
			body.transform.rotation = go.transform.rotation;
		}
	}

	

	/// <summary>
	/// Mirrors getActor: reciver+1, plus 4 when the actor is a player and the receiver is therefore
	/// an enemy.
	/// </summary>
	private GameObject getReciver(ActionSequence action)
	{
		int rPos = action.reciver+1;
		if (action.isPlayer) {
			rPos+=4;
		}
		GameObject reciver = getActor(rPos);
		return reciver;
	}
	
	
	/// <summary>
	/// Schedules the next step after delay seconds; after the last one, plays the win or lose effect
	/// and calls the end handle 2 s later.
	/// </summary>
	private void next(float delay) {
		// Invoke finds delayStart and end by name, so those methods must keep their names.
		animtionPoint++;
		if (animtionPoint <actionSequence.Count) {
			Invoke("delayStart", delay);
		} else {
			if (logic.isWin) {
				transform.Find("win").particleSystem.Play();
			} else {
				transform.Find("lose").particleSystem.Play();
			}
			Invoke("end",2);
		}
	}
	
	private void end() {
		handle(logic);
	}
	
	/// <summary>
	/// A slot that init never filled throws KeyNotFoundException.
	/// </summary>
	private IUnit getUnit(int pos)
	{
		return units[pos];
	}
	
	private GameObject getActor(int pos)
	{
		return GOs[pos];
	}
}
