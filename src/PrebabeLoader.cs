/*
 * Turns prefab keys into Unity Resources paths, loads the prefabs and clones them into the scene.
 * The static constructor creates both shared objects once: the public addresses table from key to
 * path, and the EventDispatcher ed. Each Instantiate and InstantiateByString overload clones an
 * asset and then passes an "InitPrefabe" Occurrence carrying the new GameObject to
 * ed.dispatchEvent. changeGUIdir rewrites GUI entries of the table in place, so it must run before
 * the loads it should affect; InstantiateByString never reads the table.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
public class PrebabeLoader{
	#region
	/// <summary>
	/// Several values differ from their member names: NewItemEffect is "guangquan", exploreView is
	/// "Explore", TeamView is "Team", Package is "package" and Store is "shop". A key given as a
	/// literal must use the value.
	/// </summary>
	public const string Warring = "Warring";
	public const string GridLight = "GridLight";
	public const string BugAni = "BugAni";
	public const string zerg = "zerg";
	public const string DryEffect = "DryEffect";
	public const string DryEffectBuilding = "DryEffectBuilding";
	public const string CancelAnimation = "CancelAnimation";
	public const string ToDesertEffect = "ToDesertEffect";
	public const string ToDesertEffectBuilding = "ToDesertEffectBuilding";
	public const string PeopleDetail = "PeopleDetail";

	public const string Line = "Line";
	public const string MoveTip = "MoveTip";
	public const string NewItemEffect = "guangquan";
	public const string LvUpEffect = "LvUpEffect";
	
	
	public const string ToolPanel = "ToolPanel";
	public const string Shine2 = "Shine2";
	public const string MagicAttack = "MagicAttack";
	public const string Slash = "Slash";
	public const string Hit = "Hit";
	public const string BattleView = "BattleView";
	public const string BattleDetailView = "BattleDetailView";
	public const string ResultView = "ResultView";
	public const string exploreView = "Explore";
	public const string MapView = "MapView";
	public const string WeaponView = "WeaponView";
	public const string RecruitView = "RecruitView";
	public const string TeamView = "Team";
	public const string ReserveView = "ReserveView";
	public const string SellView = "SellView";
	public const string HandupPackage = "HandupPackage";
	public const string MissionSelect = "MissionSelect";
	public const string MissionDetail = "MissionDetail";
	public const string ExpView = "ExpView";
	public const string TexturePanel = "TexturePanel";
	public const string Shine = "Shine";
	public const string MaterialView = "MaterialView";
	public const string CraftGame = "CraftGame";
	public const string CraftList = "CraftList";
	public const string recipeView = "recipeView";
	public const string ItemDetail = "ItemDetail";
	public const string StoreDetail = "StoreDetail";
	public const string Package = "package";
	public const string Store = "shop";
	public const string FlashPoint = "FlashPoint";
	public const string Exp = "Exp";
	public const string Smoke = "Smoke";
	public const string Number1 = "Number1";
	public const string Number2 = "Number2";
	public const string Number3 = "Number3";
	public const string Number4 = "Number4";
	public const string Number5 = "Number5";
	public const string Number6 = "Number6";
	public const string Number7 = "Number7";
	public const string Number8 = "Number8";
	public const string Number9 = "Number9";
	public const string CutBullte = "CutBullte";
	public const string Poison = "Poison";
	public const string LvUp = "LvUp";
	public const string AxePic = "AxePic";
	
	public const string ShotgunPic = "ShotgunPic";
	public const string HitFence = "HitFence";
	public const string FenceBroke = "FenceBroke";
	public const string Grass = "Grass";
	public const string Tree = "Tree";
	public const string IronHead = "IronHead";
	public const string DumDumExp = "DumDumExp";
	public const string BullteSpark = "BullteSpark";
	public const string Blood="Blood";
	public const string Sparks="Sparks";
	public const string Zombie="Zombie";
	public const string UFO="UFO";
	public const string Arrow="Arrow";
	public const string Arrow2="Arrow2";
	public const string Timer = "Timer";
	public const string Explosion = "Explosion";
	public const string WaterExplosion = "WaterExplosion";
	/// <summary>
	/// This Coin and ImageLoader.Coin share the value "Coin" but live in separate tables; one maps
	/// to a prefab, the other to a texture.
	/// </summary>
	public const string Coin = "Coin";
	public const string Circle = "Circle";
	public const string Box = "Box"; 
	public const string StairEntrance = "StairEntrance";
	public const string WaterTank = "WaterTank";
	public const string ProgressBar = "ProgressBar";

	public const string Shotgun = "Shotgun";
	public const string Axe = "Axe";
	public const string Fence = "Fence";
	public const string Door = "Door";
	public const string ConstructionMenu = "ConstructionMenu";
	public const string CraftPanel = "CraftPanel";
	public const string BrokenFence = "BrokenFence";
	public const string ExpPoints = "ExpPoints";
	public const string Spike = "Spike";
	public const string Water = "Water";
	public const string House = "House";
	public const string Pile = "Pile";
	public const string Rock1 = "Rock1";
	public const string Rock2 = "Rock2";
	public const string Rock3 = "Rock3";
	public const string Rock0 = "Rock0";
	public const string Collect = "Collect";
	public const string Repair = "Repair";
	public const string Search = "Search";
	public const string Craft = "Craft";

	public const string Blade = "Blade";

	public const string BladePic = "BladePic";

	public const string Bullte = "Bullte";

	public const string Cut = "Cut";

	public const string IndentifyColor = "IndentifyColor"; 
	public const string UnflodableColor = "UnflodableColor";
	public const string InunflodableColor = "InunflodableColor";

	#endregion

	#region Effects

	#region GUI
	public static int GUIDir = 0;
	/// <summary>
	/// Public and keyed by object, so any caller can read or extend it. The constants are strings,
	/// so lookups use string equality, and a key of another type matches only entries added with
	/// that type and value.
	/// </summary>
	public static Dictionary<object, string> addresses;
	/// <summary>
	/// Shared dispatcher that receives the "InitPrefabe" occurrence from every instantiation
	/// method. It is created together with the table, so it exists before the first clone.
	/// </summary>
	public static EventDispatcher ed;
	/// <summary>
	/// Runs once, on first use of a static member other than a constant. Where a key is assigned
	/// twice, the later assignment wins, because the Dictionary indexer overwrites instead of
	/// throwing.
	/// </summary>
	static PrebabeLoader () {

		addresses = new Dictionary<object, string> ();
		ed = new EventDispatcher();
		addresses[GridLight] = "Effect/GridLight";
		addresses[Warring] = "Prefabe/Effects/gantanhao";
		addresses[BugAni] = "Effect/BugFall";
		addresses[zerg] = "Prefabe/Building/Zerg"; 
		addresses[DryEffect] = "Effect/Dry";
		addresses[DryEffectBuilding] = "Effect/DryBuilding";
		addresses[CancelAnimation] = "Effect/Cancel";
		addresses[ToDesertEffect] = "Effect/ToDesertEffect";
		addresses[ToDesertEffectBuilding] = "Effect/ToDesertEffectBuilding";

		addresses[IndentifyColor] = "Prefabe/green";

		// IndentifyColor already holds this same path, so this assignment leaves the table
		// unchanged.
		addresses[IndentifyColor] = "Prefabe/green";
		addresses[UnflodableColor] = "Prefabe/pink";
		addresses[InunflodableColor] = "Prefabe/gray";
		addresses[PeopleDetail] = "Prefabe/Units/PeopleDetail";
		addresses[Line] = "Prefabe/Line";
		addresses[MoveTip] = "Prefabe/MoveTip";
		addresses[NewItemEffect] = "Prefabe/Effects/guangquan";
		addresses[LvUpEffect] = "Prefabe/Effects/LvUpEffect";
		
		
		addresses[ToolPanel] = "Prefabe/GUI/ToolPanel";
		addresses[Shine2] = "Prefabe/Effects/Shine2";
		addresses[MagicAttack] = "Prefabe/Effects/MagicAttack";
		addresses[Hit] = "Prefabe/Effects/Hit";
		addresses[Cut] = "Prefabe/Effects/Cut";
		addresses[Slash] = "Prefabe/Effects/Slash";
		addresses[BattleView] = "Prefabe/GUI/BattleView";
		addresses[BattleDetailView] = "Prefabe/GUI/battledetail";
		addresses[ResultView] = "Prefabe/GUI/battleresult"; 
		addresses[exploreView] = "Prefabe/GUI/Explore";
		addresses[MapView] = "Prefabe/GUI/Map";
		addresses[WeaponView] = "Prefabe/GUI/WeaponView";
		addresses[RecruitView] = "Prefabe/GUI/Recruit";
		addresses[TeamView] = "Prefabe/GUI/Team";
		addresses[ReserveView] = "Prefabe/GUI/Reserve";
		addresses[SellView] = "Prefabe/GUI/SellView";
		addresses[HandupPackage] = "Prefabe/GUI/HandupPackage";
		addresses[MissionSelect] = "Prefabe/GUI/MissionSelect";
		addresses[MissionDetail] = "Prefabe/GUI/MissionDetail";
		addresses[ExpView] = "Prefabe/GUI/ExpView";
		addresses[TexturePanel] = "Prefabe/GUI/Controls/Texture";
		addresses[Shine] = "Prefabe/Effects/Shine";
		addresses[MaterialView] = "Prefabe/GUI/MaterialView"; 
		addresses[CraftGame] = "Prefabe/Craft/CraftGame";
		addresses[CraftList] = "Prefabe/GUI/CraftList";
		addresses[recipeView] = "Prefabe/GUI/recipeView";
		addresses[ItemDetail] = "Prefabe/GUI/ItemDetail";
		addresses[StoreDetail] = "Prefabe/GUI/StoreDetail";
		addresses[Package] = "Prefabe/GUI/package";
		addresses[Store] = "Prefabe/GUI/shop";
		addresses[FlashPoint] = "Prefabe/Effects/FlashPoint";
		addresses[Exp] = "Prefabe/Effects/exp";
		addresses[Smoke] = "Prefabe/Effects/yan";
		addresses[Number1] = "Prefabe/Craft/1";
		addresses[Number2] = "Prefabe/Craft/2";
		addresses[Number3] = "Prefabe/Craft/3";
		addresses[Number4] = "Prefabe/Craft/4";
		addresses[Number5] = "Prefabe/Craft/5";
		addresses[Number6] = "Prefabe/Craft/6";
		addresses[Number7] = "Prefabe/Craft/7";
		addresses[Number8] = "Prefabe/Craft/8";
		addresses[Number9] = "Prefabe/Craft/9";
		addresses[CutBullte] = "Prefabe/Weapon/CutBullte";
		addresses[Bullte] = "Prefabe/Weapon/Bullte";
		addresses[BladePic] = "Prefabe/GUI/kandao";
		addresses[Blade] = "Prefabe/Weapon/Blade";
		addresses[Poison] = "Prefabe/Effect/zhongdu";
		addresses[LvUp] = "Prefabe/GUI/LvUp";
		addresses[ShotgunPic] = "Prefabe/GUI/sandanqiang";
		addresses[AxePic] = "Prefabe/GUI/futou";
		addresses[Craft] = "Prefabe/GUI/craft";
		addresses[Search] = "Prefabe/GUI/search";
		addresses[Repair] = "Prefabe/GUI/rpair";
		addresses[Collect] = "Prefabe/GUI/c";

		addresses[Rock0] = "Prefabe/Env/Rock0";
		addresses[Rock1] = "Prefabe/Env/Rock1";
		addresses[Rock2] = "Prefabe/Env/Rock2";
		addresses[Rock3] = "Prefabe/Env/Rock3";
		addresses[HitFence]="Prefabe/Effect/HitFence";
		addresses[FenceBroke]="Prefabe/Effect/FenceBroke";
		addresses[Pile]="Prefabe/Env/Collectable/Pile";
		addresses[House]="Prefabe/Env/Collectable/House";
		addresses[Grass]="Prefabe/Env/Collectable/Grass";
		addresses[Water]="Prefabe/Env/Collectable/Water";
		addresses[Tree]="Prefabe/Env/Collectable/Tree";
		addresses[Spike]="Prefabe/Env/Spike";
		addresses[ExpPoints]="Prefabe/Item/ExpPoints";
		addresses[BrokenFence]="Prefabe/Env/BrokenFence";
		addresses[CraftPanel]="Prefabe/GUI/CraftPanel";
		addresses[ConstructionMenu]="Prefabe/GUI/ConstructionMenu";
		addresses[Door]="Prefabe/Env/Door";
		addresses[Fence]="Prefabe/Env/Fence";
		addresses[Axe]="Prefabe/Weapon/Axe";
		addresses[Shotgun]="Prefabe/Weapon/Shotgun";
		addresses[ProgressBar]="Prefabe/GUI/ProgressBar";
		addresses[Zombie]="Prefabe/Enemies/Zombie";
		addresses[BullteSpark]="Prefabe/Effect/BullteSpark";
		addresses[DumDumExp]="Prefabe/Effect/DumExp";
		addresses[Blood]="Prefabe/Effect/Blood";
		addresses[Sparks]="Prefabe/Effect/Sparks";
		addresses[StairEntrance]="Prefabe/Env/StairEntrance";
		addresses[WaterTank]="Prefabe/Env/WaterTank";
		addresses[Box]="Prefabe/Env/Box";
		addresses[UFO]="Prefabe/Item/UFO";
		addresses[Circle]="Prefabe/Item/Coin";
		addresses[Coin]="Prefabe/Item/Coin"; 
		// This replaces the Circle entry made a few lines above, so Circle loads
		// Effects/JumpMeasurer while Coin keeps Item/Coin.
		addresses[Circle]="Prefabe/Effects/JumpMeasurer";
		addresses[Arrow]="Prefabe/Effects/Arrow";
		addresses[WaterExplosion]="Prefabe/Effects/WaterExp";
		addresses[Timer]="Prefabe/Util/Timer";
		addresses[Arrow2]="Prefabe/Icons/Arrow2";
	}
	#endregion
	/// <summary>
	/// Looks up the key and loads the prefab as a GameObject. A key with no entry throws
	/// KeyNotFoundException and a null key throws ArgumentNullException. A path with nothing behind
	/// it makes Resources.Load return null, which the cast passes through.
	/// </summary>
	public static GameObject load(object str){
		return (GameObject)Resources.Load (addresses[str]);
	}

	/// <summary>
	/// Logs the key and clones the keyed prefab with the prefab's own position and rotation and no
	/// parent. It then announces the clone through ed before returning it. If load returned null,
	/// Object.Instantiate throws and no event is sent.
	/// </summary>
	public static GameObject Instantiate(object key){
		
		MonoBehaviour.print(key);
		GameObject res = (GameObject)UnityEngine.Object.Instantiate (load (key));

		
		ed.dispatchEvent(new Occurrence("InitPrefabe",res));

		return res;
	}

	/// <summary>
	/// Clones the keyed prefab under transform and moves it to the parent's origin. Setting
	/// transform.parent keeps the world rotation and scale, so only the position is reset. The
	/// event is sent after parenting, so the object handed to ed already sits under its parent.
	/// </summary>
	public static GameObject Instantiate(object key,Transform transform){
		GameObject res = (GameObject)UnityEngine.Object.Instantiate (load (key));
		res.transform.parent = transform;
		res.transform.localPosition = Vector3.zero;

		ed.dispatchEvent(new Occurrence("InitPrefabe",res));
		return res;
	}

	/// <summary>
	/// Same as Instantiate(key) but takes a raw Resources path, so neither the table nor any
	/// changeGUIdir rewrite applies, and nothing is logged.
	/// </summary>
	public static GameObject InstantiateByString(string path){
		GameObject res = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(path));

		ed.dispatchEvent(new Occurrence("InitPrefabe",res));
		return res;
	}
	
	/// <summary>
	/// Path-based counterpart of Instantiate(key, transform), with the same parenting and position
	/// reset before the event.
	/// </summary>
	public static GameObject InstantiateByString(string path,Transform transform){
		GameObject res = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(path));
		res.transform.parent = transform;
		res.transform.localPosition = Vector3.zero;
		ed.dispatchEvent(new Occurrence("InitPrefabe",res)); 
		return res;
	}

	#endregion

	/// <summary>
	/// Redirects every path containing "Prefabe/GUI" to the numbered folder, e.g. with dir = 2,
	/// "Prefabe/GUI/Map" becomes "Prefabe/GUI2/Map".
	/// </summary>
	internal static void changeGUIdir (int dir)
	{
		// Rewritten values are gathered in a separate table first, because writing into addresses
		// while the foreach enumerates it can invalidate the enumerator and throw
		// InvalidOperationException.
		Dictionary<object,string> newAddresses = new Dictionary<object, string>();
		foreach(KeyValuePair<object,string> pair in addresses){
			// Calls are not idempotent: a second call with dir = 3 turns "Prefabe/GUI2/Map" into
			// "Prefabe/GUI32/Map".
			if(pair.Value.IndexOf("Prefabe/GUI")!=-1){
				string newval = pair.Value;
				// Entries without "Prefabe/GUI" keep their path. For dir = 2, Blade stays
				// "Prefabe/Weapon/Blade" while TexturePanel becomes
				// "Prefabe/GUI2/Controls/Texture".
				newval = newval.Replace("Prefabe/GUI","Prefabe/GUI"+dir);
				newAddresses[pair.Key] = newval;
			}
		}
		foreach(KeyValuePair<object,string> pair in newAddresses){
			// Only existing keys are overwritten, so the key set stays the same. Objects already
			// instantiated are not touched; only later load calls see the new paths.
			addresses[pair.Key]= pair.Value;
		}
	}
	
}
