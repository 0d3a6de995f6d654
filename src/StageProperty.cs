/*
 * Holds per-stage game data in static tables, all filled once by the static constructor before any
 * member is first used: map settings, hints, unlockable building types, skills, disaster plans,
 * starting resources and the win logic for each stage. The init methods write into fields declared
 * further down. This works because static field initializers run before the static constructor
 * body. The get methods turn these tables into what one stage needs: buildings and skills are
 * gathered from stage 0 up to the requested stage, while starting resources are copied from the
 * one entry for that stage.
 */
using System;
using System.Collections.Generic;

public class StageProperty
{
    /// <summary>
    /// Runs the init helpers first and then fills StageBuildings. No helper reads a table another
    /// one writes, so their order does not change the result.
    /// </summary>
    static StageProperty()
    {
        initSetting();
        initDisaster();
        initResource();
        initWin();
        initStageSkill();
		initHints();

        // Building unlocks are keyed by the stage where they appear: 0, 1, 3, 5, 7 and 9. Stages 7
        // and 9 get empty lists, so getStageBuildings adds nothing for them, and the other stage
        // numbers have no key at all.
        List<Building.BuildingTypes> buildings;
        buildings = StageBuildings[0] = new List<Building.BuildingTypes>();
        buildings.Add(Building.BuildingTypes.City1);
        buildings.Add(Building.BuildingTypes.City2);
        buildings.Add(Building.BuildingTypes.Lumber1);
        buildings.Add(Building.BuildingTypes.Farm1);
        buildings = StageBuildings[1] = new List<Building.BuildingTypes>();

        buildings.Add(Building.BuildingTypes.Lumber2);
        buildings.Add(Building.BuildingTypes.Farm2);

        buildings = StageBuildings[3] = new List<Building.BuildingTypes>();

        buildings.Add(Building.BuildingTypes.Temple1);
        buildings.Add(Building.BuildingTypes.Temple2);
        buildings.Add(Building.BuildingTypes.Miner1);
        buildings.Add(Building.BuildingTypes.Miner2);
        buildings.Add(Building.BuildingTypes.WaterMiner1);
        buildings.Add(Building.BuildingTypes.WaterMiner2);

        buildings = StageBuildings[5] = new List<Building.BuildingTypes>();

        buildings.Add(Building.BuildingTypes.Factory1);
        buildings.Add(Building.BuildingTypes.Factory2);
        buildings.Add(Building.BuildingTypes.Factory3);
        buildings.Add(Building.BuildingTypes.City3);
        buildings.Add(Building.BuildingTypes.Temple3);
        buildings.Add(Building.BuildingTypes.Miner3);
        buildings.Add(Building.BuildingTypes.WaterMiner3);
        buildings.Add(Building.BuildingTypes.Lumber3);
        buildings.Add(Building.BuildingTypes.Farm3);

        buildings = StageBuildings[7] = new List<Building.BuildingTypes>();

        buildings = StageBuildings[9] = new List<Building.BuildingTypes>();

    }

    /// <summary>
    /// Keys run from 1 to 15, so unlike stageLogics and the resource list there is no entry for 0.
    /// The second constructor argument is passed as written.
    /// </summary>
    private static void initSetting() {
        stageSettings[1] = new StageSetting("map1", 4);
        stageSettings[2] = new StageSetting("map2", 4);
        stageSettings[3] = new StageSetting("map3", 5);
        stageSettings[4] = new StageSetting("map4", 5);
        stageSettings[5] = new StageSetting("map5", 5);
        stageSettings[6] = new StageSetting("map6", 6);
        stageSettings[7] = new StageSetting("map7", 6);
        stageSettings[8] = new StageSetting("map8", 6);
        stageSettings[9] = new StageSetting("map9", 6);
        stageSettings[10] = new StageSetting("map10", 6);
        stageSettings[11] = new StageSetting("map11", 6);
        stageSettings[12] = new StageSetting("map12", 6);
        stageSettings[13] = new StageSetting("map13", 6);
		stageSettings[14] = new StageSetting("map14", 6);
        stageSettings[15] = new StageSetting("map15", 6);
    }
	private static void initHints(){
		// Every key from 0 to 15 is first set to an empty string, so a lookup in that range never
		// throws. The assignments below then replace 0 to 14, leaving 15 empty.
		for (int i = 0; i < 16; i++) {
			stageHints[i] = string.Empty;
		}
		stageHints[0] = "Build a Colony.\nBuild a farm to collect food.\nBuild a Lumber on the forest to collect wood.";
		stageHints[1] = "Build or upgrade a Colony to increase populations.\nBuild or upgrade a farm to increase food storage capacity.\nBuild or upgrade a lumber on the forest to increase wood storage capacity.";
		stageHints[2] = "Defeat the monsters in the forest.\nThen build a Lumber on the forest to collect wood.\nBuild or upgrade a colony to increace populations.\nYou can click the force button to buy your armies.";
		stageHints[3] = "Build a Observatory first.\nThen build a Drilling Platform on the ocean to collect oil.\nAnd build a Miner on the moutain to collect minerals.";
		stageHints[4] = "Defeat the monsters.\nBuild at least 3 Lv2 Miners and 3 Lv2 Drilling Platforms.";
		stageHints[5] = "Collect resources to upgrade the Desert Greening skill and the Rain Cloud skill in Techs.\nThen use the skills to clear the deserts.";
		stageHints[6] = "Observatory can prevent the Desertification.\nUpgrage the Desert Greening skill and the Rain Cloud skill to clear deserts.";
		stageHints[7] = "Build a farm beside a colony to increace the productivity of crop.\nUpgrade a factory to increace the productiviy of Industry points.";
		stageHints[8] = "Defeat the monsters.\nBuild at least 3 Lv3 Lumbers and 2 Lv2 Factories.";
		stageHints[9] = "Upgrade the Evaporation Protection skill.\nDrilling Platforms can prevent evaporation of near ocean.";
		stageHints[10] = "There will be monsters invading,take care.\nObservatory can increace the productivity of minerals or oil when it is near a Miner or a Drilling Platform.\nSome skills can increace production.";
		stageHints[11] = "Defeat the monsters.\nThere will be monsters invading,take care.";
		stageHints[12] = "Defeat all the monsters.\nThere will be monsters invading.\nProtect the Base.\nMonster may be lurking in deserts.";
		stageHints[13] = "Defeat the monsters.\nThere will be monsters invading,take care.\nSome skills can increace production.\nColony can increace the productivity of wood when it is near a Lumber.";
		stageHints[14] = "Defeat the invading monsters 5 times.";
	}
    private static void initStageSkill()
    {
        // Listing stage 7 here makes getStageSkill return only the stage 7 list for it, not the
        // skills gathered from earlier stages.
        spSkillStage.Add(7);
        List<SkillModel.Type> skill;
        // Stages 0 and 1 get empty lists. The chained assignment keeps skill pointing at the
        // newest list, so each block of Add calls fills the stage just created.
        skill = stageSkill[0] = new List<SkillModel.Type>();
        skill = stageSkill[1] = new List<SkillModel.Type>();
        skill = stageSkill[3] = new List<SkillModel.Type>();
        skill.Add(SkillModel.Type.Identification);
        skill.Add(SkillModel.Type.Countdown);
        skill = stageSkill[5] = new List<SkillModel.Type>();
        skill.Add(SkillModel.Type.ToGrass);
        skill.Add(SkillModel.Type.ToSea);
        skill = stageSkill[7] = new List<SkillModel.Type>();
        skill.Add(SkillModel.Type.PlusWood);
        skill.Add(SkillModel.Type.PlusGrass);
        skill.Add(SkillModel.Type.PlusSea);
        skill.Add(SkillModel.Type.PlusMountain);
        skill.Add(SkillModel.Type.PlusWood2);
        skill.Add(SkillModel.Type.PlusGrass2);
        skill.Add(SkillModel.Type.PlusSea2);
        skill.Add(SkillModel.Type.PlusMountain2);
        skill = stageSkill[9] = new List<SkillModel.Type>();
        skill.Add(SkillModel.Type.WaterToLand);
        skill.Add(SkillModel.Type.DefendDry);
    }

    /// <summary>
    /// Only the stages listed here have an entry, so callers must check with ContainsKey or
    /// TryGetValue, because stages 0 to 2 and 7 have no key. The integer argument of DisasterPlan is
    /// kept as written.
    /// </summary>
    private static void initDisaster() {
        List<DisasterPlan> disasters;
        disasters = stageDisaster[3] = new List<DisasterPlan>();
        disasters.Add(new DisasterPlan(DisasterModel.Type.Fire,120));

        disasters = stageDisaster[4] = new List<DisasterPlan>();
        disasters.Add(new DisasterPlan(DisasterModel.Type.Fire, 120));

        disasters = stageDisaster[5] = new List<DisasterPlan>();
        disasters.Add(new DisasterPlan(DisasterModel.Type.Fire, 120));

        disasters = stageDisaster[6] = new List<DisasterPlan>();
        disasters.Add(new DisasterPlan(DisasterModel.Type.Fire, 90));

        disasters = stageDisaster[8] = new List<DisasterPlan>();
        disasters.Add(new DisasterPlan(DisasterModel.Type.Fire, 90));


        disasters = stageDisaster[9] = new List<DisasterPlan>();
        disasters.Add(new DisasterPlan(DisasterModel.Type.Dry, 90));

        // From stage 10 on, each stage has two plans, one Fire and one Dry, each with its own
        // integer argument.
        disasters = stageDisaster[10] = new List<DisasterPlan>();
        disasters.Add(new DisasterPlan(DisasterModel.Type.Fire, 80));
        disasters.Add(new DisasterPlan(DisasterModel.Type.Dry, 85));

        disasters = stageDisaster[11] = new List<DisasterPlan>();
        disasters.Add(new DisasterPlan(DisasterModel.Type.Fire, 82));
        disasters.Add(new DisasterPlan(DisasterModel.Type.Dry, 84));

        disasters = stageDisaster[12] = new List<DisasterPlan>();
        disasters.Add(new DisasterPlan(DisasterModel.Type.Fire, 84));
        disasters.Add(new DisasterPlan(DisasterModel.Type.Dry, 83));

        disasters = stageDisaster[13] = new List<DisasterPlan>();
        disasters.Add(new DisasterPlan(DisasterModel.Type.Fire, 85));
        disasters.Add(new DisasterPlan(DisasterModel.Type.Dry, 82));

        disasters = stageDisaster[14] = new List<DisasterPlan>();
        disasters.Add(new DisasterPlan(DisasterModel.Type.Fire, 82));
        disasters.Add(new DisasterPlan(DisasterModel.Type.Dry, 80));
    }

    /// <summary>
    /// Assigns one win-condition object to each stage key from 0 to 14. BuildingWin is set up
    /// through winBuild counts per building type, ResourceWin through winResource amounts,
    /// ProduceWin through produceNumber and BattleWin through targetBattles. Stage3Win and
    /// Stage6Win take no settings here.
    /// </summary>
    private static void initWin() {
        BuildingWin buildingWin1 = new BuildingWin();
        buildingWin1.winBuild[Building.BuildingTypes.City2] = 1;
        stageLogics[0] = buildingWin1;

        ResourceWin resourceWin1 = new ResourceWin();
        resourceWin1.winResource[Income.Type.corp] = 100;
        resourceWin1.winResource[Income.Type.wood] = 100;
        stageLogics[1] = resourceWin1;

        BuildingWin buildingWin2 = new BuildingWin();
        buildingWin2.winBuild[Building.BuildingTypes.Lumber2] = 2;
        stageLogics[2] = buildingWin2;

        Stage3Win stage3Logic = new Stage3Win();
        stageLogics[3] = stage3Logic;

        ResourceWin resourceWin2 = new ResourceWin();
        resourceWin2.winResource[Income.Type.water] = 120;
        resourceWin2.winResource[Income.Type.mine] = 120;
        stageLogics[4] = resourceWin2;

        BuildingWin buildingWin3 = new BuildingWin();
        // The only entry that sets isLess, paired with a target of 0 Desert buildings.
        buildingWin3.winBuild[Building.BuildingTypes.Desert] = 0;
        buildingWin3.isLess = true;
        stageLogics[5] = buildingWin3;

        BuildingWin buildingWin4 = new BuildingWin();
        buildingWin4.winBuild[Building.BuildingTypes.City3] = 3;
        stageLogics[6] = buildingWin4;

        ProduceWin produceWin1 = new ProduceWin();
        produceWin1.produceNumber[Income.Type.corp] = 9;
        produceWin1.produceNumber[Income.Type.industry] = 6;
        stageLogics[7] = produceWin1;

        ResourceWin resourceWin3 = new ResourceWin();
        resourceWin3.winResource[Income.Type.industry] = 100;
        resourceWin3.winResource[Income.Type.wood] = 200;
        stageLogics[8] = resourceWin3;

        Stage6Win stage6Logic = new Stage6Win();
        stageLogics[9] = stage6Logic;

        ProduceWin produceWin2 = new ProduceWin();
        produceWin2.produceNumber[Income.Type.corp] = 12;
        produceWin2.produceNumber[Income.Type.water] = 6;
        stageLogics[10] = produceWin2;

        BuildingWin buildingWin5 = new BuildingWin();
        buildingWin5.winBuild[Building.BuildingTypes.Lumber3] = 3;
        buildingWin5.winBuild[Building.BuildingTypes.Miner3] = 3;
        buildingWin5.winBuild[Building.BuildingTypes.Temple3] = 2;
        stageLogics[11] = buildingWin5;

        // Stage 12 lists six battle numbers, 1 to 4, 7 and 8, while stage 14 below lists only 9.
        BattleWin battleWin = new BattleWin();
        battleWin.targetBattles.Add(1);
        battleWin.targetBattles.Add(2);
        battleWin.targetBattles.Add(3);
        battleWin.targetBattles.Add(4);
        battleWin.targetBattles.Add(7);
        battleWin.targetBattles.Add(8);
        stageLogics[12] = battleWin;

        ProduceWin produceWin3 = new ProduceWin();
        produceWin3.produceNumber[Income.Type.wood] = 13;
        produceWin3.produceNumber[Income.Type.mine] = 8;
        stageLogics[13] = produceWin3;

        BattleWin battle2Win = new BattleWin();
        battle2Win.targetBattles.Add(9);
        stageLogics[14] = battle2Win;
    }

    /// <summary>
    /// Appends one starting-resource dictionary per stage, so the list index equals the stage
    /// number: the first Add is stage 0 and the last is stage 14. Reordering or removing an Add
    /// shifts every later stage. Each dictionary starts from getZeroResource, so every key is
    /// present even when it is not set here.
    /// </summary>
    private static void initResource() {
        Dictionary<Income.Type, int> stageResource1 = getZeroResource();
        stageResource1[Income.Type.corp] = 50;
        stageResource.Add(stageResource1);

        Dictionary<Income.Type, int> stageResource2 = getZeroResource();
        stageResource2[Income.Type.corp] = 30;
        stageResource2[Income.Type.wood] = 5;
        stageResource.Add(stageResource2);

        Dictionary<Income.Type, int> stageResource3 = getZeroResource();
        stageResource3[Income.Type.corp] = 25;
        stageResource3[Income.Type.wood] = 15;
        stageResource.Add(stageResource3);

        Dictionary<Income.Type, int> stageResource4 = getZeroResource();
        stageResource4[Income.Type.corp] = 25;
        stageResource.Add(stageResource4);

        Dictionary<Income.Type, int> stageResource5 = getZeroResource();
        stageResource5[Income.Type.corp] = 25;
        stageResource.Add(stageResource5);

        Dictionary<Income.Type, int> stageResource6 = getZeroResource();
        stageResource6[Income.Type.corp] = 25;
        stageResource6[Income.Type.wood] = 10;
        stageResource.Add(stageResource6);

        Dictionary<Income.Type, int> stageResource7 = getZeroResource();
        stageResource7[Income.Type.corp] = 25;
        stageResource.Add(stageResource7);

        Dictionary<Income.Type, int> stageResource8 = getZeroResource();
        stageResource8[Income.Type.corp] = 25;
        stageResource.Add(stageResource8);

        Dictionary<Income.Type, int> stageResource9 = getZeroResource();
        stageResource9[Income.Type.corp] = 25;
        stageResource9[Income.Type.wood] = 25;
        stageResource.Add(stageResource9);

        Dictionary<Income.Type, int> stageResource10 = getZeroResource();
        stageResource10[Income.Type.corp] = 25;
        stageResource.Add(stageResource10);


        Dictionary<Income.Type, int> stageResource11 = getZeroResource();
        stageResource11[Income.Type.corp] = 50;
        stageResource11[Income.Type.wood] = 50;
        stageResource.Add(stageResource11);

        Dictionary<Income.Type, int> stageResource12 = getZeroResource();
        stageResource12[Income.Type.corp] = 50;
        stageResource12[Income.Type.wood] = 25;
        stageResource.Add(stageResource12);


        Dictionary<Income.Type, int> stageResource13 = getZeroResource();
        stageResource13[Income.Type.corp] = 100;
        stageResource13[Income.Type.wood] = 100;
        stageResource.Add(stageResource13);


        // Index 13: corp, wood, mine and water at 50, and every other key left at 0.
        Dictionary<Income.Type, int> stageResource14 = getZeroResource();
        stageResource14[Income.Type.corp] = 50;
        stageResource14[Income.Type.wood] = 50;
        stageResource14[Income.Type.mine] = 50;
        stageResource14[Income.Type.water] = 50;
        stageResource.Add(stageResource14);


        Dictionary<Income.Type, int> stageResource15 = getZeroResource();
        stageResource15[Income.Type.corp] = 50;
        stageResource15[Income.Type.wood] = 50;
        stageResource15[Income.Type.mine] = 50;
        stageResource15[Income.Type.water] = 50;
        stageResource15[Income.Type.industry] = 50;
        stageResource.Add(stageResource15);
    }

    /// <summary>
    /// Returns a fresh dictionary with the Income.Type values cast from 0 through 6, each set to 0.
    /// A new instance on each call keeps the stage entries from sharing one object.
    /// </summary>
    private static Dictionary<Income.Type, int> getZeroResource() {
        Dictionary<Income.Type, int> zero = new Dictionary<Income.Type, int>();
        for (int i = 0; i < 7; ++i)
        {
            zero[(Income.Type)i] = 0;
        }
        return zero;
    }

    /// <summary>
    /// Indexed by stage number 0 to 14 and filled only by initResource. It is read through
    /// getStageResource.
    /// </summary>
    private static List<Dictionary<Income.Type, int>> stageResource = new List<Dictionary<Income.Type, int>>();

    /// <summary>
    /// stage is inclusive, so the result covers stages 0 through stage. The result is a new list on
    /// each call. Types are not deduplicated, and a negative stage returns an empty list.
    /// </summary>
    internal static List<Building.BuildingTypes> getStageBuildings(int stage) {
        List<Building.BuildingTypes> currentBuildings = new List<Building.BuildingTypes>();
        // Example: for stage 3 the loop finds keys 0, 1 and 3 and returns twelve types: City1,
        // City2, Lumber1, Farm1, Lumber2 and Farm2, then the six Temple, Miner and WaterMiner
        // types.
        for (int i = 0; i <= stage; i++) {
            if (StageBuildings.ContainsKey(i))
            {
                currentBuildings.AddRange(StageBuildings[i]);
            }
        }
        return currentBuildings;
    }

    /// <summary>
    /// Keys are the stages 0, 1, 3, 5, 7 and 9 set in the static constructor. The field is private,
    /// so getStageBuildings is the only way to read it.
    /// </summary>
    private static Dictionary<int, List<Building.BuildingTypes>> StageBuildings = new Dictionary<int, List<Building.BuildingTypes>>();

    /// <summary>
    /// Stages whose skill list is returned on its own rather than gathered; it holds only 7.
    /// </summary>
    private static List<int> spSkillStage = new List<int>();

    /// <summary>
    /// Keys 0, 1, 3, 5, 7 and 9. The field is public, so outside code can change it, and
    /// getStageSkill reads whatever it holds.
    /// </summary>
    public static Dictionary<int, List<SkillModel.Type>> stageSkill = new Dictionary<int, List<SkillModel.Type>>();

    /// <summary>
    /// Gathers the skill lists of stages 0 through stage, except for a stage in spSkillStage, which
    /// gets its own list alone.
    /// </summary>
    internal static List<SkillModel.Type> getStageSkill(int stage) {
		List<SkillModel.Type> currentSkill = new List<SkillModel.Type>();
        if (spSkillStage.Contains(stage))
        {
            // This returns the stored list itself, not a copy, so a caller that changes it also
            // changes stageSkill[stage] for later calls.
            return stageSkill[stage];
        }
        // Example: stage 8 collects keys 0, 1, 3, 5 and 7, giving Identification, Countdown,
        // ToGrass, ToSea and the eight Plus skills, twelve in all. Stage 7 alone gives only the
        // eight Plus skills. A stage with no key at or below it returns an empty list.
        for (int i = 0; i <= stage; i++)
        {
            if (stageSkill.ContainsKey(i))
            {
                currentSkill.AddRange(stageSkill[i]);
            }
        }
        return currentSkill;
    }

    /// <summary>
    /// Copies the stage's stored entry into a new dictionary, so a caller can spend or change
    /// resources without altering the stored starting values. The stage must be 0 to 14; any other
    /// value makes the list indexer throw ArgumentOutOfRangeException.
    /// </summary>
    internal static Dictionary<Income.Type, int> getStageResource(int stage) {
		Dictionary<Income.Type, int> resource = new Dictionary<Income.Type, int>();
		foreach (KeyValuePair<Income.Type, int> entry in stageResource[stage])
		{
			resource[entry.Key] = entry.Value;
		}
		return resource;
    }

    /// <summary>
    /// Keyed 1 to 15 by initSetting.
    /// </summary>
    public static Dictionary<int, StageSetting> stageSettings = new Dictionary<int, StageSetting>();

    /// <summary>
    /// Keyed 0 to 14 by initWin, with one logic object per stage.
    /// </summary>
    public static Dictionary<int, IStageLogic> stageLogics = new Dictionary<int, IStageLogic>();

    /// <summary>
    /// Filled by initDisaster; each list holds one or two plans.
    /// </summary>
    public static Dictionary<int, List<DisasterPlan>> stageDisaster = new Dictionary<int, List<DisasterPlan>>();

    /// <summary>
    /// After initHints, keys 0 to 15 always exist, and key 15 holds an empty string.
    /// </summary>
    public static Dictionary<int, string> stageHints = new Dictionary<int, string>();
}
