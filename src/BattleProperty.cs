/*
 * Static catalog of battle data that the static constructor builds once, in a fixed order: unit
 * templates, unit prices, enemy lists per stage and wave, and invaders per stage. Callers read it
 * through getUnit, getBattle and getInvaders, or through the public dictionaries directly. getUnit
 * and getInvaders hand out fresh objects, so callers can change them without touching the stored
 * templates. getBattle instead returns the stored EnemyList itself. Every lookup uses the
 * dictionary indexer, so an unknown unit type, stage or wave id throws KeyNotFoundException
 * instead of returning null.
 */
using UnityEngine;
using System.Collections.Generic;


 

public class BattleProperty
{




	/// <summary>
	/// Eight areas, a base and an SP variant for each of four regions; as an enum their integer
	/// values are 0 to 7 in declaration order, so reordering members changes any value stored or
	/// compared as an int.
	/// </summary>
	public enum Area
	{
		Woods,
		Iceland,
		Hell,
		Grassland,
		WoodsSP,
		IcelandSP,
		HellSP,
		GrasslandSP
	}

	public const int MISSION_REFRESH_TIME = 60;
	/// <summary>
	/// One template Unit per Unit.Type, read only through getUnit, which copies the fields out so
	/// the templates themselves are never handed to callers.
	/// </summary>
	private static Dictionary<Unit.Type, Unit> UnitModel = new Dictionary<Unit.Type, global::Unit> ();
	/// <summary>
	/// Keyed first by stage, then by wave id; initBattles fills only stages 2, 4, 5, 6, 8, 10, 11,
	/// 12, 13 and 14.
	/// </summary>
	private static Dictionary<int, Dictionary<int, EnemyList>> battles = new Dictionary<int, Dictionary<int, EnemyList>> ();
	/// <summary>
	/// Cost of each player unit as a list of resource amounts; only Infantry, Cannon and Tank have
	/// entries, and since the lists are public and mutable, a caller that edits one changes the
	/// price for every later reader.
	/// </summary>
	public static Dictionary<Unit.Type,List<Income>> UnitPrice = new Dictionary<Unit.Type, List<Income>> ();
	/// <summary>
	/// Keyed by stage 0 to 14; stages 0 to 9 hold empty lists, so callers get no invaders there
	/// rather than an exception.
	/// </summary>
	private static Dictionary<int, List<Invader>> Invaders = new Dictionary<int, List<Invader>> ();
	/// <summary>
	/// One level list per Area member, base areas first and their SP variants below; each starts
	/// empty when the class loads.
	/// </summary>
	public static List<BattleLevel> Hell=new List<global::BattleLevel>();
	public static List<BattleLevel> Grassland=new List<global::BattleLevel>();
	public static List<BattleLevel> Woods=new List<global::BattleLevel>();
	public static List<BattleLevel> IceLand=new List<global::BattleLevel>();
	
	
	public static List<BattleLevel> HellSP=new List<global::BattleLevel>();
	public static List<BattleLevel> GrasslandSP=new List<global::BattleLevel>();
	public static List<BattleLevel> WoodsSP=new List<global::BattleLevel>();
	public static List<BattleLevel> IceLandSP=new List<global::BattleLevel>();
	public static Dictionary<BattleProperty.Area,string> names = new Dictionary<BattleProperty.Area,string> ();
	public static Dictionary<BattleProperty.Area,List<BattleLevel>> allAreas = new Dictionary<BattleProperty.Area,List<BattleLevel>>();

	public static Dictionary<int,List<AreaOpen>> AreaOpenProgress=new Dictionary<int, List<AreaOpen>>();
	
	public static Dictionary<int,bool> hasUnipuePic=new Dictionary<int,bool>();
	private static Dictionary<BattleProperty.Area,int> openlist=new Dictionary<BattleProperty.Area, int>();
	/// <summary>
	/// Runs once, before the first use of any static member; if any init step throws, the runtime
	/// marks the type as failed and every later access throws TypeInitializationException.
	/// </summary>
	static BattleProperty(){
		initUnit ();
		initPrice ();
		initBattles ();
		initInvamders ();
	}





	/// <summary>
	/// Creates a list for every stage from 0 to 14 in turn; for stages 0 to 9 the local variable is
	/// reassigned but nothing is added, so those lists stay empty. getInvaders rebuilds each entry
	/// by passing id, location, target and delay in that order, so the four constructor arguments
	/// below are read in that order.
	/// </summary>
	private static void initInvamders ()
	{
		List<Invader> invaders;
		Invaders [0] = new List<Invader> ();
		invaders = Invaders [0];
		Invaders [1] = new List<Invader> ();
		invaders = Invaders [1];
		Invaders [2] = new List<Invader> ();
		invaders = Invaders [2];
		Invaders [3] = new List<Invader> ();
		invaders = Invaders [3];
		Invaders [4] = new List<Invader> ();
		invaders = Invaders [4];
		Invaders [5] = new List<Invader> ();
		invaders = Invaders [5];
		Invaders [6] = new List<Invader> ();
		invaders = Invaders [6];
		Invaders [7] = new List<Invader> ();
		invaders = Invaders [7];
		Invaders [8] = new List<Invader> ();
		invaders = Invaders [8];
		Invaders [9] = new List<Invader> ();
		invaders = Invaders [9];
		Invaders [10] = new List<Invader> ();
		invaders = Invaders [10];
		// Stage 10 sends invaders 11, 12 and 13 with delays 3, 11 and 19, eight apart; stages 11
		// to 13 keep the same ids and delays and change only location and target.
		invaders.Add (new Invader (11, 3, 29, 3));
		invaders.Add (new Invader (12, 33, 4, 11));
		invaders.Add (new Invader (13, 3, 29, 19));
		Invaders [11] = new List<Invader> ();
		invaders = Invaders [11];
		invaders.Add (new Invader (11, 6, 30, 3));
		invaders.Add (new Invader (12, 31, 29, 11));
		invaders.Add (new Invader (13, 35, 25, 19));
		Invaders [12] = new List<Invader> ();
		invaders = Invaders [12];
		invaders.Add (new Invader (11, 5, 28, 3));
		invaders.Add (new Invader (12, 5, 28, 11));
		invaders.Add (new Invader (13, 5, 28, 19));
		Invaders [13] = new List<Invader> ();
		invaders = Invaders [13];
		invaders.Add (new Invader (11, 19, 23, 3));
		invaders.Add (new Invader (12, 34, 9, 11));
		invaders.Add (new Invader (13, 34, 26, 19));
		Invaders [14] = new List<Invader> ();
		invaders = Invaders [14];
		// Stage 14 is the only stage with five invaders: ids 3, 5, 1, 7 and 9, all with target 15,
		// delays rising from 3 to 17.
		invaders.Add (new Invader (3, 1, 15, 3));
		invaders.Add (new Invader (5, 6, 15, 7));
		invaders.Add (new Invader (1, 31, 15, 11));
		invaders.Add (new Invader (7, 36, 15, 14));
		invaders.Add (new Invader (9, 1, 15, 17));
	}

	/// <summary>
	/// Returns a new list of new Invader copies, so a caller can count down or change the copies
	/// without altering the stored table. For example, getInvaders(10) yields three copies and
	/// getInvaders(3) an empty list. A stage outside 0 to 14 throws KeyNotFoundException.
	/// </summary>
	public static List<Invader> getInvaders (int stage)
	{
		List<Invader> list = new List<Invader> ();
		List<Invader> stored = Invaders [stage];
		for (int i = 0; i < stored.Count; i++) {
			Invader invader = stored [i];
			list.Add (new Invader (invader.id, invader.location, invader.target, invader.delay));
		}
		return list;
	}

	/// <summary>
	/// Each unit gets a list of (resource type, amount) pairs: Infantry costs 10 corp and 10 wood,
	/// Cannon 40 mine and 40 wood, and Tank 70 each of mine, water and industry; enemy types such
	/// as Dog get no entry.
	/// </summary>
	private static void initPrice ()
	{
		List<Income> list;
		UnitPrice [Unit.Type.Infantry] = new List<Income> ();
		list = UnitPrice [Unit.Type.Infantry];
		list.Add (new Income (Income.Type.corp, 10));
		list.Add (new Income (Income.Type.wood, 10));
		UnitPrice [Unit.Type.Cannon] = new List<Income> ();
		list = UnitPrice [Unit.Type.Cannon];
		list.Add (new Income (Income.Type.mine, 40));
		list.Add (new Income (Income.Type.wood, 40));
		UnitPrice [Unit.Type.Tank] = new List<Income> ();
		list = UnitPrice [Unit.Type.Tank];
		list.Add (new Income (Income.Type.mine, 70));
		list.Add (new Income (Income.Type.water, 70));
		list.Add (new Income (Income.Type.industry, 70));
	}

	/// <summary>
	/// Looks up the stage first and then the wave id, and returns the stored EnemyList, not a copy,
	/// so changes a caller makes to it persist for later calls. For example, getBattle(4, 3) gives
	/// the list holding 10 Dog with third argument 1, while getBattle(3, 1) throws
	/// KeyNotFoundException.
	/// </summary>
	public static EnemyList getBattle (int stage, int id)
	{
		return battles [stage] [id];
	}

	/// <summary>
	/// For each stage, wave ids run consecutively from 1: stages 2 and 5 have 2 waves, stages 4 and
	/// 6 have 5, stages 8 and 14 have 10, and stages 10 to 13 have 13. Each EnemyList's id is set
	/// to the same number as its dictionary key, so the two stay in step only if both are changed
	/// together. The third argument to add stays between 0 and 3 throughout.
	/// </summary>
	private static void initBattles ()
	{
		Dictionary<int, EnemyList> dictionary;
		EnemyList E;
		battles [2] = new Dictionary<int, EnemyList> ();
		dictionary = battles [2];
		dictionary [1] = new EnemyList ();
		E = dictionary [1];
		E.id = 1;
		E.add (Unit.Type.Dog, 5, 1);
		dictionary [2] = new EnemyList ();
		E = dictionary [2];
		E.id = 2;
		E.add (Unit.Type.Dog, 5, 2);



		battles [4] = new Dictionary<int, EnemyList> ();
		dictionary = battles [4];
		dictionary [1] = new EnemyList ();
		E = dictionary [1];
		E.id = 1;
		E.add (Unit.Type.Koushui, 2, 2);
		E.add (Unit.Type.Dog, 10, 1);
		dictionary [2] = new EnemyList ();
		E = dictionary [2];
		E.id = 2;
		E.add (Unit.Type.Koushui, 8, 2);
		dictionary [3] = new EnemyList ();
		E = dictionary [3];
		E.id = 3;
		E.add (Unit.Type.Dog, 10, 1);
		dictionary [4] = new EnemyList ();
		E = dictionary [4];
		E.id = 4;
		E.add (Unit.Type.Koushui, 3, 1);
		E.add (Unit.Type.Koushui, 3, 2);
		dictionary [5] = new EnemyList ();
		E = dictionary [5];
		E.id = 5;
		E.add (Unit.Type.Koushui, 3, 1);
		E.add (Unit.Type.Dog, 10, 2);



		battles [5] = new Dictionary<int, EnemyList> ();
		dictionary = battles [5];
		dictionary [1] = new EnemyList ();
		E = dictionary [1];
		E.id = 1;
		// Stage 5 wave 1 is the only wave that puts 30 of one type in a single add call; wave 2
		// uses the player types Cannon and Tank rather than the enemy types.
		E.add (Unit.Type.DaNui, 3, 0);
		E.add (Unit.Type.Koushui, 10, 2);
		E.add (Unit.Type.Dog, 30, 1);
		dictionary [2] = new EnemyList ();
		E = dictionary [2];
		E.id = 2;
		E.add (Unit.Type.Cannon, 3, 0);
		E.add (Unit.Type.Cannon, 3, 1);
		E.add (Unit.Type.Tank, 1, 2);



		battles [6] = new Dictionary<int, EnemyList> ();
		dictionary = battles [6];
		dictionary [1] = new EnemyList ();
		E = dictionary [1];
		E.id = 1;
		E.add (Unit.Type.Koushui, 3, 1);
		E.add (Unit.Type.Dog, 8, 2);
		dictionary [2] = new EnemyList ();
		E = dictionary [2];
		E.id = 2;
		E.add (Unit.Type.Koushui, 10, 2);
		dictionary [3] = new EnemyList ();
		E = dictionary [3];
		E.id = 3;
		E.add (Unit.Type.Dog, 10, 1);
		dictionary [4] = new EnemyList ();
		E = dictionary [4];
		E.id = 4;
		E.add (Unit.Type.Koushui, 5, 3);
		E.add (Unit.Type.Koushui, 3, 2);
		dictionary [5] = new EnemyList ();
		E = dictionary [5];
		E.id = 5;
		E.add (Unit.Type.Koushui, 3, 1);
		E.add (Unit.Type.Dog, 10, 3);



		battles [8] = new Dictionary<int, EnemyList> ();
		dictionary = battles [8];
		dictionary [1] = new EnemyList ();
		E = dictionary [1];
		E.id = 1;
		E.add (Unit.Type.Koushui, 2, 1);
		E.add (Unit.Type.Dog, 13, 2);
		dictionary [2] = new EnemyList ();
		E = dictionary [2];
		E.id = 2;
		E.add (Unit.Type.Koushui, 8, 1);
		dictionary [3] = new EnemyList ();
		E = dictionary [3];
		E.id = 3;
		E.add (Unit.Type.Dog, 12, 2);
		dictionary [4] = new EnemyList ();
		E = dictionary [4];
		E.id = 4;
		E.add (Unit.Type.Koushui, 5, 3);
		E.add (Unit.Type.Koushui, 7, 2);
		dictionary [5] = new EnemyList ();
		E = dictionary [5];
		E.id = 5;
		E.add (Unit.Type.Koushui, 7, 1);
		E.add (Unit.Type.Dog, 5, 3);
		dictionary [6] = new EnemyList ();
		E = dictionary [6];
		E.id = 6;
		// From stage 8 on, waves add DaNui, so later stages mix all three enemy types in one wave.
		E.add (Unit.Type.DaNui, 2, 0);
		E.add (Unit.Type.Koushui, 5, 2);
		E.add (Unit.Type.Dog, 8, 1);
		dictionary [7] = new EnemyList ();
		E = dictionary [7];
		E.id = 7;
		E.add (Unit.Type.DaNui, 5, 1);
		E.add (Unit.Type.Koushui, 10, 2);
		E.add (Unit.Type.Dog, 10, 3);
		dictionary [8] = new EnemyList ();
		E = dictionary [8];
		E.id = 8;
		E.add (Unit.Type.DaNui, 2, 1);
		E.add (Unit.Type.Koushui, 8, 2);
		dictionary [9] = new EnemyList ();
		E = dictionary [9];
		E.id = 9;
		E.add (Unit.Type.DaNui, 3, 2);
		dictionary [10] = new EnemyList ();
		E = dictionary [10];
		E.id = 10;
		E.add (Unit.Type.DaNui, 1, 1);
		E.add (Unit.Type.Dog, 15, 2);



		battles [10] = new Dictionary<int, EnemyList> ();
		dictionary = battles [10];
		dictionary [1] = new EnemyList ();
		E = dictionary [1];
		E.id = 1;
		E.add (Unit.Type.Koushui, 3, 1);
		E.add (Unit.Type.Dog, 8, 2);
		dictionary [2] = new EnemyList ();
		E = dictionary [2];
		E.id = 2;
		E.add (Unit.Type.Koushui, 8, 1);
		dictionary [3] = new EnemyList ();
		E = dictionary [3];
		E.id = 3;
		E.add (Unit.Type.Dog, 11, 2);
		dictionary [4] = new EnemyList ();
		E = dictionary [4];
		E.id = 4;
		E.add (Unit.Type.Koushui, 7, 3);
		E.add (Unit.Type.Koushui, 9, 1);
		dictionary [5] = new EnemyList ();
		E = dictionary [5];
		E.id = 5;
		E.add (Unit.Type.Koushui, 5, 1);
		E.add (Unit.Type.Dog, 8, 3);
		dictionary [6] = new EnemyList ();
		E = dictionary [6];
		E.id = 6;
		E.add (Unit.Type.DaNui, 1, 0);
		E.add (Unit.Type.Koushui, 5, 2);
		E.add (Unit.Type.Dog, 10, 1);
		dictionary [7] = new EnemyList ();
		E = dictionary [7];
		E.id = 7;
		E.add (Unit.Type.DaNui, 2, 1);
		E.add (Unit.Type.Koushui, 3, 2);
		E.add (Unit.Type.Dog, 8, 3);
		dictionary [8] = new EnemyList ();
		E = dictionary [8];
		E.id = 8;
		E.add (Unit.Type.DaNui, 1, 1);
		E.add (Unit.Type.Koushui, 8, 2);
		dictionary [9] = new EnemyList ();
		E = dictionary [9];
		E.id = 9;
		E.add (Unit.Type.DaNui, 2, 1);
		dictionary [10] = new EnemyList ();
		E = dictionary [10];
		E.id = 10;
		E.add (Unit.Type.DaNui, 3, 1);
		E.add (Unit.Type.Dog, 5, 2);
		dictionary [11] = new EnemyList ();
		E = dictionary [11];
		E.id = 11;
		E.add (Unit.Type.Dog, 5, 2);
		dictionary [12] = new EnemyList ();
		E = dictionary [12];
		E.id = 12;
		E.add (Unit.Type.Dog, 7, 1);
		E.add (Unit.Type.Koushui, 2, 3);
		dictionary [13] = new EnemyList ();
		E = dictionary [13];
		E.id = 13;
		E.add (Unit.Type.DaNui, 1, 1);
		E.add (Unit.Type.Dog, 8, 2);


		battles [11] = new Dictionary<int, EnemyList> ();
		dictionary = battles [11];
		dictionary [1] = new EnemyList ();
		E = dictionary [1];
		E.id = 1;
		E.add (Unit.Type.Koushui, 5, 3);
		E.add (Unit.Type.Dog, 8, 1);
		dictionary [2] = new EnemyList ();
		E = dictionary [2];
		E.id = 2;
		E.add (Unit.Type.Koushui, 8, 2);
		dictionary [3] = new EnemyList ();
		E = dictionary [3];
		E.id = 3;
		E.add (Unit.Type.Dog, 12, 1);
		dictionary [4] = new EnemyList ();
		E = dictionary [4];
		E.id = 4;
		E.add (Unit.Type.Koushui, 7, 2);
		E.add (Unit.Type.Koushui, 5, 0);
		dictionary [5] = new EnemyList ();
		E = dictionary [5];
		E.id = 5;
		E.add (Unit.Type.Koushui, 5, 0);
		E.add (Unit.Type.Dog, 8, 2);
		dictionary [6] = new EnemyList ();
		E = dictionary [6];
		E.id = 6;
		E.add (Unit.Type.DaNui, 1, 0);
		E.add (Unit.Type.Koushui, 4, 3);
		E.add (Unit.Type.Dog, 10, 2);
		dictionary [7] = new EnemyList ();
		E = dictionary [7];
		E.id = 7;
		E.add (Unit.Type.DaNui, 2, 3);
		E.add (Unit.Type.Koushui, 5, 2);
		E.add (Unit.Type.Dog, 8, 0);
		dictionary [8] = new EnemyList ();
		E = dictionary [8];
		E.id = 8;
		E.add (Unit.Type.DaNui, 2, 1);
		E.add (Unit.Type.Koushui, 3, 3);
		dictionary [9] = new EnemyList ();
		E = dictionary [9];
		E.id = 9;
		E.add (Unit.Type.DaNui, 3, 2);
		dictionary [10] = new EnemyList ();
		E = dictionary [10];
		E.id = 10;
		E.add (Unit.Type.DaNui, 2, 2);
		E.add (Unit.Type.Dog, 12, 0);
		dictionary [11] = new EnemyList ();
		E = dictionary [11];
		E.id = 11;
		E.add (Unit.Type.Dog, 8, 2);
		dictionary [12] = new EnemyList ();
		E = dictionary [12];
		E.id = 12;
		E.add (Unit.Type.Dog, 7, 1);
		E.add (Unit.Type.Koushui, 2, 3);
		dictionary [13] = new EnemyList ();
		E = dictionary [13];
		E.id = 13;
		E.add (Unit.Type.DaNui, 1, 3);
		E.add (Unit.Type.Koushui, 3, 0);
		E.add (Unit.Type.Dog, 8, 2);



		battles [12] = new Dictionary<int, EnemyList> ();
		dictionary = battles [12];
		dictionary [1] = new EnemyList ();
		E = dictionary [1];
		E.id = 1;
		E.add (Unit.Type.Koushui, 8, 1);
		E.add (Unit.Type.Dog, 5, 2);
		dictionary [2] = new EnemyList ();
		E = dictionary [2];
		E.id = 2;
		E.add (Unit.Type.Koushui, 8, 1);
		dictionary [3] = new EnemyList ();
		E = dictionary [3];
		E.id = 3;
		E.add (Unit.Type.Dog, 11, 2);
		dictionary [4] = new EnemyList ();
		E = dictionary [4];
		E.id = 4;
		E.add (Unit.Type.Koushui, 5, 3);
		E.add (Unit.Type.Koushui, 8, 0);
		dictionary [5] = new EnemyList ();
		E = dictionary [5];
		E.id = 5;
		E.add (Unit.Type.Koushui, 5, 3);
		E.add (Unit.Type.Dog, 7, 1);
		dictionary [6] = new EnemyList ();
		E = dictionary [6];
		E.id = 6;
		E.add (Unit.Type.DaNui, 1, 0);
		E.add (Unit.Type.Koushui, 2, 2);
		E.add (Unit.Type.Dog, 8, 3);
		dictionary [7] = new EnemyList ();
		E = dictionary [7];
		E.id = 7;
		E.add (Unit.Type.DaNui, 2, 3);
		E.add (Unit.Type.Koushui, 3, 2);
		E.add (Unit.Type.Dog, 10, 0);
		dictionary [8] = new EnemyList ();
		E = dictionary [8];
		E.id = 8;
		E.add (Unit.Type.DaNui, 1, 0);
		E.add (Unit.Type.Koushui, 8, 2);
		dictionary [9] = new EnemyList ();
		E = dictionary [9];
		E.id = 9;
		E.add (Unit.Type.DaNui, 2, 2);
		dictionary [10] = new EnemyList ();
		E = dictionary [10];
		E.id = 10;
		E.add (Unit.Type.DaNui, 3, 0);
		E.add (Unit.Type.Dog, 8, 2);
		dictionary [11] = new EnemyList ();
		E = dictionary [11];
		E.id = 11;
		E.add (Unit.Type.Koushui, 2, 3);
		E.add (Unit.Type.Dog, 5, 1);
		dictionary [12] = new EnemyList ();
		E = dictionary [12];
		E.id = 12;
		E.add (Unit.Type.Dog, 4, 2);
		E.add (Unit.Type.Koushui, 2, 0);
		E.add (Unit.Type.DaNui, 1, 3);
		dictionary [13] = new EnemyList ();
		E = dictionary [13];
		E.id = 13;
		E.add (Unit.Type.DaNui, 2, 3);
		E.add (Unit.Type.Koushui, 3, 1);
		E.add (Unit.Type.Dog, 6, 0);



		battles [13] = new Dictionary<int, EnemyList> ();
		dictionary = battles [13];
		dictionary [1] = new EnemyList ();
		E = dictionary [1];
		E.id = 1;
		E.add (Unit.Type.Koushui, 5, 1);
		E.add (Unit.Type.Dog, 10, 2);
		dictionary [2] = new EnemyList ();
		E = dictionary [2];
		E.id = 2;
		E.add (Unit.Type.Koushui, 10, 1);
		dictionary [3] = new EnemyList ();
		E = dictionary [3];
		E.id = 3;
		E.add (Unit.Type.Dog, 8, 2);
		dictionary [4] = new EnemyList ();
		E = dictionary [4];
		E.id = 4;
		E.add (Unit.Type.Koushui, 6, 0);
		E.add (Unit.Type.Koushui, 8, 2);
		dictionary [5] = new EnemyList ();
		E = dictionary [5];
		E.id = 5;
		E.add (Unit.Type.Koushui, 5, 3);
		E.add (Unit.Type.Dog, 8, 2);
		dictionary [6] = new EnemyList ();
		E = dictionary [6];
		E.id = 6;
		E.add (Unit.Type.DaNui, 1, 0);
		E.add (Unit.Type.Koushui, 2, 2);
		E.add (Unit.Type.Dog, 7, 1);
		dictionary [7] = new EnemyList ();
		E = dictionary [7];
		E.id = 7;
		E.add (Unit.Type.DaNui, 2, 1);
		E.add (Unit.Type.Koushui, 4, 2);
		E.add (Unit.Type.Dog, 5, 3);
		dictionary [8] = new EnemyList ();
		E = dictionary [8];
		E.id = 8;
		E.add (Unit.Type.DaNui, 1, 1);
		E.add (Unit.Type.Koushui, 7, 2);
		dictionary [9] = new EnemyList ();
		E = dictionary [9];
		E.id = 9;
		E.add (Unit.Type.DaNui, 3, 1);
		dictionary [10] = new EnemyList ();
		E = dictionary [10];
		E.id = 10;
		E.add (Unit.Type.DaNui, 1, 2);
		E.add (Unit.Type.Dog, 12, 3);
		dictionary [11] = new EnemyList ();
		E = dictionary [11];
		E.id = 11;
		E.add (Unit.Type.Dog, 8, 1);
		dictionary [12] = new EnemyList ();
		E = dictionary [12];
		E.id = 12;
		E.add (Unit.Type.Koushui, 1, 2);
		E.add (Unit.Type.Dog, 7, 3);
		dictionary [13] = new EnemyList ();
		E = dictionary [13];
		E.id = 13;
		E.add (Unit.Type.DaNui, 1, 3);
		E.add (Unit.Type.Koushui, 3, 1);
		E.add (Unit.Type.Dog, 4, 2);


		battles [14] = new Dictionary<int, EnemyList> ();
		dictionary = battles [14];
		dictionary [1] = new EnemyList ();
		E = dictionary [1];
		E.id = 1;
		E.add (Unit.Type.Koushui, 6, 3);
		E.add (Unit.Type.Dog, 10, 1);
		dictionary [2] = new EnemyList ();
		E = dictionary [2];
		E.id = 2;
		E.add (Unit.Type.Koushui, 10, 2);
		dictionary [3] = new EnemyList ();
		E = dictionary [3];
		E.id = 3;
		E.add (Unit.Type.Dog, 12, 2);
		dictionary [4] = new EnemyList ();
		E = dictionary [4];
		E.id = 4;
		E.add (Unit.Type.Koushui, 4, 3);
		E.add (Unit.Type.Koushui, 8, 2);
		dictionary [5] = new EnemyList ();
		E = dictionary [5];
		E.id = 5;
		E.add (Unit.Type.Koushui, 5, 0);
		E.add (Unit.Type.Dog, 8, 2);
		dictionary [6] = new EnemyList ();
		E = dictionary [6];
		E.id = 6;
		E.add (Unit.Type.DaNui, 1, 0);
		E.add (Unit.Type.Koushui, 4, 1);
		E.add (Unit.Type.Dog, 8, 3);
		dictionary [7] = new EnemyList ();
		E = dictionary [7];
		E.id = 7;
		E.add (Unit.Type.DaNui, 2, 0);
		E.add (Unit.Type.Koushui, 2, 2);
		E.add (Unit.Type.Dog, 5, 3);
		dictionary [8] = new EnemyList ();
		E = dictionary [8];
		E.id = 8;
		E.add (Unit.Type.DaNui, 3, 1);
		E.add (Unit.Type.Koushui, 3, 3);
		dictionary [9] = new EnemyList ();
		E = dictionary [9];
		E.id = 9;
		E.add (Unit.Type.DaNui, 2, 1);
		E.add (Unit.Type.Koushui, 5, 2);
		E.add (Unit.Type.Dog, 10, 3);
		dictionary [10] = new EnemyList ();
		E = dictionary [10];
		E.id = 10;
		E.add (Unit.Type.DaNui, 3, 1);
		E.add (Unit.Type.Dog, 10, 3);
		

	}

	/// <summary>
	/// Builds a new Unit with fields copied from the template. The bu block is a nested object
	/// initializer: it assigns attack, hp, speed and type into the bu object the new Unit already
	/// holds rather than creating a BattleUnit, so it needs Unit to create its own bu, or it throws
	/// NullReferenceException. type is set from the argument, not from the template, so
	/// getUnit(Unit.Type.Dog) returns type Dog even though the Dog template stores Infantry. An
	/// unregistered type throws KeyNotFoundException.
	/// </summary>
	public static Unit getUnit(global::Unit.Type type){
		return new Unit () {
			bu={
				attack=UnitModel[type].bu.attack,
				hp=UnitModel[type].bu.hp,
				speed=UnitModel[type].bu.speed,
				type=UnitModel[type].bu.type
			},
			des=UnitModel[type].des,
			name=UnitModel[type].name,
			type=type,
			pic=UnitModel[type].pic
		};
	}


	/// <summary>
	/// Registers six templates: three player units and three enemy units, each enemy unit copying
	/// the stats of one player unit. No pic is assigned for Infantry, so its template keeps
	/// whatever default Unit gives pic.
	/// </summary>
	private static void initUnit(){
		Unit U;
		UnitModel [Unit.Type.Infantry] = new Unit ();
		U = UnitModel [Unit.Type.Infantry];
		U.type = Unit.Type.Infantry;
		U.bu = new BattleUnit ();
		U.bu.attack = 1;
		U.bu.hp = 5;
		U.bu.speed = 1;
		U.bu.type = Weapon.Type.Rifle;
		U.des = "Infantry is the basic military force.It will cause extra damage to  Artillery Unit";
		U.name = "Infantry";

		UnitModel [Unit.Type.Cannon] = new Unit ();
		U = UnitModel [Unit.Type.Cannon];
		U.type = Unit.Type.Cannon;
		U.bu = new BattleUnit ();
		U.bu.attack = 2;
		U.bu.hp = 10;
		U.bu.speed = 1;
		U.bu.type = Weapon.Type.Cannon;
		U.des = "Cannon will cause extra damage to Tank";
		U.name = "Cannon";
		U.pic="Prefabe/Pics/Monster/102";

		UnitModel [Unit.Type.Tank] = new Unit ();
		U = UnitModel [Unit.Type.Tank];
		U.type = Unit.Type.Tank;
		U.bu = new BattleUnit ();
		U.bu.attack = 5;
		U.bu.hp = 25;
		U.bu.speed = 1;
		U.bu.type = Weapon.Type.TankGun;
		U.des = "Tank  will cause extra damage to Infantry";
		U.name = "Tank";
		U.pic="Prefabe/Pics/Monster/201";





		// Dog copies Infantry stats (attack 1, hp 5, speed 1, Rifle) and stores type Infantry, so
		// code reading the template's type sees Infantry, while units from getUnit carry type Dog.
		UnitModel [Unit.Type.Dog] = new Unit ();
		U = UnitModel [Unit.Type.Dog];
		U.type = Unit.Type.Infantry;
		U.bu = new BattleUnit ();
		U.bu.attack = 1;
		U.bu.hp = 5;
		U.bu.speed = 1;
		U.bu.type = Weapon.Type.Rifle;
		U.des = "Infantry is the basic military force.It will cause extra damage to Artillery Unit";
		U.name = "Infantry";
		U.pic="Prefabe/Pics/Monster/301";

		// Koushui copies Cannon stats (attack 2, hp 10, Cannon weapon) and stores type Cannon.
		UnitModel [Unit.Type.Koushui] = new Unit ();
		U = UnitModel [Unit.Type.Koushui];
		U.type = Unit.Type.Cannon;
		U.bu = new BattleUnit ();
		U.bu.attack = 2;
		U.bu.hp = 10;
		U.bu.speed = 1;
		U.bu.type = Weapon.Type.Cannon;
		U.des = "Cannon will cause extra damage to Armor Unit";
		U.name = "Cannon";
		U.pic="Prefabe/Pics/Monster/302";

		// DaNui copies Tank stats (attack 5, hp 25, TankGun) and stores type Tank, the strongest
		// enemy in the stage waves above.
		UnitModel [Unit.Type.DaNui] = new Unit ();
		U = UnitModel [Unit.Type.DaNui];
		U.type = Unit.Type.Tank;
		U.bu = new BattleUnit ();
		U.bu.attack = 5;
		U.bu.hp = 25;
		U.bu.speed = 1;
		U.bu.type = Weapon.Type.TankGun;
		U.des = "Tank  will cause extra damage to Infantry Unit";
		U.name = "Tank";
		U.pic="Prefabe/Pics/Monster/303";
	}

}
