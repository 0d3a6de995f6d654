// Stands in for the game's Unity prefabs and art under Resources: the prefabs the code instantiates,
// each with only the children and components the code reads (the 15 stage maps, the timer, the
// battle view, the units, the camp icon), and blank placeholders for the models, effects, textures,
// sounds and skins that are art only.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Prefabs
{
	/// <summary>
	/// One line of tiles per stage (index = the stage's number, as in StageProperty.stageSettings), read
	/// row by row from the top: G grass, F forest, S ocean, M mountain, D desert, B the Base; digits
	/// after a letter put the camp of that battle id on the tile. Spaces only separate rows. Camps sit on
	/// the battles of BattleProperty the stage plays (stage 13: the ids its goal needs), never on an
	/// invader's path; invaders head for the Base on stages 13 and 15.
	/// </summary>
	public static readonly string[] maps = {
		null,
		"FGGF GBGG GGGF FGGG",
		"FGGF GBGG GGGF FGGF",
		"GGFGG GBGGF F1GGGF2 GGFGG FGGGS",
		"GGFMM GBGGM FGGGS GGFSS FGGSS",
		"MM1MMF M2GGGF GGBGG3 SS4GGF SSS5GG",
		"DGFMGG GGBGSS D1GGFSG GGDGGM FGG2MDG GSGGFG",
		"GGFGMM GF1GGGM2 SGBGGF S3GGDGF SSGG4GD FGDGG5M",
		"GGFGGM GGGFGM SGBGGG SGGGFG SSGGGF FGGMGG",
		"FF1GG2FF GGGGGF3 F4GBGGG GGGFG5M6 S7GGFGM SS8G9GFG10",
		"GGFGGM GSSGFM GSSGGG FGBGDG GGGGSS MFGDSS",
		"G1GGGMM2 SG3GFGM4 S5SGGFF F6BGGGM7 SS8GGGG S9SGGFG10",
		"FF1MM2GG FG3MGF4G M5GBGFG GG6GM7FG GGGGGG GS8S9F10GM",
		"GD1GFGM FGGD2GM S3GGGGF SGD4GGG F7GGBGM SSGGD8G",
		"FF1GMM2G F3GGGFM4 GG5BGFF6 GGGGGM7 S8GGGFM FG9SGS10M",
		"FGGMGF GGSSGG GGBGGG GFGGSG GGMGSG FGGGGF",
	};

	/// <summary>World distance between neighbouring tiles.</summary>
	public const float spacing = 1.3f;

	static HashSet<string> registered = new HashSet<string>();

	public static void register()
	{
		registered.Clear();
		prefab("Prefabe/Util/Timer", typeof(SharpTimer));
		prefab("Prefabe/Util/Mono", typeof(FixedUpdateMono));
		for (int i = 1; i < maps.Length; i++) map(i);

		// What Building.changeView puts on a tile: the terrain and the building model.
		foreach (BuildingView v in ViewProperty.buildingView.Values)
		{
			prefab("Prefabe/Building/" + v.terrain);
			if (v.building != "kongtu") prefab("Prefabe/Building/" + v.building);
		}
		prefab("Prefabe/Building/BuildingAnimation");

		// The camp's monster icon: Building.turn shows pic1 or pic2, which BugView hides first.
		GameObject zerg = prefab(PrebabeLoader.addresses[PrebabeLoader.zerg]);
		Scenes.make("pic1", zerg.transform);
		Scenes.make("pic2", zerg.transform);
		zerg.AddComponent<BugView>();

		// One-shot effects go away by themselves; GridLight is destroyed by DisasterManager.
		foreach (string key in new string[] { PrebabeLoader.Warring, PrebabeLoader.BugAni, PrebabeLoader.DryEffect,
			PrebabeLoader.DryEffectBuilding, PrebabeLoader.CancelAnimation, PrebabeLoader.ToDesertEffect,
			PrebabeLoader.ToDesertEffectBuilding, PrebabeLoader.Exp, PrebabeLoader.Hit, PrebabeLoader.Cut,
			PrebabeLoader.Slash, PrebabeLoader.MagicAttack, PrebabeLoader.Arrow })
			effect(PrebabeLoader.addresses[key]);
		foreach (string name in BattleAnimationProperty.flyingObject.Values) effect("Prefabe/Effects/" + name);
		foreach (string name in BattleAnimationProperty.bodyObject.Values) effect("Prefabe/Effects/" + name);

		battleView();
		foreach (Unit.Type type in Enum.GetValues(typeof(Unit.Type)))
		{
			string pic = BattleProperty.getUnit(type).pic;
			if (pic != null) unit(pic.Replace("ArtAssets", "Prefabe"));
		}

		texture("ArtAssets/Pics/zhandoubeijing");
		for (int i = 0; i < 10; i++) texture("ArtAssets/Pics/GUI/" + i);
		skin("ArtAssets/GuiSkin/GUISkin");
		skin("ArtAssets/GUISkins/GUISkin3");
		skin("ArtAssets/GUISkins/GUISkin4");

		// Every other prefab in PrebabeLoader's table is art only.
		foreach (string path in PrebabeLoader.addresses.Values) prefab(path);
	}

	/// <summary>A prefab under path (once; later calls return null), with the given components.</summary>
	public static GameObject prefab(string path, params Type[] components)
	{
		if (!registered.Add(path)) return null;
		GameObject go = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
		Engine.AddResource(path, go);
		foreach (Type t in components) go.AddComponent(t);
		return go;
	}

	static void effect(string path)
	{
		GameObject go = prefab(path, typeof(SelfDestroy));
		if (go != null) go.GetComponent<SelfDestroy>().time = 1;
	}

	static void texture(string path)
	{
		if (!registered.Add(path)) return;
		Texture2D t = new Texture2D(1, 1);
		t.name = path.Substring(path.LastIndexOf('/') + 1);
		Engine.AddResource(path, t);
	}

	static void skin(string path)
	{
		if (!registered.Add(path)) return;
		GUISkin s = new GUISkin();
		s.name = path.Substring(path.LastIndexOf('/') + 1);
		// A blank skin with the custom style slots the game's GUI code indexes (up to 36).
		s.customStyles = new GUIStyle[40];
		for (int i = 0; i < s.customStyles.Length; i++) s.customStyles[i] = new GUIStyle();
		Engine.AddResource(path, s);
	}

	public static AudioClip clip(string name)
	{
		AudioClip c = new AudioClip();
		c.name = name;
		return c;
	}

	/// <summary>
	/// maps/mapN: N×N tiles "di1"… under a map turned to face the camera (so a tile raised along its
	/// local y comes towards the camera), each with a Building of its terrain and camp and a box collider.
	/// </summary>
	static void map(int stage)
	{
		StageSetting ss = StageProperty.stageSettings[stage];
		int n = ss.length;
		List<Building.BuildingTypes> types = new List<Building.BuildingTypes>();
		List<int> camps = new List<int>();
		foreach (char c in maps[stage])
		{
			if (char.IsDigit(c)) camps[camps.Count - 1] = camps[camps.Count - 1] * 10 + (c - '0');
			else if (c != ' ')
			{
				types.Add(terrain(c));
				camps.Add(0);
			}
		}
		if (types.Count != n * n)
			throw new InvalidOperationException("maps/" + ss.prefabe + " has " + types.Count + " tiles, not " + n * n);
		GameObject map = prefab("maps/" + ss.prefabe);
		map.transform.localRotation = Quaternion.Euler(-90, 0, 0);
		for (int i = 0; i < types.Count; i++)
		{
			GameObject tile = Scenes.make("di" + (i + 1), map.transform, typeof(Building), typeof(BoxCollider));
			tile.transform.localPosition = new Vector3((i % n - (n - 1) / 2f) * spacing, 0, ((n - 1) / 2f - i / n) * spacing);
			tile.GetComponent<Building>().type = types[i];
			tile.GetComponent<Building>().battleID = camps[i];
			tile.GetComponent<BoxCollider>().size = new Vector3(1.2f, 0.2f, 1.2f);
		}
	}

	static Building.BuildingTypes terrain(char c)
	{
		switch (c)
		{
			case 'G': return Building.BuildingTypes.Grass;
			case 'F': return Building.BuildingTypes.Wood;
			case 'S': return Building.BuildingTypes.Water;
			case 'M': return Building.BuildingTypes.Mountain;
			case 'D': return Building.BuildingTypes.Desert;
			case 'B': return Building.BuildingTypes.Base;
		}
		throw new ArgumentException("no terrain '" + c + "'");
	}

	/// <summary>The battle: its background, eight places (1-4 the player's, 5-8 the enemy's) and the
	/// win and lose effects.</summary>
	static void battleView()
	{
		GameObject view = prefab(PrebabeLoader.addresses[PrebabeLoader.BattleView]);
		Scenes.make("Texture", view.transform, typeof(MeshRenderer), typeof(TexturePic));
		for (int i = 1; i <= 8; i++)
			Scenes.make("pos" + i, view.transform).transform.localPosition = new Vector3(i <= 4 ? -2 - i : 2 + i - 4, 0, 0);
		Scenes.make("win", view.transform, typeof(ParticleSystem));
		Scenes.make("lose", view.transform, typeof(ParticleSystem));
		view.AddComponent<BattleView>();
	}

	/// <summary>A unit in battle: its hp bar, its count in digit pictures twice, and its model.</summary>
	static void unit(string path)
	{
		GameObject u = prefab(path);
		if (u == null) return;
		Scenes.make("hp", u.transform);
		GameObject kuang = Scenes.make("kuang", u.transform);
		for (int i = 1; i <= 3; i++)
		{
			Scenes.make("num" + i, u.transform, typeof(MeshRenderer), typeof(TexturePic));
			Scenes.make("num" + i, kuang.transform, typeof(MeshRenderer), typeof(TexturePic));
		}
		Scenes.make("model", u.transform, typeof(Animation)).GetComponent<Animation>().clips.AddRange(new string[] { "si", "kan", "gongji" });
	}
}
