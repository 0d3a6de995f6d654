/*
 * Plain data record for one skill: its Type, name and description, a level starting at 1, an auto
 * flag, the ISkill that performs it and two lists of building types.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// Skill model. 放置 skillprepab上显示
/// </summary>
public class SkillModel
{
      public bool isAuto;
      public enum Type
      {
            Identification,
            Countdown,
            ToGrass, //变废墟为草地
            ToSea,  //变废墟为海
            PlusSea, // 沙漠为海
            PlusMountain, //草地为山
            PlusWood, //草地为森林
            PlusGrass, //沙漠为草地
            PlusSea2, // 草地为海
            PlusMountain2, //草地为山
            PlusWood2, //沙漠为森林
            PlusGrass2,
            WaterToLand,
                  DefendDry,
      }
      public ISkill action;
      public Type type;
      public string name;
      public string des;
      public int lv = 1;
      public List<Building.BuildingTypes> prefixBuilding;
      public List<Building.BuildingTypes> prefixBuilding2;
}
