using UnityEngine;
using System.Collections.Generic;
//类名以Skill结尾代表是一个技能
//继承此接口 实现类会变成某技能
//逻辑层
public interface ISkill
{
    /// <summary>
    /// Candidate target buildings for the skill.
    /// </summary>
    List<Building> getAvailableBuilinds();//选择位置集
    void setModel(Building target);//选择单位置值
    bool act();//执行技能
}
