/*
 * Holds one battle level and a serializable snapshot of it. BattleLevel keeps the rewards, the
 * energy cost, the battles as lists of units, random reward tables, and lists that describe random
 * and specified monsters. BattleLevelSave copies the rewards and the first battle's units into
 * arrays, together with an update time. load rebuilds a level's rewards and one battle from such a
 * save.
 */
using UnityEngine;
using System.Collections.Generic;

public class BattleLevel {
    public List<int> rewards = new List<int>();
    public int enCost;
    public List<List<IUnit>> battles=new List<List<IUnit>>();
    public List<int> RandomRewards = new List<int>();
    public List<float> rewardsPossbility = new List<float>();
    public int minIndex=0;
    public int maxIndex=0;
    public int lv=0;
    public int area=0;
    public bool isCost=true;
    public string name="level 3";
    public List<Weapon.Type> randomTypes=new List<Weapon.Type>() ;//随机生成的怪物的武器类型
    public int minNum;
    public int maxNum;
    //指定的怪物
    public List<string> deliberateName=new List<string>();
    public List<string> deliberatePic=new List<string>();
    public List<int> deliberateSpeed=new List<int>();
    public List<int> deliberateHP=new List<int>();
    public List<Vector2> indexHPTimes=new List<Vector2>();
    public List<Weapon.Type> deliberateTypes =new List<Weapon.Type>();//指定的怪物的武器类型

    public void setCost(int lv){
        // The cost is the CostEnList entry for lv plus 3. For example, an entry of 5 gives 8. lv
        // must be a valid index.
        enCost = WeaponProperty.CostEnList[lv] +3;
    }
}

[System.Serializable]
public class BattleLevelSave{
    public int[] rewards;
    public Monster[] monsters;
    public System.DateTime updateTime;

    public BattleLevelSave(BattleLevel l, System.DateTime nextUpdate)
    {
        this.updateTime = nextUpdate;
        this.rewards = l.rewards.ToArray();
        // Only battles[0] is stored, and each unit in it must be a Monster for the cast to
        // succeed.
        this.monsters = new Monster[l.battles[0].Count];
        for (int i = 0; i < l.battles[0].Count; i++)
            this.monsters[i] = (Monster)l.battles[0][i];
    }
    public BattleLevelSave()
    {
    }

    internal static void load(BattleLevelSave save, BattleLevel level)
    {
        // The level's rewards and battles are replaced outright, so the rebuilt level holds a
        // single battle.
        level.rewards = new List<int>();
        level.rewards.AddRange(save.rewards);
        level.battles = new List<List<IUnit>>();
        level.battles.Add(new List<IUnit>());
        level.battles[0].AddRange(save.monsters);
        MonoBehaviour.print(level.battles[0].Count);
    }
}
