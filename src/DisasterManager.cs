/*
 * Runs the stage's disaster schedule: a timed cycle takes each plan in turn, resolves it against
 * defending buildings, plays an animation on the struck building and then applies the effect.
 * Awake sets the static instance, wires the disaster button, loads the plans for sim.stage and
 * starts the first timer; a stage with no plans gets no timer. During an animation the camera,
 * event timers and clicks are stopped, and disasterLogic restores them two seconds later. The
 * disaster button separately toggles a preview of the upcoming disaster, with details and lit
 * grids only when the Identification skill is upgraded.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class DisasterManager {
    private List<DisasterPlan> plans;
    private Sim sim;
    private DisasterResult dr;
    private DisasterPlan nextPlan;
    private DisasterModel current;
    /// <summary>
    /// Grids the upcoming disaster would hit; the preview raises and marks these, and exitShow
    /// lowers the same list.
    /// </summary>
    private List<Building> effectedGrids;
    private DisasterText dt;
    private static DisasterManager instance;
    EventTimeHandle timeHandle;
    string actionHandle;
    UILabel des;
    UILabel name;
    string stringName;
    /// <summary>
    /// Preview toggle state; each button click flips it and calls showDisaster or exitShow.
    /// </summary>
    bool isShow=false;
    List<GameObject> gridlights;

    /// <summary>
    /// Buildings that shield against a disaster type; getGrids turns matching entries into
    /// protected grid indices.
    /// </summary>
    public List<DefendDisaster> defender = new List<DefendDisaster>();

    public DisasterManager() {
    }

    public static void addDefender(DefendDisaster dd) {
        instance.defender.Add(dd);
    }

    public static List<int> getDefendGrids(DisasterModel.Type type) {
        return instance.getGrids(type);
    }

    private void showDisaster() {
        name.GetComponent<TweenAlpha>().PlayForward();
        
        // Pauses timed events and clicks while the preview is open; exitShow undoes both.
        EventManager.Stop();
        Sim.stopAllClick();
        sim.disasterBtn.SetActive(true);
        gridlights = new List<GameObject>();
        // Without Identification the grids are neither raised nor marked, which is why exitShow
        // checks the same skill before lowering them.
        if (sim.getUpgradeSkill().Contains(SkillModel.Type.Identification))
        {
            name.text = stringName;
            des.text = current.des;
            for (int i = 0; i < effectedGrids.Count; i++)
            {
                effectedGrids[i].transform.position += Vector3.up;
                GameObject light = PrebabeLoader.Instantiate("GridLight");
                light.transform.position = effectedGrids[i].transform.position;
                gridlights.Add(light);
            }
        }else
        {
            name.text = "Unknow Disaster";
            des.text = "Upgrade skill \"Ascertain\" to get find out what the disaster is";
        }
       
    }

    private void exitShow() {
       
        EventManager.Start();
        Sim.startAllClick();
        des.text=name.text=string.Empty;
        for (int i = 0; i < gridlights.Count; i++)
        {
            UnityEngine.Object.Destroy(gridlights[i]);
        }
        if (sim.getUpgradeSkill().Contains(SkillModel.Type.Identification)) {
            for (int i = 0; i < effectedGrids.Count; i++)
            {
                effectedGrids[i].transform.position -= Vector3.up;
            }
        }
    }

    private void clickDisaster()
    {
        isShow = !isShow;
        if (isShow)
        {
            showDisaster();
        }
        else
        {
            exitShow();
        }
    }

    public void Awake(Sim sim)
    {
        name = GameObject.Find("AnimationName").GetComponent<UILabel>();
        des = name.transform.Find("Label").GetComponent<UILabel>();
        GameObject.Find("disasterBtn").GetComponent<UIButton>().clickHandle = clickDisaster;

        instance = this;
        this.sim = sim;

        dt = GameObject.Find("DisasterText").GetComponent<DisasterText>();
        if (StageProperty.stageDisaster.ContainsKey(sim.stage)) {
            plans = StageProperty.stageDisaster[sim.stage];
            startPlan();

        }

        // Base and Temple buildings defend against Dry and Fire on their own grid only, since a
        // length of 0 adds just the building's index.
        addDefender(new DefendDisaster(DisasterModel.Type.Dry, "Base", 0));
        addDefender(new DefendDisaster(DisasterModel.Type.Fire, "Base", 0));
        addDefender(new DefendDisaster(DisasterModel.Type.Dry, "Temple", 0));
        addDefender(new DefendDisaster(DisasterModel.Type.Fire, "Temple", 0));
    }

    private void startPlan() {
        DisasterModel model = DisasterProperty.detail[plans[planIndex].type];
        dt.setText(model.name, plans[planIndex].repeatTime);
        effectedGrids = model.action.getGrids(sim);
        stringName = model.name;
        current = model;
        // Schedules the first call to action after the current plan's repeatTime.
        EventTimeHandle.newHandle(plans[planIndex].repeatTime, "action", this);
    }

    public void disasterLogic() {

        // Runs two seconds after playAnimation: hides the name label, applies the effect only when
        // the result isWork, then re-enables input and loads the next plan's text and grids.
        name.GetComponent<TweenAlpha>().PlayReverse();
        sim.ed.dispatchEvent(new Occurrence("Disaster"));
        DisasterModel model = DisasterProperty.detail[nextPlan.type];
        MonoBehaviour.print(dr.isWork);
        if (dr.isWork)
        {
            model.action.action(dr.target);
        }
        TouchCamera.enabel();
        EventManager.Start();
        Sim.startAllClick();
        disasterInit();
    }

    /// <summary>
    /// Reads planIndex after action has advanced it, so the text and grids describe the next plan
    /// rather than the one that just ran.
    /// </summary>
    private void disasterInit() {
        DisasterModel model = DisasterProperty.detail[plans[planIndex].type];
        dt.setText(model.name, plans[planIndex].repeatTime);
        effectedGrids = model.action.getGrids(sim);
        stringName = model.name;
        current = model;
    }

    private void disasterAction(DisasterPlan plan) {
        nextPlan = plan;
        DisasterModel model = DisasterProperty.detail[nextPlan.type];

        List<int> defendGrids = getGrids(plan.type);

        // A null target means nothing is struck, so no animation plays and input stays enabled.
        dr = model.action.getResult(sim, defendGrids);

        if (dr.target != null)
        {
            playAnimation(plan.type);
            TouchCamera.disabel();
            EventManager.Stop();
            Sim.stopAllClick();
        }
    }

    private void playAnimation(DisasterModel.Type type) {
        Sim.CameraRecover();
        PrebabeLoader.Instantiate(ViewProperty.disasterView[type]);
        PrebabeLoader.Instantiate(ViewProperty.disasterView[type] + "Building", dr.target.transform);

        name.text = DisasterProperty.detail[type].name;
        name.GetComponent<TweenAlpha>().PlayForward();

        // When the disaster does not work, the cancel animation is spawned after the same
        // two-second delay as disasterLogic.
        if (!dr.isWork)
        {
            SharpTimer.delay(this, "cancelAnimation", 2);
        }
        SharpTimer.delay(this, "disasterLogic", 2);
    }

    /// <summary>
    /// Index of the plan action runs next; it wraps to 0 after the last plan.
    /// </summary>
    private int planIndex = 0;
    public void cancelAnimation()
    {
        PrebabeLoader.Instantiate("CancelAnimation", dr.target.transform);
    }

    /// <summary>
    /// Runs the current plan, advances the index with wraparound (with three plans, index 2 becomes
    /// 0) and schedules itself after the next plan's repeatTime. When nothing was struck,
    /// disasterInit runs here because disasterLogic will not.
    /// </summary>
    public void action() {
        disasterAction(plans[planIndex]);
        if (planIndex < plans.Count-1)
        {
            planIndex++;
        }else
        {
            planIndex = 0;
        }
        EventTimeHandle.newHandle(plans[planIndex].repeatTime, action);

        if (dr.target == null)
        {
            disasterInit();
        }
    }
    /// <summary>
    /// Repeats plan 0 on its own repeatTime without touching planIndex; action1 to action3 do the
    /// same for their fixed plans.
    /// </summary>
    public void action0()
    {
        disasterAction(plans[0]);
        EventTimeHandle.newHandle(plans[0].repeatTime, action0);
    }

    /// <summary>
    /// Building names carry the grid index after a two-character prefix, so a name such as di12
    /// yields 12. Length 0 protects only that grid; any other length adds the grids
    /// MathTool.getGrids returns for that index.
    /// </summary>
    private List<int> getDefenderGrids(int length, string buildingClass) {
        List<int> grids = new List<int>();
        MonoBehaviour.print(length+" "+buildingClass);

        for (int i = 0; i < sim.allBuildings.Count; i++) {
            if (sim.allBuildings[i].getClass() == buildingClass) {
                int indexLength = sim.allBuildings[i].name.Length;
                int index = int.Parse(sim.allBuildings[i].name.Substring(2, indexLength-2));
                if (length == 0) {
                    grids.Add(index);
                } else {
                    grids.AddRange(MathTool.getGrids(sim.length, sim.length, index));
                }
            }
        }
        return grids;
    }

    /// <summary>
    /// Merges protected grids from every defender of the given type, so overlapping defenders can
    /// repeat an index.
    /// </summary>
    private List<int> getGrids(DisasterModel.Type type)
    {
        List<int> grids = new List<int>();
        for (int i = 0; i < defender.Count; i++)
        {
            if (defender[i].disaterType == type)
            {
                grids.AddRange(getDefenderGrids(defender[i].length, defender[i].defenderClass));
            }
        }
        return grids;
    }

    public void action3() {
        disasterAction(plans[3]);
        EventTimeHandle.newHandle(plans[3].repeatTime, action3);
    }
    public void action1() {
        disasterAction(plans[1]);
        EventTimeHandle.newHandle(plans[1].repeatTime, action1);
    }
    public void action2() {
        disasterAction(plans[2]);
        EventTimeHandle.newHandle(plans[2].repeatTime, action2);
    }
}
