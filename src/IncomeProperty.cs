/*
 * Holds static lookup tables for what each building type produces, how much it can store, which
 * neighbouring buildings raise its output and the text shown for each resource. The static
 * constructor fills every table once, before any member is used. getIncome uses a fixed per-type
 * amount if one exists, and otherwise maps the building's class name to a resource at the default
 * amount. getBuff adds up the bonuses one building grants another by class name, and getStore
 * falls back to a level-indexed table when no fixed capacity is set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class IncomeProperty
{
  //每种建筑产出的资源
  static Dictionary<string, Income.Type> IncomeType = new Dictionary<string, Income.Type>();

  //收益buff
  static Dictionary<Building.BuildingTypes, IncomeBuff> incomeBuff = new Dictionary<Building.BuildingTypes, IncomeBuff>();

  //地形buff
  static Dictionary<Building.BuildingTypes, IncomeBuff> terranIncomeBuff = new Dictionary<Building.BuildingTypes, IncomeBuff>();

  //每种建筑的产量
  static Dictionary<Building.BuildingTypes, Income> buildingIncome = new Dictionary<Building.BuildingTypes, Income>();

  /// <summary>
  /// Fixed storage capacities; types missing here fall back to the level-based storage table in
  /// getStore.
  /// </summary>
  static Dictionary<Building.BuildingTypes, int> buildingStore = new Dictionary<Building.BuildingTypes, int>();

  /// <summary>
  /// Capacity by building level: index 0 is level 1, so levels 1 to 3 give 20, 40 and 70.
  /// </summary>
  static int[] storage = new int[] { 20, 40, 70 };

  public const int IncomeTime = 4;

  /// <summary>
  /// Amount given by getIncome to any building that has no fixed entry but has a class mapped to a
  /// resource.
  /// </summary>
  private const int NormalIncome = 4;

  //每种资源收集 储藏  设置 的描述
  static Dictionary<Income.Type, string> ResourceDes = new Dictionary<Income.Type, string>();

  static IncomeProperty()
  {
    initDes();
    // initBuff replaces both buff dictionaries, so it must run before anything adds buffs.
    initBuff();

    buildingIncome[Building.BuildingTypes.Factory1] = new Income(Income.Type.industry, 4);
    buildingIncome[Building.BuildingTypes.Factory2] = new Income(Income.Type.industry, 6);
    buildingIncome[Building.BuildingTypes.Factory3] = new Income(Income.Type.industry, 8);
    buildingIncome[Building.BuildingTypes.Base] = new Income(Income.Type.corp, 1);

    buildingIncome[Building.BuildingTypes.City1] = new Income(Income.Type.population, 3);
    buildingIncome[Building.BuildingTypes.City2] = new Income(Income.Type.population, 12);
    buildingIncome[Building.BuildingTypes.City3] = new Income(Income.Type.population, 20);
    buildingIncome[Building.BuildingTypes.City4] = new Income(Income.Type.population, 30);

    setType("Lumber", Income.Type.wood);
    setType("Farm", Income.Type.corp);
    setType("Miner", Income.Type.mine);
    setType("WaterMiner", Income.Type.water);

    buildingStore[Building.BuildingTypes.Factory1] = 30;
    buildingStore[Building.BuildingTypes.Factory2] = 60;
    buildingStore[Building.BuildingTypes.Factory3] = 100;
    buildingStore[Building.BuildingTypes.Base] = 10;
  }

  private static void initDes()
  {
    ResourceDes[Income.Type.corp] = "Crop.Build farm on plain to produce." +
                "Current storage limit is ";
    ResourceDes[Income.Type.industry] = "Industry point ." + "Build factory on plain to produce.Current storage limit is ";
    ResourceDes[Income.Type.mine] = "Mine." + "Build Miner on mountain to produce.Current storage limit is ";
    ResourceDes[Income.Type.population] = "Population." + "Build colony on plain to support more population.";
    ResourceDes[Income.Type.science] = "Science point." + "Build laboratory on plain to produce.Current storage limit is ";
    ResourceDes[Income.Type.water] = "Oil." + "Build Drilling Platform on ocean to produce.Current storage limit is ";
    ResourceDes[Income.Type.wood] = "Wood ." + "Build lumber on forest to produce.Current storage limit is ";
  }
  /// <summary>
  /// Bonus is the sum of both matching entries: a City2 neighbour gives a Farm 2, plus any terrain
  /// entry that lists Farm.
  /// </summary>
  public static int getBuff(Building.BuildingTypes otherBuilding, string buildingClass)
  {
    int value = 0;
    if (incomeBuff.ContainsKey(otherBuilding))
    {
      IncomeBuff b = incomeBuff[otherBuilding];
      if (b.effectBuildingClass.Contains(buildingClass))
      {
        value += b.num;
      }
    }
    // The terrain table is filled only through addTerrainBuff, because initBuff leaves it empty.
    if (terranIncomeBuff.ContainsKey(BuildProperty.getTerrain(otherBuilding)))
    {
      IncomeBuff b = terranIncomeBuff[BuildProperty.getTerrain(otherBuilding)];
      if (b.effectBuildingClass.Contains(buildingClass))
      {
        value += b.num;
      }
    }
    return value;
  }
  /// <summary>
  /// Replaces any earlier buff for the same activating type instead of merging class lists.
  /// </summary>
  public static void addBuff(Building.BuildingTypes buffActiver, List<string> effectClass, int num)
  {
    IncomeBuff b = new IncomeBuff();
    incomeBuff[buffActiver] = b;
    b.effectBuildingClass.AddRange(effectClass);
    b.num = num;
  }

  public static void addTerrainBuff(Building.BuildingTypes buffActiver, List<string> effectClass, int num)
  {
    IncomeBuff b = new IncomeBuff();
    terranIncomeBuff[buffActiver] = b;
    b.effectBuildingClass.AddRange(effectClass);
    b.num = num;
  }
  /// <summary>
  /// Rebuilds both tables, so calling it again drops every buff added since through addBuff or
  /// addTerrainBuff.
  /// </summary>
  public static void initBuff()
  {
    terranIncomeBuff = new Dictionary<Building.BuildingTypes, IncomeBuff>();
    incomeBuff = new Dictionary<Building.BuildingTypes, IncomeBuff>();
    IncomeBuff b = new IncomeBuff();
    incomeBuff[Building.BuildingTypes.City1] = b;
    b.effectBuildingClass.Add("Farm");
    b.effectBuildingClass.Add("Lumber");
    b.num = 1;

    b = new IncomeBuff();
    incomeBuff[Building.BuildingTypes.City2] = b;
    b.effectBuildingClass.Add("Farm");
    b.effectBuildingClass.Add("Lumber");
    b.num = 2;

    b = new IncomeBuff();
    incomeBuff[Building.BuildingTypes.City3] = b;
    b.effectBuildingClass.Add("Farm");
    b.effectBuildingClass.Add("Lumber");
    b.num = 3;

    b = new IncomeBuff();
    incomeBuff[Building.BuildingTypes.City4] = b;
    b.effectBuildingClass.Add("Farm");
    b.effectBuildingClass.Add("Lumber");
    b.num = 4;

    b = new IncomeBuff();
    incomeBuff[Building.BuildingTypes.Temple1] = b;
    b.effectBuildingClass.Add("Miner");
    b.effectBuildingClass.Add("WaterMiner");
    b.num = 1;

    b = new IncomeBuff();
    incomeBuff[Building.BuildingTypes.Temple2] = b;
    b.effectBuildingClass.Add("Miner");
    b.effectBuildingClass.Add("WaterMiner");
    b.num = 2;

    b = new IncomeBuff();
    incomeBuff[Building.BuildingTypes.Temple3] = b;
    b.effectBuildingClass.Add("Miner");
    b.effectBuildingClass.Add("WaterMiner");
    b.num = 3;
  }

  public static string getResourceDetail(Income.Type type)
  {
    // The descriptions end in "Current storage limit is " so the storage value reads as the end of
    // the sentence.
    return ResourceDes[type] + IncomeManager.getStroage(type);
  }

  private static void setType(string buildingClass, Income.Type type)
  {
    IncomeType[buildingClass] = type;
  }

  /// <summary>
  /// Returns the shared table object for fixed types, so changes to it affect later calls.
  /// </summary>
  public static Income getIncome(Building.BuildingTypes type)
  {
    if (buildingIncome.ContainsKey(type))
    {
      return buildingIncome[type];
    }
    Income income = new Income();
    string className = BuildProperty.BuildingDetail[type].buildingClass;
    if (!IncomeType.ContainsKey(className))
    {
      // Buildings whose class has no resource mapping produce nothing, and callers must handle
      // null.
      return null;
    }
    income.type = IncomeType[className];
    income.num = NormalIncome;
    return income;
  }
  public static int getStore(Building.BuildingTypes type)
  {
    if (buildingStore.ContainsKey(type))
    {
      return buildingStore[type];
    }
    string str = type.ToString();
    // Level is taken from the last character of the enum name: City2 gives "2", so the result is
    // storage[1] = 40. A name that does not end in a digit from 1 to 3 throws.
    int lv = int.Parse(str.Substring(str.Length - 1, 1));
    return storage[lv - 1];
  }

  internal static string getResourceName(Income.Type type)
  {
    // Takes the text before the first period: "Crop.Build..." gives "Crop", and the wood entry
    // gives "Wood " with its trailing space.
    return ResourceDes[type].Substring(0, ResourceDes[type].IndexOf("."));
  }
}
