/*
 * Runs the skill menu. Awake wires up the panel and the button handler; open sorts the stage's
 * skills into available and unavailable by required buildings; choose either buys an upgrade or
 * starts using an already upgraded skill. Using a skill takes two steps. useSkill checks the
 * price, raises eligible tiles and registers chooseTile for the next click. chooseTile then
 * applies the skill to the clicked tile, charges only on success, lowers the tiles and restores
 * the HUD and events. The fields skill, sm and bs carry state between those two steps.
 */
using System.Collections.Generic;
using UnityEngine;

public class SkillManager
{

    private List<SkillModel.Type> inavailableSkill;
    private List<SkillModel.Type> stageSkill;
    private List<SkillModel.Type> availableSkill;
    /// <summary>
    /// Skills bought so far. The same list object is handed to the panel in Awake, so later
    /// additions are visible there.
    /// </summary>
    public List<SkillModel.Type> upgradeSkill;

    /// <summary>
    /// Rebuilt on every open: for each stage skill, holds the first type of each prerequisite list
    /// that no building on the board satisfies.
    /// </summary>
    private Dictionary<SkillModel.Type, List<Building.BuildingTypes>> lackBuildings;

    SkillModel.Type skill;
    SkillModel sm;
    Sim sim;
    /// <summary>
    /// Set in Awake so the static closeMenu can reach the panel; closeMenu depends on Awake having
    /// run.
    /// </summary>
    static SkillManager instance;

    SkillPanel menu;
    List<Building> bs;

    public SkillManager()
    {

    }

    /// <summary>
    /// Must run before open, choose or closeMenu, since it sets instance, sim, stageSkill and the
    /// panel.
    /// </summary>
    internal void Awake(Sim sim)
    {
        instance = this;
        upgradeSkill = new List<SkillModel.Type>();
        this.sim = sim;
        stageSkill = StageProperty.getStageSkill(sim.stage);
        menu = GameObject.Find("jinengjiemian").GetComponent<SkillPanel>();
        menu.setUpgradedSkills(upgradeSkill);

        GameObject.Find("techs").GetComponent<UIButton>().clickHandle = open;
    }

    public void open()
    {
        sim.setCurrentPanel(menu);
        getAvailableSkill();
        menu.setMenu(availableSkill, inavailableSkill, lackBuildings, choose, sim.resources);

    }

    /// <summary>
    /// Choosing an upgraded skill uses it. Otherwise the upgrade price is charged, and the upgrade
    /// happens only if costResource succeeds. Picking the same skill a second time therefore uses
    /// it.
    /// </summary>
    public void choose(SkillModel.Type type)
    {
        MonoBehaviour.print(type);
        if (upgradeSkill.Contains(type))
        {
            useSkill(type);
        }
        else
        {
            List<Income> price = SkillProperty.upgradePrice[type];
            if(sim.costResource(price))
            {
                updgrade(type);
            }

        }
    }

    /// <summary>
    /// Only checks the use price here. Payment happens in chooseTile after the action succeeds, so
    /// a failed act costs nothing.
    /// </summary>
    private void useSkill(SkillModel.Type type)
    {
        List<Income> price = SkillProperty.usePrice[type];
        if (!sim.checkResource(price))
        {
            MonoBehaviour.print("no resource");
            return;
        }
        skill = type;
        sim.listenClick(chooseTile);
       sm = SkillProperty.skillDetail[skill];
        bs = sm.action.getAvailableBuilinds();
        for (int i = 0; i < bs.Count; i++)
        {
            bs[i].up();
        }
        // Hiding the HUD and stopping events is postponed 0.3 seconds through SharpTimer, which
        // receives the handler's name as a string.
        SharpTimer.delay(this, "useskillhandle", .3f);
    }

    public void useskillhandle()
    {
        sim.hideHud();
        EventManager.Stop();
    }

    private void chooseTile(Building b)
    {
        // Reads the model again from skill. bs from useSkill is still needed below to lower
        // exactly the tiles that were raised.
        sm = SkillProperty.skillDetail[skill];
        sm.action.setModel(b);
        if (sm.action.act())
        {
            sim.costResource(SkillProperty.usePrice[skill]);
        }

        for (int i = 0; i < bs.Count; i++)
        {
            bs[i].down();
        }

        sim.showHud();
        EventManager.Start();
    }

    /// <summary>
    /// Auto skills act once, at upgrade time, with no target and no use price. The UpgradeSkill
    /// event lets stage checks such as ProduceWin, Stage3Win and Stage6Win re-evaluate.
    /// </summary>
    private void updgrade(SkillModel.Type type)
    {
        upgradeSkill.Add(type);
        SkillModel sm = SkillProperty.skillDetail[type];
        if (sm.isAuto)
        {
            sm.action.act();
        }
        sim.ed.dispatchEvent(new Occurrence("UpgradeSkill"));
    }

    /// <summary>
    /// A skill is unavailable if no building's type is in its prefixBuilding list, or if
    /// prefixBuilding2 is non-null and likewise unmatched. For each list that fails, its first
    /// entry is recorded. Example: prefixBuilding {A, B} with a B on the board passes; with neither
    /// present, A is recorded.
    /// </summary>
    private void getAvailableSkill()
    {
        availableSkill = new List<SkillModel.Type>();
        inavailableSkill = new List<SkillModel.Type>();
        lackBuildings = new Dictionary<SkillModel.Type, List<Building.BuildingTypes>>();

        for (int i = 0; i < stageSkill.Count; i++)
        {
            List<Building.BuildingTypes> buidling = SkillProperty.skillDetail[stageSkill[i]].prefixBuilding;
            bool isLack = true;
            lackBuildings[stageSkill[i]] = new List<Building.BuildingTypes>();
            for (int j = 0; j < sim.allBuildings.Count; j++)
            {
                if (buidling.Contains(sim.allBuildings[j].type))
                {
                    isLack = false;
                    break;
                }
            }
            if (isLack)
            {
                lackBuildings[stageSkill[i]].Add(buidling[0]);
            }

            buidling = SkillProperty.skillDetail[stageSkill[i]].prefixBuilding2;
            bool isLack2 = true;
            if (buidling == null)
            {
                isLack2 = false;
            }
            else
            {
                for (int j = 0; j < sim.allBuildings.Count; j++)
                {
                    if (buidling.Contains(sim.allBuildings[j].type))
                    {
                        isLack2 = false;
                        break;
                    }
                }
            }

            if (isLack2)
            {
                lackBuildings[stageSkill[i]].Add(buidling[0]);
            }

            if (isLack || isLack2)
            {
                inavailableSkill.Add(stageSkill[i]);
            }
            else
            {
                availableSkill.Add(stageSkill[i]);
            }
        }
    }

    /// <summary>
    /// Names follow availableSkill order from the most recent getAvailableSkill run.
    /// </summary>
    private string[] getSkillName()
    {
        string[] names = new string[availableSkill.Count];

        for (int i = 0; i < availableSkill.Count; i++)
        {
            SkillModel sm = SkillProperty.skillDetail[availableSkill[i]];
            names[i] = sm.name;
        }
        return names;
    }

    internal static void closeMenu()
    {
        instance.menu.exit();
    }
}
