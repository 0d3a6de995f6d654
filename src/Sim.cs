/*
 * Runs one stage as a scene-wide component. Awake reads the settings chosen by the static
 * StageIndex, loads the map and a screen layout, collects the board tiles, and creates the
 * managers, handing each this object. Start then creates the resource bar and invader manager and
 * starts the stage logic and mission. Awake stores itself in the static instance that the static
 * helpers dereference, so those helpers need Awake to have run. Costs are checked in full before
 * any resource is deducted, and win or lost freezes events and input and shows the end panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class Sim : MonoBehaviour
{
    
    /// <summary>
    /// Kept static so it survives the scene reloads done by retry and next.
    /// </summary>
    public static int StageIndex;

    public Dictionary<Income.Type, int> resources = new Dictionary<Income.Type, int>();
    public List<Building> allBuildings = new List<Building>();
    IncomeManager incomeManager;
    BuildingManager buildingManager;

    public int stage = 1;

    IStageLogic stageLogic;

    DisasterManager disasterManager;
    MonoBehaviour currentPanel;
    SkillManager skillManager;
    BattleManager battleManager;
    public EventDispatcher ed = new EventDispatcher();

    bool isListenClick = false;
    public static List<Building> getallBuildings()
    {
        return instance.allBuildings;
    }
    InvaderManager invaderManager;
    public int length = 4;
    bool canClick = true;
    System.Action<Building> chooseHandle;
    MissionPanel mission;

    ResourceBar resourceBar;

    GameObject forceBtn;
    GameObject techBtn;
    public GameObject disasterBtn;
    public GameObject missionBtn;
    public static void stopClick()
    {
        instance.canClick = false;
    }
    public static void startClick()
    {
        instance.canClick = true;
    }

    public static void stopGame()
    {
        EventManager.Stop();
    }

    public static void startGame()
    {
        EventManager.Start();
    }

    void exit()
    {
        Gateway.ChangeScene("select");
    }
    void retry()
    {
        Gateway.ChangeScene(Application.loadedLevelName);
    }
    void next()
    { 
        // The index stops growing at 15, so continuing from stage 15 reloads stage 15.
        if (StageIndex < 15)
        {
            StageIndex++;
        }
            
        
        Gateway.ChangeScene(Application.loadedLevelName);
    }

    static Sim instance;
    GameObject gameEndPanel;
    void Awake()
    {
        // Settings are read at StageIndex, but stage, which later selects resources and stage
        // logic, is one less: with StageIndex 3 those lookups use index 2.
        StageSetting ss = StageProperty.stageSettings[StageIndex];
        length = ss.length;
        stage = StageIndex - 1;

        GameObject Map = PrebabeLoader.InstantiateByString("maps/" + ss.prefabe);
        Map.name = "map";

        string key;

        // Picks whichever of 1.78 and 1.33 is nearer the aspect ratio: 1920x1080 gives 1.778,
        // about 0.002 from 1.78 against 0.448 from 1.33, so the key is "169", while 1024x768 gives
        // "43". A tie picks "169" because the test is strict.
        float caculateRate = (float)Screen.width / Screen.height;
        float cha169 = Mathf.Abs(caculateRate - 1.78f);
        float cha43 = Mathf.Abs(caculateRate - 1.33f);
        if (cha169 > cha43)
        {
            key = "43";
        }
        else
        {
            key = "169";
        }
        print (caculateRate + " rate " + cha43 + " cha43 " + cha169 + " cha169 " + key);

        layoutData ld = layoutData.getData(key);
        injectLayoutData(ld);
        instance = this;
        EventManager.Init();
        gameEndPanel = GameObject.Find("shengfujiemian");
        // The end panel's buttons are wired once here and the panel hidden, so win and lost only
        // show it and pick its win or lose child.
        gameEndPanel.transform.Find("exit").GetComponent<UIButton>().clickHandle = exit;
        gameEndPanel.transform.Find("lose/retry").GetComponent<UIButton>().clickHandle = retry;
        gameEndPanel.transform.Find("win/continue").GetComponent<UIButton>().clickHandle = next;
        gameEndPanel.SetActive(false);
        mission = GameObject.Find("renwukuang").GetComponent<MissionPanel>();
        missionBtn = GameObject.Find("missionbtn");

        forceBtn = GameObject.Find("force");
        techBtn = GameObject.Find("techs");
        disasterBtn = GameObject.Find("disasterBtn");
        GameSetting.load();
        //查找地图中建筑
        resources = StageProperty.getStageResource(stage);

        // Tiles are named di1 up to di(length*length), for example di1 to di16 for length 4. The
        // loop stops at the first missing name, so a gap drops every later tile.
        for (int i = 1; i < (length * length) + 1; i++)
        {
            GameObject go = GameObject.Find("di" + i);
            if (go == null)
            {
                break;
            }
            Building building = go.GetComponent<Building>();
            allBuildings.Add(building);
            building.ed.addEventListener("Init", "getBuildingChangeEvent", this);
        }
        buildingManager = new BuildingManager();
        buildingManager.Awake(this);
        incomeManager = new IncomeManager();
        incomeManager.Awake(this);

        disasterManager = new DisasterManager();
        disasterManager.Awake(this);

        skillManager = new SkillManager();
        skillManager.Awake(this);

        battleManager = new BattleManager();
        battleManager.Awake(this);
        // Listeners are bound by method name as a string, so renaming unchoose, chooseTile,
        // getBuildingChangeEvent or drag isn't caught by the compiler.
        GetComponent<ClickManager>().ed.addEventListener("Unselect", "unchoose", this);
        GetComponent<ClickManager>().ed.addEventListener("Click", "chooseTile", this);

        scaling();

        IncomeProperty.initBuff();


    }

    /// <summary>
    /// Size entries set the named object's local scale from a Vector2. Position entries set
    /// Positioning margins by sign: (-20, 30) gives xLeft 20 and yTop 30, and a zero component
    /// leaves that axis cleared. Null keys are skipped, and floats are truncated to int.
    /// </summary>
    void injectLayoutData(layoutData ld)
    {
        for (int i = 0; i < ld.size.Length; i++)
        {
            if (ld.size[i].key == null)
            {
                continue;
            }
            GameObject go = GameObject.Find(ld.size[i].key as string);
            print(ld.size[i].key);
            Vector2 v = (Vector2)ld.size[i].Value;
            go.transform.localScale = new Vector3(v.x, v.y, 1);
        }
        for (int i = 0; i < ld.positon.Length; i++)
        {
            if (ld.positon[i].key == null)
            {
                continue;
            }
            GameObject go = GameObject.Find(ld.positon[i].key as string);
            print(ld.positon[i].key);
            Vector2 v = (Vector2)ld.positon[i].Value;
            Positioning pos = go.GetComponent<Positioning>();
            pos.clear();
            if (v.x > 0)
            {
                pos.xRight = (int)v.x;
            }
            if (v.x < 0)
            {
                pos.xLeft = (int)-v.x;
            }
            if (v.y > 0)
            {
                pos.yTop = (int)v.y;
            }
            if (v.y < 0)
            {
                pos.yBottom = (int)-v.y;
            }
        }

    }

    void openMission()
    {
        mission.open();
    }

    /// <summary>
    /// Only direct children of UI Root without a camera are multiplied by
    /// GameSetting.instance.scale, which Awake loads earlier.
    /// </summary>
    void scaling()
    {
        GameObject uiRoot = GameObject.Find("UI Root");

        for (int i = 0; i < uiRoot.transform.childCount; i++)
        {
            Transform child = uiRoot.transform.GetChild(i);
            if (child.camera == null)
            {
                child.localScale *= GameSetting.instance.scale;
            }
        }
    }

    //test
    void testBattleLogic()
    {
        List<IUnit> player = new List<IUnit>();
        List<IUnit> enemy = new List<IUnit>();
        BattleUnit bu = new BattleUnit();
        bu.attack = 3;
        bu.hp = 10;
        bu.speed = 1;
        bu.type = Weapon.Type.Rifle;
        Unit unit = new Unit();
        unit.bu = bu;
        unit.num = 2;
        unit.init();
        player.Add(unit);
        //------------------2
        bu = new BattleUnit();
        bu.attack = 1;
        bu.hp = 20;
        bu.speed = 1;
        bu.type = Weapon.Type.Axe;
        unit = new Unit();
        unit.bu = bu;
        unit.num = 1;
        unit.init();
        unit.setPos(1);
        player.Add(unit);
        //------------------3
        bu = new BattleUnit();
        bu.attack = 4;
        bu.hp = 29;
        bu.speed = 1;
        bu.type = Weapon.Type.Cannon;
        unit = new Unit();
        unit.bu = bu;
        unit.num = 1;
        unit.init();
        enemy.Add(unit);
        //-----------------
        BattleLogic logic = new BattleLogic();
        logic.startBattle(player, enemy);

    }

    /// <summary>
    /// Relays any tile's Init as one BuildingChange event, so listeners need not subscribe to every
    /// tile.
    /// </summary>
    public void getBuildingChangeEvent()
    {
        ed.dispatchEvent(new Occurrence("BuildingChange"));
    }





    /// <summary>
    /// Ignored while a drag is settling; otherwise Unselect is announced before the selection is
    /// cleared.
    /// </summary>
    public void unchoose()
    {
        if (isScaleing)
        {
            return;
        }
        ed.dispatchEvent(new Occurrence("Unselect"));
        if (choosedBuilding != null)
        {
            choosedBuilding.unchoose();
            choosedBuilding = null;
        }
    }

    /// <summary>
    /// Gates run in order: drag settling, then the global canClick switch, then a pending
    /// listenClick handler. That handler receives the tile's Building instead of the tile being
    /// selected, and it is used once. Otherwise the previous selection is released before the new
    /// tile is chosen.
    /// </summary>
    public void chooseTile(GameObject go)
    {


        if (isScaleing)
        {
            return;
        }
        //全局点击开关
        if (!canClick)
        {
            return;
        }

        if (isListenClick)
        {
            chooseHandle(go.GetComponent<Building>());
            isListenClick = false;
            return;
        }
        if (choosedBuilding != null)
        {
            choosedBuilding.unchoose();
        }
        choosedBuilding = go.GetComponent<Building>();
        choosedBuilding.choose();
    }

    /// <summary>
    /// 消耗资源
    /// </summary>
    /// <param name="list"></param>
    /// <returns></returns>
    public bool costResource(List<Income> list)
    {
        //先判断资源足否
        if (!checkResource(list))
        {
            return false;
        }
        // Deduction starts only after every entry has passed checkResource, so a failed cost
        // leaves resources untouched. A stock of 5 with a cost of 3 ends at 2, and one Resource
        // event covers the whole list.
        for (int i = 0; i < list.Count; i++)
        {
            resources[list[i].type] -= list[i].num;
        }
        ed.dispatchEvent(new Occurrence("Resource"));

        return true;
    }

    Building choosedBuilding;

    void Start()
    {
        // resourceBar is created only here, so hideResource, showResource and therefore
        // stopAllClick need Start to have run.
        incomeManager.Start();
        startGame();

        resourceBar = new ResourceBar(this);


        invaderManager = new InvaderManager(this);

        missionBtn.GetComponent<UIButton>().clickHandle = openMission;
        stageLogic = StageProperty.stageLogics[stage];
        stageLogic.init(this);
        mission.setGoal(stageLogic.getMissionDescription(), this);

        Invoke("test", 1);

        TouchCamera.getED().addEventListener("Drag", "drag", this);

    }
    bool isScaleing = false;
    public void drag()
    {
        isScaleing = true;
    }
    void test()
    {
    }

    float deltatime = 0;
    /// <summary>
    /// Touch-free frame time accumulates; once it passes 0.1 the flag and counter reset. Until
    /// then, unchoose and chooseTile ignore input after a drag.
    /// </summary>
    void LateUpdate()
    {
        if (isScaleing)
        {
            if (Input.touchCount == 0)
            {
                deltatime += Time.deltaTime;
                if (deltatime > 0.1f)
                {
                    isScaleing = false;
                    deltatime = 0;
                }
            }


        }



    }

    /// <summary>
    /// Freezes events and hides the HUD, records the clear as "stage" plus StageIndex, and shows
    /// the win half of the end panel.
    /// </summary>
    internal void win()
    {
        EventManager.Stop();
        stopAllClick();
        SelectStage.stageClear("stage" + StageIndex);
        print("you Win");
        gameEndPanel.SetActive(true);
        gameEndPanel.transform.Find("lose").gameObject.SetActive(false);
        gameEndPanel.transform.Find("win").gameObject.SetActive(true);
    }

    internal List<SkillModel.Type> getUpgradeSkill()
    {
        return skillManager.upgradeSkill;
    }

    /// <summary>
    /// The next accepted tile click goes to this handler instead of selecting the tile.
    /// </summary>
    internal void listenClick(System.Action<Building> chooseHandle)
    {
        this.chooseHandle = chooseHandle;
        isListenClick = true;
    }

    public static int getLength()
    {
        return instance.length;
    }

    /// <summary>
    /// Each listed type must be a key of resources, since the dictionary is indexed directly. The
    /// first entry above its stock returns false, and an empty list returns true.
    /// </summary>
    internal bool checkResource(List<Income> list)
    {
        print(list.Count);
        for (int i = 0; i < list.Count; i++)
        {
            print(list[i].type);
            if (resources[list[i].type] < list[i].num)
            {
                return false;
            }
        }
        return true;
    }

    internal static void stopClick(float delay)
    {
        instance.canClick = false;
        // Clicks come back after delay seconds via enabelClick.
        SharpTimer.delay(instance,"enabelClick", delay);
    }

    public void enabelClick()
    {
        canClick = true;
    }

    /// <summary>
    /// Returns false instead of failing before any Sim has run Awake.
    /// </summary>
    internal static bool isCanClick()
    {
        if (instance == null)
        {
            return false;
        }
        return instance.canClick;
    }

    /// <summary>
    /// The previous panel is sent an exit message before being replaced, so only one panel is
    /// tracked.
    /// </summary>
    internal void setCurrentPanel(MonoBehaviour Panel)
    {
        if (currentPanel != null)
        {
            currentPanel.SendMessage("exit");
        }
        currentPanel = Panel;
    }

    /// <summary>
    /// Clicks and HUD return after 0.2 through startAllClickInstance, since the timer calls a named
    /// method on instance.
    /// </summary>
    internal static void panelExit()
    {
        instance.currentPanel = null;
        SharpTimer.delay(instance, "startAllClickInstance", 0.2f);
    }

    internal static void stopAllClick()
    {
        Sim.stopClick();
        instance.hideHud();
    }

    internal static void startAllClick()
    {
        Sim.startClick();
        instance.showHud();
    }

    internal void startAllClickInstance()
    {
        Sim.startAllClick();
    }

    internal static void stopAllClick(int delay)
    {
        Sim.stopAllClick();
        // Input and HUD come back after delay seconds.
        instance.Invoke("startAllClickInstance", delay);
    }

    /// <summary>
    /// Same freeze as win but records no clear and shows the lose half.
    /// </summary>
    internal void lost()
    {

        stopAllClick();
        EventManager.Stop();
        gameEndPanel.SetActive(true);
        gameEndPanel.transform.Find("win").gameObject.SetActive(false);
        gameEndPanel.transform.Find("lose").gameObject.SetActive(true);
    }

    internal void hideResource()
    {
        resourceBar.hide();
    }

    internal void showResource()
    {
        resourceBar.show();
    }

    public static void ShowResourceBar()
    {
        instance.resourceBar.show();
    }

    /// <summary>
    /// Moves the main camera to (0, 0, -50) and zooms it to 4.3, both over a duration of 1.
    /// </summary>
    public static void CameraRecover()
    {
        GameObject go = GameObject.Find("Main Camera");

        Tween.moveTo(go, Vector3.forward * -50, 1, Tween.easeType.easeOutBack);
        Tween.ZoomOut(4.3f, 1, go.camera);

    }

    /// <summary>
    /// Hides the same set of controls that showHud restores; instance and this are the same object
    /// once Awake has run.
    /// </summary>
    internal void hideHud()
    {
        instance.hideResource();
        instance.forceBtn.SetActive(false);
        instance.techBtn.SetActive(false);
        instance.missionBtn.SetActive(false);
        instance.disasterBtn.SetActive(false);

    }

    internal void showHud()
    {
        instance.showResource();
        instance.missionBtn.SetActive(true);
        instance.disasterBtn.SetActive(true);
        instance.forceBtn.SetActive(true);
        instance.techBtn.SetActive(true);
    }
}
