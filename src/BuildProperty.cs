/*
 * Holds the static rule tables for buildings, all filled once by the static constructor before any
 * member is first used: display models per type, build prices, the upgrade tree and per-type lists
 * of other building types. The upgrade tree maps a terrain to the level-1 buildings it accepts,
 * and maps each level to the next one. getAvaliableBuildings reads that tree forward, while
 * getLastBuilding and getTerrain search it backwards by finding which list contains a type. Price
 * lookups hand out copies, and getPrice with a count also raises the population cost, but the
 * other lookups return the stored lists themselves.
 */
using System.Collections.Generic;
using static Building;

public class BuildProperty
{
    /// <summary>
    /// Class labels stored in BuildingModel.buildingClass by initModel for the farm, lumber, miner
    /// and drilling-platform chains; the other chains pass literal strings instead.
    /// </summary>
    public const string Farm = "Farm";
    public const string Lumber = "Lumber";
    public const string Miner = "Miner";
    public const string WaterMiner = "WaterMiner";
    /// <summary>
    /// Upgrade tree: Grass, Wood, Water and Mountain map to the level-1 types buildable on them,
    /// and each level 1 or 2 type maps to its next level. Every value appears in exactly one list,
    /// which lets getTerrain and getLastBuilding walk back to a unique parent. City3 maps to an
    /// empty list, while the other level-3 types have no key; getAvaliableBuildings gives no
    /// upgrades for either.
    /// </summary>
    public static Dictionary<BuildingTypes, List<BuildingTypes>> AvaliableBuildings =
        new Dictionary<BuildingTypes, List<BuildingTypes>>();
    /// <summary>
    /// For a building type, a list of other building types, read through getBuildingCondition;
    /// types with no key, such as Farm2 or any City level, give null there.
    /// </summary>
    static Dictionary<BuildingTypes, List<BuildingTypes>> BuildingCondition =
       new Dictionary<BuildingTypes, List<BuildingTypes>>();
    /// <summary>
    /// Display data per type, filled by initModel through addModel; it has entries for Battle, the
    /// five terrains, Base and all three levels of every building chain.
    /// </summary>
    public static Dictionary<BuildingTypes, BuildingModel> BuildingDetail = new Dictionary<BuildingTypes, BuildingModel>();
    /// <summary>
    /// Build cost per type as a list of resource amounts; kept private so callers only reach it
    /// through getPrice.
    /// </summary>
    static Dictionary<BuildingTypes, List<Income>> BuildingPrice = new Dictionary<BuildingTypes, List<Income>>();

    /// <summary>
    /// Level-1 buildings, then Base and the five terrain types, in the order initNewBuildings adds
    /// them.
    /// </summary>
    public static List<BuildingTypes> NewBuildings = new List<BuildingTypes>();
    /// <summary>
    /// Runs once, before the first use of any static member; the field initializers above have
    /// already created the dictionaries, so the init methods can fill them. The three init calls
    /// fill separate tables, so their order relative to each other does not matter. Each key gets
    /// its own new list, because reusing one list would let later Add calls change earlier entries.
    /// </summary>
    static BuildProperty()
    {
        initNewBuildings();
        initModel();
        initPrice();
        List<BuildingTypes> list;
        list = new List<BuildingTypes>();
        AvaliableBuildings[BuildingTypes.Grass] = list;
        list.Add(BuildingTypes.City1);
        list.Add(BuildingTypes.Factory1);
        list.Add(BuildingTypes.Farm1);
        list.Add(BuildingTypes.Temple1);

        list = new List<BuildingTypes>();
        AvaliableBuildings[BuildingTypes.Wood] = list;
        list.Add(BuildingTypes.Lumber1);

        list = new List<BuildingTypes>();
        AvaliableBuildings[BuildingTypes.Water] = list;
        list.Add(BuildingTypes.WaterMiner1);

        list = new List<BuildingTypes>();
        AvaliableBuildings[BuildingTypes.Mountain] = list;
        list.Add(BuildingTypes.Miner1);

        // City levels chain City1 to City2 to City3; City4 is not part of this chain.
        list = new List<BuildingTypes>();
        AvaliableBuildings[BuildingTypes.City1] = list;
        list.Add(BuildingTypes.City2);

        list = new List<BuildingTypes>();
        AvaliableBuildings[BuildingTypes.City2] = list;
        list.Add(BuildingTypes.City3);

        list = new List<BuildingTypes>();
        AvaliableBuildings[BuildingTypes.City3] = list;

        list = new List<BuildingTypes>();
        AvaliableBuildings[BuildingTypes.Lumber1] = list;
        list.Add(BuildingTypes.Lumber2);

        list = new List<BuildingTypes>();
        AvaliableBuildings[BuildingTypes.Lumber2] = list;
        list.Add(BuildingTypes.Lumber3);

        list = new List<BuildingTypes>();
        AvaliableBuildings[BuildingTypes.Farm1] = list;
        list.Add(BuildingTypes.Farm2);

        list = new List<BuildingTypes>();
        AvaliableBuildings[BuildingTypes.Farm2] = list;
        list.Add(BuildingTypes.Farm3);

        list = new List<BuildingTypes>();
        AvaliableBuildings[BuildingTypes.WaterMiner1] = list;
        list.Add(BuildingTypes.WaterMiner2);

        list = new List<BuildingTypes>();
        AvaliableBuildings[BuildingTypes.WaterMiner2] = list;
        list.Add(BuildingTypes.WaterMiner3);

        list = new List<BuildingTypes>();
        AvaliableBuildings[BuildingTypes.Miner1] = list;
        list.Add(BuildingTypes.Miner2);

        list = new List<BuildingTypes>();
        AvaliableBuildings[BuildingTypes.Miner2] = list;
        list.Add(BuildingTypes.Miner3);

        list = new List<BuildingTypes>();
        AvaliableBuildings[BuildingTypes.Temple1] = list;
        list.Add(BuildingTypes.Temple2);

        list = new List<BuildingTypes>();
        AvaliableBuildings[BuildingTypes.Temple2] = list;
        list.Add(BuildingTypes.Temple3);

        list = new List<BuildingTypes>();
        AvaliableBuildings[BuildingTypes.Factory1] = list;
        list.Add(BuildingTypes.Factory2);

        list = new List<BuildingTypes>();
        AvaliableBuildings[BuildingTypes.Factory2] = list;
        list.Add(BuildingTypes.Factory3);

        // Conditions start here; only the keys below have a list, and level 3 of Miner, WaterMiner
        // and Factory list City3 alone.
        list = new List<BuildingTypes>();
        BuildingCondition[BuildingTypes.Temple1] = list;
        list.Add(BuildingTypes.City2);
        list.Add(BuildingTypes.City3);

        list = new List<BuildingTypes>();
        BuildingCondition[BuildingTypes.Lumber1] = list;
        list.Add(BuildingTypes.City1);
        list.Add(BuildingTypes.City2);
        list.Add(BuildingTypes.City3);

        list = new List<BuildingTypes>();
        BuildingCondition[BuildingTypes.Lumber2] = list;
        list.Add(BuildingTypes.City2);
        list.Add(BuildingTypes.City3);

        list = new List<BuildingTypes>();
        BuildingCondition[BuildingTypes.Farm1] = list;
        list.Add(BuildingTypes.City1);
        list.Add(BuildingTypes.City2);
        list.Add(BuildingTypes.City3);

        list = new List<BuildingTypes>();
        BuildingCondition[BuildingTypes.Miner1] = list;
        list.Add(BuildingTypes.Temple1);
        list.Add(BuildingTypes.Temple2);
        list.Add(BuildingTypes.Temple3);

        list = new List<BuildingTypes>();
        BuildingCondition[BuildingTypes.Miner2] = list;
        list.Add(BuildingTypes.City2);
        list.Add(BuildingTypes.City3);

        list = new List<BuildingTypes>();
        BuildingCondition[BuildingTypes.Miner3] = list;
        list.Add(BuildingTypes.City3);

        list = new List<BuildingTypes>();
        // Miner1 and WaterMiner1 list the three Temple levels, while their level-2 and level-3
        // types list cities.
        BuildingCondition[BuildingTypes.WaterMiner1] = list;
        list.Add(BuildingTypes.Temple1);
        list.Add(BuildingTypes.Temple2);
        list.Add(BuildingTypes.Temple3);

        list = new List<BuildingTypes>();
        BuildingCondition[BuildingTypes.WaterMiner2] = list;
        list.Add(BuildingTypes.City2);
        list.Add(BuildingTypes.City3);
        list = new List<BuildingTypes>();
        BuildingCondition[BuildingTypes.WaterMiner3] = list;
        list.Add(BuildingTypes.City3);

        list = new List<BuildingTypes>();
        BuildingCondition[BuildingTypes.Factory1] = list;
        list.Add(BuildingTypes.City2);
        list.Add(BuildingTypes.City3);

        list = new List<BuildingTypes>();
        BuildingCondition[BuildingTypes.Factory2] = list;
        list.Add(BuildingTypes.City2);
        list.Add(BuildingTypes.City3);

        list = new List<BuildingTypes>();
        BuildingCondition[BuildingTypes.Factory3] = list;
        list.Add(BuildingTypes.City3);
    }

    /// <summary>
    /// Fills NewBuildings once, with no duplicates.
    /// </summary>
    private static void initNewBuildings()
    {
        NewBuildings.Add(BuildingTypes.City1);
        NewBuildings.Add(BuildingTypes.Miner1);
        NewBuildings.Add(BuildingTypes.Factory1);
        NewBuildings.Add(BuildingTypes.Lumber1);
        NewBuildings.Add(BuildingTypes.Farm1);
        NewBuildings.Add(BuildingTypes.Temple1);
        NewBuildings.Add(BuildingTypes.WaterMiner1);
        NewBuildings.Add(BuildingTypes.Base);
        NewBuildings.Add(BuildingTypes.Mountain);
        NewBuildings.Add(BuildingTypes.Water);
        NewBuildings.Add(BuildingTypes.Grass);
        NewBuildings.Add(BuildingTypes.Wood);
        NewBuildings.Add(BuildingTypes.Desert);
    }

    /// <summary>
    /// Every level of every building chain gets a cost list, and City4 gets one too. Every non-city
    /// entry holds a population amount and no city entry does, which decides where getPrice(type,
    /// num) has an effect.
    /// </summary>
    private static void initPrice()
    {
        List<Income> list = new List<Income>();

        list = new List<Income>();
        BuildingPrice[BuildingTypes.City1] = list;
        list.Add(new Income(Income.Type.corp, 10));

        list = new List<Income>();
        BuildingPrice[BuildingTypes.City2] = list;
        list.Add(new Income(Income.Type.corp, 10));
        list.Add(new Income(Income.Type.wood, 5));

        list = new List<Income>();
        BuildingPrice[BuildingTypes.City3] = list;
        list.Add(new Income(Income.Type.corp, 20));
        list.Add(new Income(Income.Type.wood, 20));
        list.Add(new Income(Income.Type.industry, 10));
        list.Add(new Income(Income.Type.water, 5));
        list.Add(new Income(Income.Type.mine, 5));

        list = new List<Income>();
        BuildingPrice[BuildingTypes.City4] = list;
        list.Add(new Income(Income.Type.corp, 40));
        list.Add(new Income(Income.Type.wood, 40));
        list.Add(new Income(Income.Type.industry, 20));
        list.Add(new Income(Income.Type.science, 10));

        list = new List<Income>();
        BuildingPrice[BuildingTypes.Farm1] = list;
        list.Add(new Income(Income.Type.corp, 5));
        list.Add(new Income(Income.Type.population, 1));

        list = new List<Income>();
        BuildingPrice[BuildingTypes.Farm2] = list;
        list.Add(new Income(Income.Type.corp, 5));
        list.Add(new Income(Income.Type.wood, 5));
        list.Add(new Income(Income.Type.population, 1));

        list = new List<Income>();
        BuildingPrice[BuildingTypes.Farm3] = list;
        list.Add(new Income(Income.Type.corp, 10));
        list.Add(new Income(Income.Type.wood, 10));
        list.Add(new Income(Income.Type.industry, 5));
        list.Add(new Income(Income.Type.population, 1));

        list = new List<Income>();
        BuildingPrice[BuildingTypes.Lumber1] = list;
        list.Add(new Income(Income.Type.corp, 5));
        list.Add(new Income(Income.Type.population, 1));

        list = new List<Income>();
        BuildingPrice[BuildingTypes.Lumber2] = list;
        list.Add(new Income(Income.Type.corp, 10));
        list.Add(new Income(Income.Type.wood, 10));
        list.Add(new Income(Income.Type.population, 1));

        list = new List<Income>();
        BuildingPrice[BuildingTypes.Lumber3] = list;
        list.Add(new Income(Income.Type.corp, 25));
        list.Add(new Income(Income.Type.wood, 15));
        list.Add(new Income(Income.Type.industry, 5));
        list.Add(new Income(Income.Type.population, 1));

        list = new List<Income>();
        BuildingPrice[BuildingTypes.Factory1] = list;
        list.Add(new Income(Income.Type.corp, 10));
        list.Add(new Income(Income.Type.wood, 10));
        list.Add(new Income(Income.Type.population, 3));

        list = new List<Income>();
        BuildingPrice[BuildingTypes.Factory2] = list;
        list.Add(new Income(Income.Type.corp, 20));
        list.Add(new Income(Income.Type.wood, 20));
        list.Add(new Income(Income.Type.population, 1));

        list = new List<Income>();
        BuildingPrice[BuildingTypes.Factory3] = list;
        list.Add(new Income(Income.Type.corp, 30));
        list.Add(new Income(Income.Type.wood, 30));
        list.Add(new Income(Income.Type.industry, 10));
        list.Add(new Income(Income.Type.population, 1));

        list = new List<Income>();
        BuildingPrice[BuildingTypes.Temple1] = list;
        list.Add(new Income(Income.Type.corp, 10));
        list.Add(new Income(Income.Type.wood, 10));
        list.Add(new Income(Income.Type.population, 2));

        list = new List<Income>();
        BuildingPrice[BuildingTypes.Temple2] = list;
        list.Add(new Income(Income.Type.corp, 15));
        list.Add(new Income(Income.Type.wood, 15));
        list.Add(new Income(Income.Type.population, 1));

        list = new List<Income>();
        BuildingPrice[BuildingTypes.Temple3] = list;
        list.Add(new Income(Income.Type.corp, 20));
        list.Add(new Income(Income.Type.wood, 20));
        list.Add(new Income(Income.Type.industry, 10));
        list.Add(new Income(Income.Type.population, 1));

        list = new List<Income>();
        BuildingPrice[BuildingTypes.Miner1] = list;
        list.Add(new Income(Income.Type.corp, 10));
        list.Add(new Income(Income.Type.wood, 10));
        list.Add(new Income(Income.Type.population, 1));

        list = new List<Income>();
        BuildingPrice[BuildingTypes.Miner2] = list;
        list.Add(new Income(Income.Type.corp, 10));
        list.Add(new Income(Income.Type.wood, 10));
        list.Add(new Income(Income.Type.population, 1));

        list = new List<Income>();
        BuildingPrice[BuildingTypes.Miner3] = list;
        list.Add(new Income(Income.Type.corp, 20));
        list.Add(new Income(Income.Type.wood, 20));
        list.Add(new Income(Income.Type.industry, 10));
        list.Add(new Income(Income.Type.population, 1));

        list = new List<Income>();
        BuildingPrice[BuildingTypes.WaterMiner1] = list;
        list.Add(new Income(Income.Type.corp, 10));
        list.Add(new Income(Income.Type.wood, 10));
        list.Add(new Income(Income.Type.population, 1));

        list = new List<Income>();
        BuildingPrice[BuildingTypes.WaterMiner2] = list;
        list.Add(new Income(Income.Type.corp, 10));
        list.Add(new Income(Income.Type.wood, 10));
        list.Add(new Income(Income.Type.population, 1));

        list = new List<Income>();
        BuildingPrice[BuildingTypes.WaterMiner3] = list;
        list.Add(new Income(Income.Type.corp, 20));
        list.Add(new Income(Income.Type.wood, 20));
        list.Add(new Income(Income.Type.industry, 10));
        list.Add(new Income(Income.Type.population, 1));
    }

    /// <summary>
    /// Terrain, Base, Battle and Temple entries use the short addModel overload and so carry
    /// Income.Type.None; the rest record what they produce and how much.
    /// </summary>
    private static void initModel()
    {
        addModel(BuildingTypes.Battle, "Battle", "Enemy");
        BuildingModel model = addModel(BuildingTypes.Mountain, "Mountain", "Mountain");
        model.des = "Build a Miner to get mine resource.";

        addModel(BuildingTypes.Desert, "Desert", "Desert");

        model = addModel(BuildingTypes.Wood, "Wood", "Forest");
        model.des = "Build a lumber to get wood resource";

        addModel(BuildingTypes.Grass, "Grass", "Plain");

        // Water's text names the Drilling Platform, which is the WaterMiner chain that
        // AvaliableBuildings allows on Water.
        model = addModel(BuildingTypes.Water, "Water", "Ocean");
        model.des = "Build a Drilling Platform to get oil resource.";

        model = addModel(BuildingTypes.Base, "Base", "Base");
        model.des = "Space base.Provide 1 Crop/4s and 10 food storage capacity";

        model = addModel(BuildingTypes.City1, "City", "Colony Lv.1", Income.Type.population, 3);
        model.des = "Provide 3 opulation   . Add 1 production   of nearby agriculture building";

        model = addModel(BuildingTypes.City2, "City", "Colony Lv.2", Income.Type.population, 12);
        model.des = "Provide 12 population   .Add 2 production   of nearby agriculture building";

        model = addModel(BuildingTypes.City3, "City", "Colony Lv.3", Income.Type.population, 20);
        model.des = "Provide 20 population  .Add 3 production   of nearby agriculture building";

        model = addModel(BuildingTypes.Farm1, Farm, "Farm Lv.1", Income.Type.corp, 4);
        model.des = "Produce 4<<<>>> food/4s and Add 20 food storage capacity";

        model = addModel(BuildingTypes.Farm2, Farm, "Farm Lv.2", Income.Type.corp, 4);
        model.des = "Produce 4<<<>>> food/4s and Add 40 food storage capacity";

        model = addModel(BuildingTypes.Farm3, Farm, "Farm Lv.3", Income.Type.corp, 4);
        model.des = "Produce 4<<<>>> food/4s and Add 70 food storage capacity";

        model = addModel(BuildingTypes.Lumber1, Lumber, "Lumber Lv.1", Income.Type.wood, 4);
        model.des = "Produce 4<<<>>> wood/4s and Add 20 wood storage capacity";

        model = addModel(BuildingTypes.Lumber2, Lumber, "Lumber  Lv.2", Income.Type.wood, 4);
        model.des = "Produce 4<<<>>> wood/4s and Add 40 wood storage capacity";

        model = addModel(BuildingTypes.Lumber3, Lumber, "Lumber  Lv.3", Income.Type.wood, 4);
        model.des = "Produce 4<<<>>> wood/4s and Add 70 wood storage capacity";

        // Factories make industry (tools) as IncomeProperty pays it; temples make nothing and only
        // boost nearby miners.
        model = addModel(BuildingTypes.Factory1, "Factory", "Factory  Lv.1", Income.Type.industry, 4);
        model.des = "Produce 4 tool/4s and Add 30 tool storage capacity";

        model = addModel(BuildingTypes.Factory2, "Factory", "Factory  Lv.2", Income.Type.industry, 6);
        model.des = "Produce 6 tool/4s and Add 60 tool storage capacity";

        model = addModel(BuildingTypes.Factory3, "Factory", "Factory  Lv.3", Income.Type.industry, 8);
        model.des = "Produce 8 tool/4s and Add 100 tool storage capacity";

        model = addModel(BuildingTypes.Temple1, "Temple", "Observatory  Lv.1");
        model.des = "Add 1 production of nearby miner";

        model = addModel(BuildingTypes.Temple2, "Temple", "Observatory  Lv.2");
        model.des = "Add 2 production   of nearby miner";

        model = addModel(BuildingTypes.Temple3, "Temple", "Observatory  Lv.3");
        model.des = "Add 3 production   of nearby miner";

        model = addModel(BuildingTypes.Miner1, Miner, "Miner Lv.1", Income.Type.mine, 4);
        model.des = "Produce 4<<<>>> mineral/4s and Add 20 mineral storage capacity";

        model = addModel(BuildingTypes.Miner2, Miner, "Miner Lv.2", Income.Type.mine, 4);
        model.des = "Produce 4<<<>>> mineral/4s and Add 40 mineral storage capacity";

        model = addModel(BuildingTypes.Miner3, Miner, "Miner Lv.3", Income.Type.mine, 4);
        model.des = "Produce 4<<<>>> mineral/4s and Add 70 mineral storage capacity";

        model = addModel(BuildingTypes.WaterMiner1, WaterMiner, "Drilling Platform Lv.1", Income.Type.water, 4);
        model.des = "Produce 4<<<>>> oil/4s and Add 20 oil storage capacity";

        model = addModel(BuildingTypes.WaterMiner2, WaterMiner, "Drilling Platform Lv.2", Income.Type.water, 4);
        model.des = "Produce 4<<<>>> oil/4s and Add 40 oil storage capacity";

        model = addModel(BuildingTypes.WaterMiner3, WaterMiner, "Drilling Platform Lv.3", Income.Type.water, 4);
        model.des = "Produce 4<<<>>> oil/4s and Add 70 oil storage capacity";
    }

    /// <summary>
    /// Creates a model, registers it under its type in BuildingDetail, replacing any earlier entry
    /// for that type, and returns it so the caller can set des afterwards.
    /// </summary>
    static BuildingModel addModel(BuildingTypes buildingTypes, string Class, string name, Income.Type type, int num)
    {
        BuildingModel model = new BuildingModel();
        BuildingDetail[buildingTypes] = model;
        model.name = name;
        model.incomeType = type;
        model.income = num;
        model.type = buildingTypes;
        model.buildingClass = Class;
        return model;
    }
    /// <summary>
    /// Same as the overload above, for types that produce nothing: incomeType becomes None and
    /// income is left as BuildingModel initializes it.
    /// </summary>
    static BuildingModel addModel(BuildingTypes buildingTypes, string Class, string name)
    {
        BuildingModel model = new BuildingModel();
        BuildingDetail[buildingTypes] = model;
        model.name = name;
        model.incomeType = Income.Type.None;
        model.type = buildingTypes;
        model.buildingClass = Class;
        return model;
    }

    /// <summary>
    /// Copies the list but not its Income objects, so changing an element's num would change the
    /// stored price. Throws KeyNotFoundException for a type with no price, such as a terrain or
    /// Base; the two-argument overload returns null instead.
    /// </summary>
    public static List<Income> getPrice(BuildingTypes type)
    {
        return new List<Income>(BuildingPrice[type]);
    }

    /// <summary>
    /// Returns null for a type with no price; otherwise builds fresh Income objects, so callers can
    /// change the result freely, and adds num to every population entry.
    /// </summary>
    public static List<Income> getPrice(BuildingTypes type, int num)
    {
        if (!BuildingPrice.ContainsKey(type))
        {
            return null;
        }
        List<Income> result = new List<Income>();
        List<Income> origin = BuildingPrice[type];
        for (int i = 0; i < origin.Count; i++)
        {
            // Each entry is copied field by field into a new Income, so the += below cannot reach
            // BuildingPrice.
            Income oi = new Income();
            oi.type = origin[i].type;
            oi.num = origin[i].num;
            result.Add(oi);
        }
        // Example: Farm1 with num 2 gives corp 5 and population 1 + 2 = 3. City prices have no
        // population entry, so num leaves them unchanged.
        for (int i = 0; i < result.Count; i++)
        {
            if (result[i].type == Income.Type.population)
            {
                result[i].num += num;
            }
        }

        return result;
    }


    /// <summary>
    /// Returns the stored list itself, not a copy, or null when the type has no conditions; callers
    /// must check for null, and changing the returned list changes the table.
    /// </summary>
    internal static List<BuildingTypes> getBuildingCondition(BuildingTypes buildingTypes)
    {
        if (BuildingCondition.ContainsKey(buildingTypes))
        {
            return BuildingCondition[buildingTypes];
        }
        return null;
    }

    /// <summary>
    /// Returns the stored list of next types, or a fresh empty list when the type is not a key, so
    /// callers never get null. For Grass this gives City1, Factory1, Farm1 and Temple1; for City3
    /// and any level-3 building it gives an empty list.
    /// </summary>
    internal static List<BuildingTypes> getAvaliableBuildings(BuildingTypes buildingTypes)
    {
        if (AvaliableBuildings.ContainsKey(buildingTypes))
        {
            return AvaliableBuildings[buildingTypes];
        }
        return new List<BuildingTypes>();
    }

    /// <summary>
    /// Walks the upgrade tree back to its root by repeatedly replacing the type with the key whose
    /// list contains it, restarting the scan after each step.
    /// </summary>
    internal static BuildingTypes getTerrain(BuildingTypes choosedBuilding)
    {
        BuildingTypes result = choosedBuilding;
        bool doAgain = true;

        // Example: Lumber3 becomes Lumber2, then Lumber1, then Wood; no list contains Wood, so the
        // loop stops and Wood is returned. A type that appears in no list, such as Desert, Base or
        // Grass, comes back unchanged. The loop ends only because no chain leads back to a type
        // already on it.
        while (doAgain)
        {
            doAgain = false;
            // Each scan stops at the first matching key; since every type sits in at most one
            // list, the dictionary's enumeration order does not change the result.
            foreach (var item in AvaliableBuildings)
            {
                if (item.Value.Contains(result))
                {
                    result = item.Key;
                    doAgain = true;
                    break;
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Takes one step back in the upgrade tree: the key whose list contains the type, or the type
    /// itself if none does. Example: Farm2 gives Farm1, Farm1 gives Grass and Grass gives Grass.
    /// </summary>
    internal static BuildingTypes getLastBuilding(BuildingTypes type)
    {
        BuildingTypes result = type;
        foreach (var item in AvaliableBuildings)
        {
            if (item.Value.Contains(result))
            {
                result = item.Key;
                break;
            }
        }
        return result;
    }
}
