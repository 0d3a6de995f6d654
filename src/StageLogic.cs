/*
 * Win and loss rules for stages, each implementing IStageLogic. init stores the Sim and subscribes
 * a handler, by method name, to events on sim.ed. The handler re-checks its condition whenever the
 * event fires, and getMissionDescription returns the goal text. Goals live in public collections.
 * BattleWin copies its list at init, so that list must be filled before then; the others read
 * their collections at every check. Most handlers return at the first unmet part and call sim.win
 * only when every part holds.
 */
using System.Collections.Generic;
using UnityEngine;

public class BattleWin:IStageLogic
{
    private Sim sim;
    public List<int> targetBattles = new List<int>();
    /// <summary>
    /// Battles still to be won. Each id is removed on its first match, and the win fires when the
    /// last one goes.
    /// </summary>
    List<int> leftBattles;

    public BattleWin()
    {

    }

    public void init(Sim sim)
    {
        this.sim = sim;
        leftBattles = new List<int>(targetBattles);
        sim.ed.addEventListener("BattleWin", "check", this);
        sim.ed.addEventListener("InvaderArrive", "checkLost", this);
    }

    /// <summary>
    /// The stage is lost when an arriving invader targets a Base tile. The tile is found by the
    /// name "di" plus the invader's target.
    /// </summary>
    public void checkLost(Invader invader)
    {
        Building.BuildingTypes targetType = GameObject.Find("di" + invader.target).GetComponent<Building>().type;
        if (targetType == Building.BuildingTypes.Base)
        {
            sim.lost();
        }
    }

    public void check(int battleId)
    {
        // Ids outside the target list, or already won, are ignored. Example: targets {1, 2}.
        // Winning 2 leaves {1}; winning 2 again does nothing; winning 1 empties the list and calls
        // sim.win. With an empty target list, check never wins.
        if (leftBattles.Contains(battleId))
        {
            leftBattles.Remove(battleId);
            if(leftBattles.Count==0)
            {
                sim.win();
            }
        }
    }
    public string getMissionDescription()
    {
        return "Destroy all the enemies";
    }
}

public class BuildingWin:IStageLogic
{
    private Sim sim;

    /// <summary>
    /// When true, each count in winBuild is a ceiling instead of a floor.
    /// </summary>
    public bool isLess;
    public Dictionary<Building.BuildingTypes, int> winBuild = new Dictionary<Building.BuildingTypes, int>();

    public BuildingWin()
    {

    }

    public void init(Sim sim)
    {
        this.sim = sim;
        sim.ed.addEventListener("BuildingChange", "checkBuilding", this);
    }

    /// <summary>
    /// Counts buildings by exact type, not by terrain. An empty winBuild wins on the first
    /// BuildingChange. Example: {X: 3} with isLess false returns on 2 and wins on 3; with isLess
    /// true, 3 wins and 4 returns.
    /// </summary>
    public void checkBuilding()
    {
        foreach (KeyValuePair<Building.BuildingTypes, int> entry in winBuild)
        {
            Building.BuildingTypes type = entry.Key;
            int num = entry.Value;
            int count = 0;
            for (int i = 0; i < sim.allBuildings.Count; i++)
            {
                if (sim.allBuildings[i].type == type)
                {
                    count++;
                }
            }
            if (isLess)
            {
                if (count > num)
                {
                    return;
                }
            }
            else
            {
                if (count < num)
                {
                    return;
                }
            }
            
        }
        win();
    }

    private void win()
    {
        sim.win();
    }

    public string getMissionDescription()
    {
        if(isLess)
        {
            return getLessDes();
        }
        string ret = string.Empty;
        foreach(KeyValuePair<Building.BuildingTypes,int> item in winBuild)
        {
            BuildingModel model = BuildProperty.BuildingDetail[item.Key];
            ret += "Build " + item.Value + " " + model.name + "\n";
        }
        return ret;
    }

    /// <summary>
    /// Each line is the model name with "s" appended.
    /// </summary>
    private string getLessDes()
    {
        string ret = string.Empty;
        foreach (KeyValuePair<Building.BuildingTypes, int> item in winBuild)
        {
            BuildingModel model = BuildProperty.BuildingDetail[item.Key];
            ret +="Clear all "+model.name+"s\n";
        }
        return ret;
    }
}

public class ProduceWin : IStageLogic
{
    private Sim sim;
    public Dictionary<Income.Type, int> produceNumber = new Dictionary<Income.Type, int>();

    public ProduceWin()
    {

    }

    public void init(Sim sim)
    {
        this.sim = sim;
        sim.ed.addEventListener("BuildingChange", "checkProduce", this);
        sim.ed.addEventListener("UpgradeSkill", "checkProduce", this);
    }

    /// <summary>
    /// Each income type needs one single building producing at least the target amount, not a total
    /// across buildings. Example: a target of 5 is met by one building at 5, but not by two
    /// buildings at 3.
    /// </summary>
    public void checkProduce()
    {
        foreach (KeyValuePair <Income.Type,int> item in produceNumber)
        {
            bool ok = false;
            for (int i = 0; i < sim.allBuildings.Count; i++)
            {
                if (check(item, sim.allBuildings[i]))
                {
                    ok = true;
                    break;
                }
            }
            if (!ok)
            {
                return;
            }
        }
        sim.win();
    }

    /// <summary>
    /// Buildings with no income are skipped before IncomeManager is asked. The rate compared is the
    /// one getIncomeMethod returns.
    /// </summary>
    private bool check(KeyValuePair<Income.Type,int> item, Building building)
    {
        if(building.income == null)
        {
            return false;
        }
        Income income = IncomeManager.getIncomeMethod(building);
        if (income.type != item.Key)
        {
            return false;
        }
        return income.num >= item.Value;
    }

    public string getMissionDescription()
    {
        string ret = string.Empty;
        foreach(KeyValuePair<Income.Type,int> item in produceNumber)
        {
            ret += "Improve productivity of "+ IncomeProperty.getResourceName(item.Key) + " to "+item.Value+"/s\n";
        }
        return ret;
    }
}

public class ResourceWin:IStageLogic
{
    private Sim sim;
    public Dictionary<Income.Type, int> winResource = new Dictionary<Income.Type, int>();

    public ResourceWin()
    {

    }

    public void init(Sim sim)
    {
        this.sim = sim;
        sim.ed.addEventListener("Resource", "checkResource", this);
    }

    /// <summary>
    /// Wins once every listed amount in sim.resources is reached or passed. The dictionary indexer
    /// throws if a listed type has no entry.
    /// </summary>
    public void checkResource()
    {
        foreach (KeyValuePair<Income.Type, int> entry in winResource)
        {
            if(sim.resources[entry.Key]<entry.Value)
            {
                return;
            }
        }
        sim.win();
    }

    public string getMissionDescription()
    {
        string ret = string.Empty;
        foreach (KeyValuePair<Income.Type, int> item in winResource)
        {
            ret += "Collect " + item.Value +"  "+IncomeProperty.getResourceName(item.Key)+"s\n";
        }
        return ret;
    }
}

public class Stage3Win:IStageLogic
{
    Sim sim;
    /// <summary>
    /// Once both skills are present this is set, so later Disaster or UpgradeSkill events return at
    /// once instead of scheduling another win.
    /// </summary>
    bool isWin;

    public Stage3Win()
    {

    }

    public void init(Sim sim)
    {
        this.sim = sim;
        isWin = false;
        sim.ed.addEventListener("Disaster", "checkWin", this);
        sim.ed.addEventListener("UpgradeSkill", "checkWin", this);
    }

    public void checkWin()
    {
        if(isWin)
        {
            return;
        }
        List<SkillModel.Type> upgrades = sim.getUpgradeSkill();
        if (!upgrades.Contains(SkillModel.Type.Countdown))
        {
            return;
        }
        if (!upgrades.Contains(SkillModel.Type.Identification))
        {
            return;
        }
        isWin = true;
        // The win is not immediate; it is scheduled through EventTimeHandle with 5 as the delay
        // argument.
        EventTimeHandle.newHandle(5, win);
    }

    private void win()
    {
        sim.win();
    }

    public string getMissionDescription()
    {
        return "Upgrade Skill Prediction and Ascertain";
    }
}

public class Stage6Win : IStageLogic
{
    Sim sim;
    int protectedCount;
    public Stage6Win()
    {

    }

    public void init(Sim sim)
    {
        this.sim = sim;
        sim.ed.addEventListener("BuildingChange", "checkWin", this);
        sim.ed.addEventListener("UpgradeSkill", "checkWin", this);

    }

    /// <summary>
    /// Three checks in order: DefendDry is upgraded, no Desert tile remains, and every
    /// water-terrain tile's index is among the Dry defence grids.
    /// </summary>
    public void checkWin()
    {
        if (!hasUpgrade())
        {
            return;
        }
        if(hasDesert())
        {
            return;
        }

        if(!hasCoverAllWater())
        {
            return;
        }
        sim.win();
    }
    /// <summary>
    /// Water is judged by terrain, so any type whose terrain is Water must be covered.
    /// protectedCount is reset on each call and is used only in the log.
    /// </summary>
    private bool hasCoverAllWater()
    {
        List<int> grids = DisasterManager.getDefendGrids(DisasterModel.Type.Dry);
        for (int i = 0; i < grids.Count; i++ )
        {
            MonoBehaviour.print(grids[i]);
        }
        protectedCount = 0;
        bool ret = true;
        for(int i=0;i<sim.allBuildings.Count;i++)
        {
            if (BuildProperty.getTerrain(sim.allBuildings[i].type) != Building.BuildingTypes.Water)
            {
                continue;
            }
            int index = sim.allBuildings[i].getIndex();
            if(!grids.Contains(index))
            {
                MonoBehaviour.print(index+"not protected");
                ret = false;
            }
            else
            {
                protectedCount++;
            }
        }
        MonoBehaviour.print(protectedCount + "  protectedCount");
        return ret;
    }
    private bool hasUpgrade()
    {
        return sim.getUpgradeSkill().Contains(SkillModel.Type.DefendDry);
    }

    private bool hasDesert()
    {
        for(int i=0;i<sim.allBuildings.Count;i++)
        {
            if(sim.allBuildings[i].type == Building.BuildingTypes.Desert)
            {
                return true;
            }
        }
        return false;
    }
    public string getMissionDescription()
    {
        return "Clear all deserts and protect all the ocean by skill Evaporation Protection";
    }
}
