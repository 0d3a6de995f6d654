/*
 * Builds the static tables for player skills. skillDetail maps each skill key to a SkillModel
 * holding its display text, the buildings that unlock it and the ISkill action object that does
 * the work. upgradePrice and usePrice map skill keys to lists of resource costs. The static
 * constructor fills all three dictionaries the first time the class is used, and nothing here
 * reads or changes them afterwards. Each action object is created once and kept in its model, so
 * any state it holds, such as the target a ToWater remembers, carries over from one use to the
 * next. The level 2 production skills get their own keys in every table but reuse the base skill's
 * type value.
 */
using System;
using System.Collections.Generic;
//技能属性
public class SkillProperty
{
  /// <summary>
  /// Skill definitions, upgrade costs and use costs, all built once when the class is first
  /// touched.
  /// </summary>
  private const bool isTest = false;

  //技能详细
  public static Dictionary<SkillModel.Type, SkillModel> skillDetail = new Dictionary<SkillModel.Type, SkillModel>();
  //技能升级价格
  public static Dictionary<SkillModel.Type, List<Income>> upgradePrice = new Dictionary<SkillModel.Type, List<Income>>();


  //技能使用价格
  public static Dictionary<SkillModel.Type, List<Income>> usePrice = new Dictionary<SkillModel.Type, List<Income>>();


  /// <summary>
  /// Holds no state of its own: creating an instance only triggers the static constructor, since
  /// every table here is static.
  /// </summary>
  public SkillProperty()
  {
  }


  /// <summary>
  /// The price tables and the model table do not depend on each other, so the order of these calls
  /// does not matter.
  /// </summary>
  static SkillProperty()
  {
    initUpgradePrice();
    initUsePrice();
    // initModel only constructs action objects. The ToWater and ToLand constructors run init and
    // build a ChangeTerrain, and none of these constructors looks up scene objects, so the tables
    // can be built before any tiles exist.
    initModel();
  }

  //顺序和枚举类型不一样
  private static void initModel()
  {
    // Prediction and Ascertain need any city from City2 upward, while the terrain skills below
    // need City3 or City4.
    SkillModel model = new SkillModel();
    // The model is stored under its key before its fields are filled in, and the dictionary holds
    // the same reference, so the later assignments still show through the entry.
    skillDetail[SkillModel.Type.Countdown] = model;
    model.name = "Prediction";
    model.des = "Predict the time of next disaster's coming";
    model.type = SkillModel.Type.Countdown;
    model.isAuto = true;
    // prefixBuilding lists the buildings that allow a skill to be unlocked.
    model.prefixBuilding = new List<Building.BuildingTypes>();
    model.prefixBuilding.Add(Building.BuildingTypes.City2);
    model.prefixBuilding.Add(Building.BuildingTypes.City3);
    model.prefixBuilding.Add(Building.BuildingTypes.City4);
    // This single Countdown instance serves every use of Prediction. Its act ignores tiles and its
    // setModel does nothing.
    model.action = new Countdown();

    model = new SkillModel();
    skillDetail[SkillModel.Type.Identification] = model;
    model.name = "Ascertain";
    model.des = "Figure out the next disaster and which grid will be effected";
    model.type = SkillModel.Type.Identification;
    model.isAuto = true;
    model.prefixBuilding = new List<Building.BuildingTypes>();
    model.prefixBuilding.Add(Building.BuildingTypes.City2);
    model.prefixBuilding.Add(Building.BuildingTypes.City3);
    model.prefixBuilding.Add(Building.BuildingTypes.City4);
    model.action = new Identification();


    model = new SkillModel();
    skillDetail[SkillModel.Type.DefendDry] = model;
    model.name = "Evaporation Protection";
    // Attaches a Dry-disaster defence to the "WaterMiner" building class, which must match the key
    // used in IncomeProperty.
    model.des = " Drilling Platform will prevent  evaporation of near ocean ";
    model.type = SkillModel.Type.DefendDry;
    model.isAuto = true;
    model.prefixBuilding = new List<Building.BuildingTypes>();
    model.prefixBuilding.Add(Building.BuildingTypes.City3);
    model.prefixBuilding.Add(Building.BuildingTypes.City4);
    // Each call to act registers a new DefendDisaster of length 1, so acting twice adds two
    // defenders rather than refreshing one.
    model.action = new addDefend(DisasterModel.Type.Dry, "WaterMiner");

    model = new SkillModel();
    skillDetail[SkillModel.Type.ToSea] = model;
    model.name = "Rain Cloud";
    model.des = "Turn non-mountain terrain  into ocean if  it  next to an ocean";
    // ToSea, WaterToLand and ToGrass never set isAuto, so they keep whatever default SkillModel
    // gives that field. Every other model here sets it to true.
    model.type = SkillModel.Type.ToSea;
    model.prefixBuilding = new List<Building.BuildingTypes>();
    model.prefixBuilding.Add(Building.BuildingTypes.City3);
    model.prefixBuilding.Add(Building.BuildingTypes.City4);
    // Terrains that Rain Cloud may turn into water. Mountain and Water are not listed, so they are
    // never converted.
    List<Building.BuildingTypes> need = new List<Building.BuildingTypes>();
    need.Add(Building.BuildingTypes.Grass);
    need.Add(Building.BuildingTypes.Wood);
    need.Add(Building.BuildingTypes.Desert);
    // ToWater.act first needs a Water-terrain tile among MathTool.getGrids around the target, then
    // ChangeTerrain checks the target's own terrain against need. A Wood tile beside the ocean
    // becomes Water. A Mountain tile beside the ocean fails the second test, so act returns false
    // and the tile stays as it is.
    model.action = new ToWater(need);

    model = new SkillModel();
    skillDetail[SkillModel.Type.WaterToLand] = model;
    model.name = "Land reclamation";
    model.des = "Turn ocean into plain if it next to a plain  ";
    model.type = SkillModel.Type.WaterToLand;
    model.prefixBuilding = new List<Building.BuildingTypes>();
    model.prefixBuilding.Add(Building.BuildingTypes.City3);
    model.prefixBuilding.Add(Building.BuildingTypes.City4);
    // need is reassigned to a fresh list instead of being cleared, because ChangeTerrain keeps a
    // reference to the list it was given. Clearing it would also empty Rain Cloud's allowed
    // terrains.
    need = new List<Building.BuildingTypes>();
    need.Add(Building.BuildingTypes.Water);
    // ToLand's init sets both the neighbour type and the result type to Grass. A Water tile next
    // to a Grass-terrain tile therefore becomes Grass, while a Water tile with only water or
    // mountain around it is left unchanged.
    model.action = new ToLand(need);

    model = new SkillModel();
    skillDetail[SkillModel.Type.ToGrass] = model;
    model.name = "Desert Greening";
    model.des = "Turn Desert  into plain";
    model.type = SkillModel.Type.ToGrass;
    model.prefixBuilding = new List<Building.BuildingTypes>();
    model.prefixBuilding.Add(Building.BuildingTypes.City3);
    model.prefixBuilding.Add(Building.BuildingTypes.City4);
    need = new List<Building.BuildingTypes>();
    need.Add(Building.BuildingTypes.Desert);
    // Unlike the two skills above, this one has no neighbour test. Any tile whose terrain is
    // Desert becomes Grass, and getAvailableBuilinds lists every such tile.
    model.action = new ChangeTerrain(Building.BuildingTypes.Grass, need);

    // Production skills need a city from the first list plus a building from prefixBuilding2. Farm
    // and lumber skills require factories, and mine and oil skills require temples.
    model = new SkillModel();
    skillDetail[SkillModel.Type.PlusGrass] = model;
    model.lv = 1;
    model.name = "Agrotechnique";
    model.des = "A farm will increase 1 unit production when near a plain";
    model.type = SkillModel.Type.PlusGrass;
    model.prefixBuilding = new List<Building.BuildingTypes>();
    model.prefixBuilding.Add(Building.BuildingTypes.City2);
    model.prefixBuilding.Add(Building.BuildingTypes.City4);
    model.prefixBuilding.Add(Building.BuildingTypes.City3);

    model.prefixBuilding2 = new List<Building.BuildingTypes>();
    model.prefixBuilding2.Add(Building.BuildingTypes.Factory1);
    model.prefixBuilding2.Add(Building.BuildingTypes.Factory2);
    model.prefixBuilding2.Add(Building.BuildingTypes.Factory3);
    need = new List<Building.BuildingTypes>();
    // The bonus goes to buildings of the listed class that stand near the given terrain, adding
    // num units of production.
    PlusProduce action = new PlusProduce();
    action.terrain = Building.BuildingTypes.Grass;
    action.num = 1;
    action.buildingClass = new List<String>();
    // addTerrainBuff copies this list into a new IncomeBuff, so editing buildingClass after act
    // has run changes nothing until act runs again.
    action.buildingClass.Add("Farm");
    // Once act runs, getBuff returns 1 for each neighbour whose terrain is Grass when the asking
    // building's class is "Farm". Three calls for three plain neighbours return 1 each.
    model.action = action;
    model.isAuto = true;

    model = new SkillModel();
    skillDetail[SkillModel.Type.PlusSea] = model;
    model.lv = 1;
    model.name = "Oil Exploitation";
    model.des = "A Drilling Platform will increase 1 unit production when near an ocean";
    model.type = SkillModel.Type.PlusSea;
    model.prefixBuilding = new List<Building.BuildingTypes>();
    model.prefixBuilding.Add(Building.BuildingTypes.City2);
    model.prefixBuilding.Add(Building.BuildingTypes.City4);
    model.prefixBuilding.Add(Building.BuildingTypes.City3);
    model.prefixBuilding2 = new List<Building.BuildingTypes>();
    model.prefixBuilding2.Add(Building.BuildingTypes.Temple1);
    model.prefixBuilding2.Add(Building.BuildingTypes.Temple2);
    model.prefixBuilding2.Add(Building.BuildingTypes.Temple3);
    need = new List<Building.BuildingTypes>();
    // The action variable is reused here, so each skill must get a new PlusProduce before its
    // fields are set. Otherwise two models would share one action.
    action = new PlusProduce();
    // Each production family writes a different terrain key (Grass, Water, Mountain, Wood), so
    // their buffs sit side by side in the terrain table instead of replacing each other.
    action.terrain = Building.BuildingTypes.Water;
    action.num = 1;
    action.buildingClass = new List<String>();
    action.buildingClass.Add("WaterMiner");
    model.action = action;
    model.isAuto = true;

    model = new SkillModel();
    skillDetail[SkillModel.Type.PlusMountain] = model;
    model.lv = 1;
    model.name = "Mining Exploitation";
    model.des = "A Mining Field will increase 1 unit production when near a mountain";
    model.type = SkillModel.Type.PlusMountain;
    model.prefixBuilding = new List<Building.BuildingTypes>();
    model.prefixBuilding.Add(Building.BuildingTypes.City2);
    model.prefixBuilding.Add(Building.BuildingTypes.City4);
    model.prefixBuilding.Add(Building.BuildingTypes.City3);
    model.prefixBuilding2 = new List<Building.BuildingTypes>();
    model.prefixBuilding2.Add(Building.BuildingTypes.Temple1);
    model.prefixBuilding2.Add(Building.BuildingTypes.Temple2);
    model.prefixBuilding2.Add(Building.BuildingTypes.Temple3);
    need = new List<Building.BuildingTypes>();
    action = new PlusProduce();
    action.terrain = Building.BuildingTypes.Mountain;
    action.num = 1;
    action.buildingClass = new List<String>();
    // These class strings are matched with Contains against the class passed to getBuff. A
    // misspelling raises no error; it only yields a bonus of 0.
    action.buildingClass.Add("Miner");
    model.action = action;
    model.isAuto = true;

    model = new SkillModel();
    skillDetail[SkillModel.Type.PlusWood] = model;
    model.lv = 1;
    model.name = "Lumbering Engineering ";
    model.des = "A Lumber will increase 1 unit production when near a forest";
    model.type = SkillModel.Type.PlusWood;
    model.prefixBuilding = new List<Building.BuildingTypes>();
    model.prefixBuilding.Add(Building.BuildingTypes.City2);
    model.prefixBuilding.Add(Building.BuildingTypes.City4);
    model.prefixBuilding.Add(Building.BuildingTypes.City3);
    model.prefixBuilding2 = new List<Building.BuildingTypes>();
    model.prefixBuilding2.Add(Building.BuildingTypes.Factory1);
    model.prefixBuilding2.Add(Building.BuildingTypes.Factory2);
    model.prefixBuilding2.Add(Building.BuildingTypes.Factory3);
    need = new List<Building.BuildingTypes>();
    action = new PlusProduce();
    action.terrain = Building.BuildingTypes.Wood;
    action.num = 1;
    action.buildingClass = new List<String>();
    action.buildingClass.Add("Lumber");
    model.action = action;
    model.isAuto = true;

    // The level 2 tier is stored under its own key, but its type stays PlusGrass. Code that reads
    // model.type sees the base skill, and only lv tells the tiers apart. The same pattern holds
    // for the other *2 entries.
    model = new SkillModel();
    skillDetail[SkillModel.Type.PlusGrass2] = model;
    model.lv = 2;
    model.name = "Agrotechnique";
    model.des = "A farm will increase 1 unit production when near a plain";
    model.type = SkillModel.Type.PlusGrass;
    model.prefixBuilding = new List<Building.BuildingTypes>();
    model.prefixBuilding.Add(Building.BuildingTypes.City2);
    model.prefixBuilding.Add(Building.BuildingTypes.City4);
    model.prefixBuilding.Add(Building.BuildingTypes.City3);

    model.prefixBuilding2 = new List<Building.BuildingTypes>();
    model.prefixBuilding2.Add(Building.BuildingTypes.Factory1);
    model.prefixBuilding2.Add(Building.BuildingTypes.Factory2);
    model.prefixBuilding2.Add(Building.BuildingTypes.Factory3);
    need = new List<Building.BuildingTypes>();
    action = new PlusProduce();
    action.terrain = Building.BuildingTypes.Grass;
    // At level 2 a farm gets +2 per qualifying neighbour instead of +1.
    action.num = 2;
    action.buildingClass = new List<String>();
    action.buildingClass.Add("Farm");
    // Both tiers write the same Grass key through addTerrainBuff, so whichever act ran last
    // decides the bonus. Running the level 1 action after this one would drop the farm bonus back
    // to 1.
    model.action = action;
    model.isAuto = true;

    model = new SkillModel();
    skillDetail[SkillModel.Type.PlusSea2] = model;
    model.lv = 2;
    model.name = "Oil Exploitation";
    model.des = "A Drilling Platform will increase 1 unit production when near an ocean";
    model.type = SkillModel.Type.PlusSea;
    model.prefixBuilding = new List<Building.BuildingTypes>();
    model.prefixBuilding.Add(Building.BuildingTypes.City2);
    model.prefixBuilding.Add(Building.BuildingTypes.City4);
    model.prefixBuilding.Add(Building.BuildingTypes.City3);
    model.prefixBuilding2 = new List<Building.BuildingTypes>();
    model.prefixBuilding2.Add(Building.BuildingTypes.Temple1);
    model.prefixBuilding2.Add(Building.BuildingTypes.Temple2);
    model.prefixBuilding2.Add(Building.BuildingTypes.Temple3);
    need = new List<Building.BuildingTypes>();
    action = new PlusProduce();
    action.terrain = Building.BuildingTypes.Water;
    action.num = 2;
    action.buildingClass = new List<String>();
    action.buildingClass.Add("WaterMiner");
    model.action = action;
    model.isAuto = true;

    model = new SkillModel();
    skillDetail[SkillModel.Type.PlusMountain2] = model;
    model.lv = 2;
    model.name = "Mining Exploitation";
    model.des = "A Mining Field will increase 1 unit production when near a mountain";
    model.type = SkillModel.Type.PlusMountain;
    model.prefixBuilding = new List<Building.BuildingTypes>();
    model.prefixBuilding.Add(Building.BuildingTypes.City2);
    model.prefixBuilding.Add(Building.BuildingTypes.City4);
    model.prefixBuilding.Add(Building.BuildingTypes.City3);
    model.prefixBuilding2 = new List<Building.BuildingTypes>();
    model.prefixBuilding2.Add(Building.BuildingTypes.Temple1);
    model.prefixBuilding2.Add(Building.BuildingTypes.Temple2);
    model.prefixBuilding2.Add(Building.BuildingTypes.Temple3);
    need = new List<Building.BuildingTypes>();
    action = new PlusProduce();
    action.terrain = Building.BuildingTypes.Mountain;
    action.num = 2;
    action.buildingClass = new List<String>();
    action.buildingClass.Add("Miner");
    model.action = action;
    model.isAuto = true;

    model = new SkillModel();
    skillDetail[SkillModel.Type.PlusWood2] = model;
    model.lv = 2;
    model.name = "Lumbering Engineering ";
    model.des = "A Lumber will increase 1 unit production when near a forest";
    model.type = SkillModel.Type.PlusWood;
    model.prefixBuilding = new List<Building.BuildingTypes>();
    model.prefixBuilding.Add(Building.BuildingTypes.City2);
    model.prefixBuilding.Add(Building.BuildingTypes.City4);
    model.prefixBuilding.Add(Building.BuildingTypes.City3);
    model.prefixBuilding2 = new List<Building.BuildingTypes>();
    model.prefixBuilding2.Add(Building.BuildingTypes.Factory1);
    model.prefixBuilding2.Add(Building.BuildingTypes.Factory2);
    model.prefixBuilding2.Add(Building.BuildingTypes.Factory3);
    need = new List<Building.BuildingTypes>();
    action = new PlusProduce();
    action.terrain = Building.BuildingTypes.Wood;
    action.num = 2;
    action.buildingClass = new List<String>();
    action.buildingClass.Add("Lumber");
    model.action = action;
    model.isAuto = true;

  }

  /// <summary>
  /// Only skills with an entry here can be priced for use. Prediction and Ascertain map to empty
  /// lists, so using them costs nothing. Any skill with no key at all throws on lookup.
  /// </summary>
  private static void initUsePrice()
  {
    // DefendDry and the eight production skills have no key in this table. Only Prediction,
    // Ascertain and the three terrain skills do.
    List<Income> price;
    price = new List<Income>();
    usePrice[SkillModel.Type.Identification] = price;

    price = new List<Income>();
    usePrice[SkillModel.Type.Countdown] = price;

    price = new List<Income>();
    // The ToGrass and ToSea use prices match their upgrade prices entry for entry.
    usePrice[SkillModel.Type.ToGrass] = price;
    // The order within a price list is free. Each entry is an amount of one resource to deduct.
    price.Add(new Income(Income.Type.corp, 10));
    price.Add(new Income(Income.Type.wood, 10));
    price.Add(new Income(Income.Type.mine, 10));
    price.Add(new Income(Income.Type.industry, 10));
    price.Add(new Income(Income.Type.water, 20));


    price = new List<Income>();
    usePrice[SkillModel.Type.ToSea] = price;
    // PriceBar.getText renders a list in its own order and looks up every listed resource, so the
    // resources dictionary must hold all five. With 12 crop and enough of the rest, this list
    // shows as "[ff0000]Crop 15[-]  Wood 15  Mine 15  Industry point 10  Oil 20".
    price.Add(new Income(Income.Type.corp, 15));
    price.Add(new Income(Income.Type.wood, 15));
    price.Add(new Income(Income.Type.mine, 15));
    price.Add(new Income(Income.Type.industry, 10));
    price.Add(new Income(Income.Type.water, 20));

    price = new List<Income>();
    usePrice[SkillModel.Type.WaterToLand] = price;
    price.Add(new Income(Income.Type.corp, 20));
    price.Add(new Income(Income.Type.wood, 10));
    price.Add(new Income(Income.Type.mine, 10));
    price.Add(new Income(Income.Type.industry, 20));
    price.Add(new Income(Income.Type.water, 20));
  }

  /// <summary>
  /// Upgrade costs for each skill key, including the separate *2 keys. Those level 2 prices roughly
  /// double the matching level 1 ones: PlusGrass needs 20 crop and PlusGrass2 needs 40.
  /// </summary>
  private static void initUpgradePrice()
  {
    // Every key that initModel gives a model also gets an entry here, 14 in all, so an upgrade
    // price lookup for any key in skillDetail finds a list.
    List<Income> price;
    price = new List<Income>();
    upgradePrice[SkillModel.Type.Identification] = price;
    // Prediction and Ascertain cost only oil and mine to upgrade.
    price.Add(new Income(Income.Type.water, 10));
    price.Add(new Income(Income.Type.mine, 10));


    price = new List<Income>();
    upgradePrice[SkillModel.Type.Countdown] = price;
    price.Add(new Income(Income.Type.water, 15));
    price.Add(new Income(Income.Type.mine, 15));

    price = new List<Income>();
    upgradePrice[SkillModel.Type.ToGrass] = price;
    price.Add(new Income(Income.Type.corp, 10));
    price.Add(new Income(Income.Type.wood, 10));
    price.Add(new Income(Income.Type.mine, 10));
    price.Add(new Income(Income.Type.industry, 10));
    price.Add(new Income(Income.Type.water, 20));

    price = new List<Income>();
    upgradePrice[SkillModel.Type.ToSea] = price;
    price.Add(new Income(Income.Type.corp, 15));
    price.Add(new Income(Income.Type.wood, 15));
    price.Add(new Income(Income.Type.mine, 15));
    price.Add(new Income(Income.Type.industry, 10));
    price.Add(new Income(Income.Type.water, 20));


    price = new List<Income>();
    upgradePrice[SkillModel.Type.PlusGrass] = price;
    price.Add(new Income(Income.Type.corp, 20));
    price.Add(new Income(Income.Type.wood, 10));
    price.Add(new Income(Income.Type.mine, 10));
    price.Add(new Income(Income.Type.industry, 10));
    price.Add(new Income(Income.Type.water, 10));

    price = new List<Income>();
    // PlusSea and PlusMountain at level 1 leave out industry, while their level 2 tiers do require
    // it.
    upgradePrice[SkillModel.Type.PlusSea] = price;
    price.Add(new Income(Income.Type.corp, 10));
    price.Add(new Income(Income.Type.wood, 10));
    price.Add(new Income(Income.Type.mine, 10));
    price.Add(new Income(Income.Type.water, 20));

    price = new List<Income>();
    upgradePrice[SkillModel.Type.PlusMountain] = price;
    price.Add(new Income(Income.Type.corp, 10));
    price.Add(new Income(Income.Type.wood, 10));
    price.Add(new Income(Income.Type.mine, 20));
    price.Add(new Income(Income.Type.water, 10));

    price = new List<Income>();
    // Each level 1 production skill charges 20 of the resource its buildings produce and 10 of the
    // others: crop for PlusGrass, oil for PlusSea, mine for PlusMountain and wood for PlusWood.
    upgradePrice[SkillModel.Type.PlusWood] = price;
    price.Add(new Income(Income.Type.corp, 10));
    price.Add(new Income(Income.Type.wood, 20));
    price.Add(new Income(Income.Type.mine, 10));
    price.Add(new Income(Income.Type.water, 10));
    price.Add(new Income(Income.Type.industry, 10));


    price = new List<Income>();
    // The level 2 price is stored under PlusGrass2, but the level 2 model's type is PlusGrass. A
    // lookup by model.type would therefore return the level 1 price of 20 crop rather than 40.
    upgradePrice[SkillModel.Type.PlusGrass2] = price;
    price.Add(new Income(Income.Type.corp, 40));
    price.Add(new Income(Income.Type.wood, 20));
    price.Add(new Income(Income.Type.mine, 20));
    price.Add(new Income(Income.Type.industry, 20));
    price.Add(new Income(Income.Type.water, 20));

    price = new List<Income>();
    upgradePrice[SkillModel.Type.PlusSea2] = price;
    // Every level 2 tier charges 40 of its own resource. For PlusSea2 and PlusMountain2 the other
    // amounts are 30, 30, 25 and 15, which are not exact doubles of level 1.
    price.Add(new Income(Income.Type.corp, 30));
    price.Add(new Income(Income.Type.wood, 30));
    price.Add(new Income(Income.Type.mine, 25));
    price.Add(new Income(Income.Type.water, 40));
    price.Add(new Income(Income.Type.industry, 15));

    price = new List<Income>();
    upgradePrice[SkillModel.Type.PlusMountain2] = price;
    price.Add(new Income(Income.Type.corp, 30));
    price.Add(new Income(Income.Type.wood, 30));
    price.Add(new Income(Income.Type.mine, 40));
    price.Add(new Income(Income.Type.water, 25));
    price.Add(new Income(Income.Type.industry, 15));

    price = new List<Income>();
    upgradePrice[SkillModel.Type.PlusWood2] = price;
    price.Add(new Income(Income.Type.corp, 20));
    price.Add(new Income(Income.Type.wood, 40));
    price.Add(new Income(Income.Type.mine, 20));
    price.Add(new Income(Income.Type.water, 20));
    price.Add(new Income(Income.Type.industry, 20));

    // Land reclamation costs the same to upgrade as to use.
    price = new List<Income>();
    upgradePrice[SkillModel.Type.WaterToLand] = price;
    price.Add(new Income(Income.Type.corp, 20));
    price.Add(new Income(Income.Type.wood, 10));
    price.Add(new Income(Income.Type.mine, 10));
    price.Add(new Income(Income.Type.water, 20));
    price.Add(new Income(Income.Type.industry, 20));

    price = new List<Income>();
    // DefendDry can be upgraded, at 15 each of four resources plus 25 oil, but it has no entry in
    // the use price table.
    upgradePrice[SkillModel.Type.DefendDry] = price;
    price.Add(new Income(Income.Type.corp, 15));
    price.Add(new Income(Income.Type.wood, 15));
    price.Add(new Income(Income.Type.mine, 15));
    price.Add(new Income(Income.Type.industry, 15));
    price.Add(new Income(Income.Type.water, 25));
  }
}
