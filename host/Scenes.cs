// Stands in for the game's Unity scenes (title, select, GateWay, game, in that build order): each
// builder makes only the objects, names and child paths the game code finds, with the game's own
// components on them, so that their Awake/Start run as they do in Unity. Prefabs and art: Prefabs.cs.
using System;
using UnityEngine;

public static class Scenes
{
	/// <summary>The scenes in their build index order.</summary>
	public static readonly string[] names = { "title", "select", "GateWay", "game" };

	/// <summary>Registers the four scenes and every resource; Engine.Reset() first for a fresh world.</summary>
	public static void register()
	{
		Engine.AddScene("title", title);
		Engine.AddScene("select", select);
		Engine.AddScene("GateWay", gateway);
		Engine.AddScene("game", game);
		Prefabs.register();
	}

	// ---- building blocks ----

	/// <summary>An object under parent (parented before its components are added, so a prefab's
	/// children stay assets), with the given components in order.</summary>
	public static GameObject make(string name, Transform parent, params Type[] components)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent;
		foreach (Type t in components) go.AddComponent(t);
		return go;
	}

	public static UILabel label(Transform parent, string name, string text)
	{
		UILabel l = make(name, parent, typeof(UILabel)).GetComponent<UILabel>();
		l.text = text;
		return l;
	}

	public static UISprite sprite(Transform parent, string name, string spriteName)
	{
		UISprite s = make(name, parent, typeof(UISprite)).GetComponent<UISprite>();
		s.spriteName = spriteName;
		return s;
	}

	/// <summary>An NGUI button: its sprite and the button (the host clicks it by name, so it needs
	/// no collider in the world the map's raycasts search).</summary>
	public static GameObject button(Transform parent, string name, string spriteName)
	{
		GameObject go = make(name, parent, typeof(UISprite), typeof(UIButton));
		go.GetComponent<UISprite>().spriteName = spriteName;
		return go;
	}

	/// <summary>A button with a caption label child named "Label".</summary>
	public static GameObject button(Transform parent, string name, string spriteName, string caption)
	{
		GameObject go = button(parent, name, spriteName);
		label(go.transform, "Label", caption);
		return go;
	}

	static GameObject mainCamera(float size)
	{
		GameObject go = make("Main Camera", null, typeof(Camera), typeof(AudioSource));
		go.camera.orthographic = true;
		go.camera.orthographicSize = size;
		go.transform.position = new Vector3(0, 0, -50);
		go.audio.clip = Prefabs.clip("click");
		return go;
	}

	static Transform uiRoot()
	{
		GameObject root = make("UI Root", null);
		GameObject cam = make("Camera", root.transform, typeof(Camera));
		cam.camera.orthographic = true;
		cam.camera.orthographicSize = 1;
		return root.transform;
	}

	// ---- the scenes ----

	static void title()
	{
		mainCamera(5).AddComponent<ClickSound>();
		Transform ui = uiRoot();
		GameObject panel = make("title", ui);
		button(panel.transform, "start", "kaishi");
		button(panel.transform, "sound", "laba_kai");
		panel.AddComponent<Title>();
	}

	static void select()
	{
		mainCamera(5).AddComponent<ClickSound>();
		Transform ui = uiRoot();
		GameObject panel = make("select", ui);
		for (int i = 1; i <= 15; i++)
		{
			GameObject b = button(panel.transform, "stage" + i, "guanka");
			sprite(b.transform, "clear", "").gameObject.SetActive(false);
			b.AddComponent<StageButton>();
		}
		panel.AddComponent<SelectStage>();
	}

	static void gateway()
	{
		make("Main Camera", null, typeof(Camera)).camera.orthographic = true;
		make("GateWay", null, typeof(Gateway));
	}

	/// <summary>The stage: Sim first (its Awake loads the map and finds the panels before they
	/// hide themselves), then the camera, then the NGUI panels under UI Root.</summary>
	static void game()
	{
		make("Sim", null, typeof(Sim), typeof(ClickManager));
		GameObject cam = mainCamera(4.3f);
		cam.AddComponent<ClickSound>();
		cam.AddComponent<TouchCamera>();
		Transform ui = uiRoot();

		GameObject top = make("TopMenu", ui);
		button(top.transform, "exitbtn", "tuichu");
		button(top.transform, "soundbtn", "laba_kai");
		top.AddComponent<TopMenu>();

		GameObject bar = make("ResourceBarView", ui);
		foreach (Income.Type t in new Income.Type[] { Income.Type.corp, Income.Type.wood, Income.Type.water,
			Income.Type.mine, Income.Type.industry, Income.Type.population })
		{
			GameObject r = button(bar.transform, t.ToString(), t + "icon");
			label(r.transform, "Label", "");
		}

		button(ui, "missionbtn", "renwu");
		button(ui, "force", "budui");
		button(ui, "techs", "keji");
		button(ui, "disasterBtn", "zaihai");

		GameObject menu = make("BuildingMenu", ui);
		label(menu.transform, "title", "");
		for (int i = 1; i <= 4; i++)
		{
			GameObject c = button(menu.transform, "choice" + i, "xuanxiang");
			label(c.transform, "name", "");
			label(c.transform, "price", "");
		}
		menu.AddComponent<BuildingMenu>();

		GameObject upgrade = make("UpgradeMenu", ui);
		GameObject resource = make("Resource", upgrade.transform);
		label(resource.transform, "price", "");
		button(resource.transform, "upgrade", "shengji", "Upgrade");
		resource.AddComponent<PriceBar>();
		GameObject detail = make("Detail", upgrade.transform);
		label(detail.transform, "name", "");
		label(detail.transform, "Label", "");
		sprite(detail.transform, "icon", "");
		button(detail.transform, "destroy", "chaichu", "Destroy");
		detail.AddComponent<UpgradeDetail>();
		upgrade.AddComponent<UpgradeMenu>();

		GameObject mission = make("renwukuang", ui);
		label(mission.transform, "goal", "");
		label(mission.transform, "hint", "");
		button(mission.transform, "exit", "guanbi");
		mission.AddComponent<MissionPanel>();

		GameObject force = make("buduijiemian", ui);
		for (int i = 1; i <= 3; i++)
		{
			Transform row = make("unit" + i, force.transform).transform;
			sprite(row, "icon", "");
			label(row, "name", "");
			label(row, "num", "");
			label(row, "price", "");
			button(row, "buy", "goumai", "Buy");
		}
		button(force.transform, "exit", "guanbi");
		force.AddComponent<ForcePanel>();

		skillPanel(ui);

		GameObject battle = make("battleDetail", ui);
		label(battle.transform, "mine", "");
		label(battle.transform, "enemy", "");
		button(battle.transform, "fight", "zhandou", "Fight");
		button(battle.transform, "exit", "guanbi");
		battle.AddComponent<BattleDetail>();

		GameObject end = make("shengfujiemian", ui);
		button(end.transform, "exit", "tuichu", "Exit");
		GameObject lose = make("lose", end.transform);
		label(lose.transform, "Label", "You lose");
		button(lose.transform, "retry", "chonglai", "Retry");
		GameObject win = make("win", end.transform);
		label(win.transform, "Label", "You win");
		button(win.transform, "continue", "jixu", "Continue");

		label(ui, "loading", "Loading...");

		UILabel name = label(ui, "AnimationName", "");
		name.alpha = 0;
		name.gameObject.AddComponent<TweenAlpha>();
		label(name.transform, "Label", "");

		GameObject disaster = make("DisasterText", ui);
		label(disaster.transform, "name", "");
		label(disaster.transform, "time", "");
		disaster.AddComponent<DisasterText>();

		GameObject alert = make("NAlert", ui);
		label(alert.transform, "Label", "");
		for (int i = 1; i <= 3; i++) button(alert.transform, "anniu" + i, "anniu", "");
		alert.AddComponent<NAlert>();
	}

	/// <summary>The skill panel: four building tabs, six slots, the chosen skill's detail, its price,
	/// the buildings it still needs, and the upgrade, use and exit buttons.</summary>
	static void skillPanel(Transform ui)
	{
		GameObject panel = make("jinengjiemian", ui);
		foreach (string tab in new string[] { "chengshi", "guanchasuo", "gongchang", "yanjiusuo" })
			sprite(button(panel.transform, tab, tab).transform, "kuang", "kuang");
		for (int i = 1; i <= 6; i++)
		{
			GameObject slot = button(panel.transform, "jineng" + i, "suo2");
			sprite(slot.transform, "kuang", "kuang");
			sprite(slot.transform, "upgrade", "yishengji");
		}
		label(panel.transform, "mingzi", "");
		label(panel.transform, "miaoshu", "");
		label(panel.transform, "dengji", "");
		GameObject price = make("ziyuan", panel.transform);
		label(price.transform, "price", "");
		price.AddComponent<PriceBar>();
		GameObject require = make("require", panel.transform);
		for (int i = 1; i <= 2; i++) label(sprite(require.transform, "Sprite" + i, "").transform, "name", "");
		button(panel.transform, "upgrade", "shengji", "Upgrade");
		button(panel.transform, "use", "shiyong", "Use");
		button(panel.transform, "exit", "guanbi");
		panel.AddComponent<SkillPanel>();
	}
}
