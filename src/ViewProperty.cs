/*
 * Maps game model types to string keys for their visuals: each building type to a pair of strings,
 * and each skill, unit and disaster type to one string. The static constructor fills all four
 * public dictionaries before first use. Every building type unlocked in StageProperty has an
 * entry, as does the Desert type used in one of its win conditions. Every skill returned by
 * StageProperty.getStageSkill also has an entry.
 */
using System;
using System.Collections.Generic;

public class ViewProperty
{
    /// <summary>
    /// buildingView is filled with Add, which throws ArgumentException if a key is added twice, so
    /// each building type may appear in only one Add call.
    /// </summary>
    static ViewProperty()
    {
        initSkill();
        initDisaster();
        initUnit();

        // The first BuildingView argument is shared by many building types, for example the same
        // value for the Base, City, Temple, Farm and Factory entries, while the second differs per
        // type.
        buildingView.Add(Building.BuildingTypes.Base, new BuildingView("caodi", "jidi"));
        buildingView.Add(Building.BuildingTypes.City1, new BuildingView("caodi", "cheng1"));
        buildingView.Add(Building.BuildingTypes.City2, new BuildingView("caodi", "cheng2"));
        buildingView.Add(Building.BuildingTypes.City3, new BuildingView("caodi", "cheng3"));
        buildingView.Add(Building.BuildingTypes.City4, new BuildingView("caodi", "cheng4"));
        buildingView.Add(Building.BuildingTypes.Temple2, new BuildingView("caodi", "guanchasuo2"));
        buildingView.Add(Building.BuildingTypes.Temple1, new BuildingView("caodi", "guanchasuo1"));
        buildingView.Add(Building.BuildingTypes.Temple3, new BuildingView("caodi", "guanchasuo3"));
        buildingView.Add(Building.BuildingTypes.Farm1, new BuildingView("caodi", "nongchang1"));
        buildingView.Add(Building.BuildingTypes.Farm2, new BuildingView("caodi", "nongchang2"));
        buildingView.Add(Building.BuildingTypes.Farm3, new BuildingView("caodi", "nongchang3"));
        buildingView.Add(Building.BuildingTypes.Miner1, new BuildingView("shandi", "kuangchang1"));
        buildingView.Add(Building.BuildingTypes.Miner2, new BuildingView("shandi", "kuangchang2"));
        buildingView.Add(Building.BuildingTypes.Miner3, new BuildingView("shandi", "kuangchang3"));
        buildingView.Add(Building.BuildingTypes.Factory1, new BuildingView("caodi", "gongchang1"));
        buildingView.Add(Building.BuildingTypes.Factory2, new BuildingView("caodi", "gongchang2"));
        buildingView.Add(Building.BuildingTypes.Factory3, new BuildingView("caodi", "gongchang3"));
        buildingView.Add(Building.BuildingTypes.WaterMiner1, new BuildingView("hai", "youtian1"));
        buildingView.Add(Building.BuildingTypes.WaterMiner2, new BuildingView("hai", "youtian2"));
        buildingView.Add(Building.BuildingTypes.WaterMiner3, new BuildingView("hai", "youtian3"));
        // Indexer assignment replaces the three WaterMiner entries just added with new objects
        // built from the same strings. Unlike Add, it does not throw on an existing key.
        buildingView[Building.BuildingTypes.WaterMiner1] = new BuildingView("hai", "youtian1");
        buildingView[Building.BuildingTypes.WaterMiner2] = new BuildingView("hai", "youtian2");
        buildingView[Building.BuildingTypes.WaterMiner3] = new BuildingView("hai", "youtian3");
        buildingView.Add(Building.BuildingTypes.Lumber1, new BuildingView("shulin", "famuchang1"));
        buildingView.Add(Building.BuildingTypes.Lumber2, new BuildingView("shulin", "famuchang2"));
        buildingView.Add(Building.BuildingTypes.Lumber3, new BuildingView("shulin", "famuchang3"));
        buildingView.Add(Building.BuildingTypes.Wood, new BuildingView("shulin", "shuling1"));
        buildingView.Add(Building.BuildingTypes.Water, new BuildingView("hai", "kongtu"));
        buildingView.Add(Building.BuildingTypes.Grass, new BuildingView("caodi", "caodi3"));
        buildingView.Add(Building.BuildingTypes.Mountain, new BuildingView("shandi", "shan"));
        buildingView.Add(Building.BuildingTypes.Desert, new BuildingView("shadi", "shamo"));
        buildingView.Add(Building.BuildingTypes.Battle, new BuildingView("hai", "shan"));
    }
    /// <summary>
    /// Each level-1 and level-2 Plus skill pair shares one string, so both levels map to the same
    /// icon key.
    /// </summary>
    private static void initSkill()
    {
        skillIcon[SkillModel.Type.Countdown] = "daojishi";
        skillIcon[SkillModel.Type.Identification] = "jianbie";
        skillIcon[SkillModel.Type.PlusGrass] = "zengjialiangshi";
        skillIcon[SkillModel.Type.PlusGrass2] = "zengjialiangshi";
        skillIcon[SkillModel.Type.PlusMountain] = "zengjiakuang";
        skillIcon[SkillModel.Type.PlusMountain2] = "zengjiakuang";
        skillIcon[SkillModel.Type.PlusSea] = "zengjiashiyou";
        skillIcon[SkillModel.Type.PlusSea2] = "zengjiashiyou";
        skillIcon[SkillModel.Type.PlusWood] = "zengjiamuchai";
        skillIcon[SkillModel.Type.PlusWood2] = "zengjiamuchai";
        skillIcon[SkillModel.Type.ToGrass] = "shamobianlvdi";
        skillIcon[SkillModel.Type.ToSea] = "bianhai";
        skillIcon[SkillModel.Type.WaterToLand] = "haibianlvdi";
        skillIcon[SkillModel.Type.DefendDry] = "baohuhai";
    }
    /// <summary>
    /// Covers six unit types; reading any other Unit.Type through the indexer would throw
    /// KeyNotFoundException.
    /// </summary>
    private static void initUnit()
    {
        unitIcon[Unit.Type.Koushui] = "koushuiicon";
        unitIcon[Unit.Type.Dog] = "xiaogouicion";
        unitIcon[Unit.Type.DaNui] = "mengmaicon";
        unitIcon[Unit.Type.Cannon] = "paobingicon";
        unitIcon[Unit.Type.Infantry] = "shibingicon";
        unitIcon[Unit.Type.Tank] = "tankeicon";
    }

    /// <summary>
    /// Only Fire and Dry have keys, the two types used by the StageProperty disaster plans.
    /// </summary>
    private static void initDisaster()
    {
        disasterView[DisasterModel.Type.Dry] = "DryEffect";
        disasterView[DisasterModel.Type.Fire] = "ToDesertEffect";
    }

    /// <summary>
    /// Read with the indexer, a building type without an entry throws KeyNotFoundException.
    /// </summary>
    public static Dictionary<Building.BuildingTypes, BuildingView> buildingView =
        new Dictionary<Building.BuildingTypes, BuildingView>();

    public static Dictionary<Unit.Type, string> unitIcon = new Dictionary<Unit.Type, string>();

    public static Dictionary<SkillModel.Type, string> skillIcon =
        new Dictionary<SkillModel.Type, string>();

    public static Dictionary<DisasterModel.Type, string> disasterView =
        new Dictionary<DisasterModel.Type, string>();
}
