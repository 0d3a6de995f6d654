/// <summary>
/// Defines a flat set of string constants that serve as event names, and every value is spelled
/// exactly as its field name, so a field and the text it carries can stand in for each other. The
/// class holds no state or behaviour, and its constants sit in loose topic groups such as input
/// buttons, combat, scoring and game flow.
/// </summary>
public class Events
{
		/// <summary>
		/// Because these are const, each value is copied into every compiled caller, so a changed
		/// value takes effect elsewhere only after the code that references it is recompiled.
		/// </summary>
		public const string UpgradeSkill = "UpgradeSkill";
		public const string Scale = "Scale";
		public const string Drag = "Drag";
		public const string InvaderArrive = "InvaderArrive";
		public const string BuildingChange = "BuildingChange";
		public const string Disaster = "Disaster";
		public const string Resource = "Resource";
		public const string Income = "Income";
		public const string CraftComplete = "CraftComplete";
		/// <summary>
		/// CancelEnergyCountDown is a distinct string from EnergyCountDown on the next line, so
		/// starting and cancelling a countdown travel under different keys.
		/// </summary>
		public const string CancelEnergyCountDown = "CancelEnergyCountDown";
		public const string EnergyCountDown = "EnergyCountDown";
		public const string ToolChange = "ToolChange";
		public const string EnergyChange = "EnergyChange";
		public const string Init = "Init";
		public const string Select = "Select";
		public const string Update = "Update";
		public const string Choose = "Choose";
		public const string Exit = "Exit";
		public const string Buy = "Buy";
		public const string NewGrid = "NewGrid";
		public const string ExpChange = "ExpChange";
		public const string BullteChange = "BullteChange";
		public const string NightTime = "NightTime";
		public const string DayTime = "DayTime";
		public const string WeaponChange = "WeaponChange";
		/// <summary>
		/// Change is a bare, generic key and is not equal to any of the more specific names ending
		/// in Change, such as EnergyChange or LifeChange.
		/// </summary>
		public const string Change = "Change";
		/// <summary>
		/// DEAD is the only value here written in capitals, and under ordinal, case-sensitive
		/// comparison it equals only text in that same case.
		/// </summary>
		public const string DEAD = "DEAD";

		
		public const string LifeChange = "LifeChange";
		public const string PlayerHurt = "PlayerHurt";
		public const string EnemyDead = "EnemyDead";
		public const string ZombieNum = "ZombieNum";
		public const string GameEnd = "GameEnd";
		public const string TutorialEnd = "TutorialEnd";
	
		public const string MaxCombo = "MaxCombo";
		public const string FallDead = "FallDead";
		public const string StrengthChange = "StrengthChange";
		public const string RushButton = "RushButton";
		public const string PlayerCollide = "PlayerCollide";
		public const string ToGround = "ToGround";
		public const string RollRight = "RollRight";
		public const string RollLeft = "RollLeft";
		public const string EnterArea = "EnterArea";
		public const string Main = "Main";
		public const string LevelUp = "LevelUp";

		public const string Score = "Score";
		public const string Achievement = "Achievement";
		public const string PageChange = "PageChange";
		public const string ScoreChange = "ScoreChange";
		public const string CoinChage = "CoinChage";

		public const string JumpButtonPress = "JumpButtonPress";
		public const string TurnLeftButton = "TurnLeftButton";
		public const string TurnRightButton = "TurnRightButton";
		/// <summary>
		/// RightButtonUp and LeftButtonUp are separate values from RightButton and LeftButton a few
		/// lines below, so each of these buttons has two keys.
		/// </summary>
		public const string RightButtonUp = "RightButtonUp";
		public const string LeftButtonUp = "LeftButtonUp";
		public const string RightButton = "RightButton";
		public const string LeftButton = "LeftButton";
		public const string JumpButton="JumpButton";
		public const string KeyUp = "KeyUp";
		public const string Unselect = "Unselect";
		public const string OnTriggerExit = "OnTriggerExit";
		public const string OnTriggerStay = "OnTriggerStay";
		public const string Click = "Click";
		public const string ClickSkill = "ClickSkill";
		public const string SaveCompleted = "SaveCompleted";
		public const string BattleStart = "BattleStart";
		public const string BattleEscape = "BattleEscape";
		public const string BattleWin = "BattleWin";
		public const string UseItem = "UseItem";
	public const string Hurt = "Hurt";
	public const string TextCompleted = "TextCompleted";
	public const string SetWeapon = "SetWeapon";	
	public const string ShowItem = "ShowItem";
	public const string OpenPackage = "OpenPackage";
	public const string GetItem = "GetItem";
	public const string OnTriggerEnter = "OnTriggerEnter";
	public const string ClickAction = "ClickAction";
	public const string BloodChange = "BloodChange";
	public const string ChangePosition = "ChangePosition";
	public const string ChangeDirection = "ChangeDirection";
	public const string OnBecameInvisible = "OnBecameInvisible";
	public const string OnBecameVisible = "OnBecameVisible";
	public const string ForntView = "ForntView";
	public const string Destroy = "Destroy";
	public const string GameLose = "GameLose";

	public const string StagePoint = "StagePoint";
	/// <summary>
	/// StagePointEnd differs from StagePoint only by its suffix, and the two are fully independent
	/// keys.
	/// </summary>
	public const string StagePointEnd = "StagePointEnd";
	public const string Stop = "Stop";



	/// <summary>
	/// GameInit is a different value from Init above, so the two keys do not alias each other.
	/// </summary>
	public const string GameInit = "GameInit";
	public const string TurnPoint = "TurnPoint";


	public const string MissileLaunch = "MissileLaunch";
	public const string MissileCount = "MissileCount";
	public const string Completed = "Completed";
	public const string MissileButtonClick = "MissileButtonClick";
	/// <summary>
	/// GameWin is separate from BattleWin and from GameLose, so each outcome keeps its own key.
	/// </summary>
	public const string GameWin = "GameWin";



	//Alert System
	public const string AlertClick = "AlertClick";
}
