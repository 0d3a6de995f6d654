/*
 * Plays out a whole fight in one call and records it as ActionSequence steps. startBattle collects
 * the living units into actionList and into dictionaries keyed by position, then sorts them by
 * speed. After that, action and giveDamage call each other recursively. Each attacker hits the
 * nearest living foe, and the damage doubles when its weapon type counters the defender's. The
 * fight ends when one side's dictionary is empty, and gameEnd then sets isWin if player units
 * remain.
 */
using UnityEngine;
using System.Collections.Generic;

//战斗逻辑相关
public class BattleLogic  {
    public bool isWin=false;
    public List<IUnit> player;//我方出战单位
    public List<IUnit> enemy;//敌方单位

    private List<IUnit> actionList;//一场战斗的出手顺序 按照速度最快的排第一 如果出手一方的一侧单位全部阵亡就进行下一个出手顺序
    private Dictionary<int,IUnit> playerList=new Dictionary<int,IUnit>() ;//速度竞争完的可出战的玩家单位
    private Dictionary<int, IUnit> enemyList = new Dictionary<int, IUnit>() ;//速度竞争完的可出战的敌方单位

    private Dictionary<int, IUnit> defenderList;//受击方可出战单位
     private int actionIndex=0;//出手顺序的下标
     private int count=0;
     private bool isPlayerAttack;
     public List<ActionSequence> actionSequence=new List<ActionSequence>();
     /// <summary>
     /// Each weapon type maps to the type it counters. There are two cycles:
     /// Sword→Bow→Wand→Axe→Sword and Rifle→Cannon→TankGun→Rifle.
     /// </summary>
     public static Dictionary<Weapon.Type,Weapon.Type> relation  ;//克制关系
    static BattleLogic(){
        relation = new Dictionary<Weapon.Type, Weapon.Type>();
        relation[Weapon.Type.Sword] = Weapon.Type.Bow;
        relation[Weapon.Type.Bow] = Weapon.Type.Wand;
        relation[Weapon.Type.Wand] = Weapon.Type.Axe;
        relation[Weapon.Type.Axe] = Weapon.Type.Sword;
        relation[Weapon.Type.Rifle] = Weapon.Type.Cannon;
        relation[Weapon.Type.Cannon] = Weapon.Type.TankGun;
        relation[Weapon.Type.TankGun] = Weapon.Type.Rifle;
    }
    //为一场战斗创建行动顺序
    public void startBattle(List<IUnit> player, List<IUnit> enemy)
    {
        actionSequence = new List<ActionSequence>();
        isWin = false;
      
        this.player = player;
        this.enemy = enemy;
        this.actionList = new List<IUnit>();
        // Units at 0 hp or below are left out, so they neither act nor can be targeted. Each
        // living unit gets a ShowQuantity step that carries its num.
        for (int i = 0; i < player.Count; i++)
        {
            if (player[i].getHp() > 0)
            {
                actionList.Add(player[i]);
                playerList[player[i].getPos()]=player[i];
                actionSequence.Add(new ActionSequence("ShowQuantity", player[i].getPos(), true,((Unit)player[i]).num));
            }
        }
        for (int j = 0; j < enemy.Count; j++)
        {
            if (enemy[j].getHp() > 0)
            {
                actionList.Add(enemy[j]);
                enemyList[enemy[j].getPos()] = enemy[j];
                actionSequence.Add(new ActionSequence("ShowQuantity", enemy[j].getPos(), false,((Unit)enemy[j]).num));
                MonoBehaviour.print(enemy[j].getPos());
            }
        }
        //BattleScene动画控制标识
        actionSequence.Add(new ActionSequence("Stop", 0, false,2)) ;
        // The list must be sorted before action runs, because action walks actionList starting
        // from actionIndex.
        countSequence();
        action();
       
    }

    public void delayStart()
    {
        action();
    }

    //行动下标轮转
    private void action()
    {
       
        IUnit attacker = actionList[actionIndex];
        // The index wraps to 0 after the last unit. For example, with 3 units it runs 0, 1, 2, 0.
        actionIndex = (actionIndex + 1);
        if (actionIndex == actionList.Count)
        {
            actionIndex = 0;
        }
       
        IUnit defender=null;
        // The side is decided by membership in player. defenderList is set here so that giveDamage
        // removes fallen units from the correct side.
        if(player.Contains(attacker))
        {
            isPlayerAttack = true;
            defender = getRival(attacker.getPos());
            defenderList = enemyList;
        }
        else 
        {
            isPlayerAttack = false;
            defenderList = playerList;
            defender = getPlayer(attacker.getPos());
            MonoBehaviour.print(" "+defender);
        }

        // A unit at 0 hp or below loses its turn, and the method recurses to the next unit in
        // order.
        if (attacker.getHp() <= 0 || defender.getHp() <= 0)
        {
            action();
            return;
        }
        //攻击
        giveDamage(attacker,defender);

     
    }

    //对受击方造成伤害
    private void giveDamage(IUnit attacker, IUnit defender)
    {
       int damage= attacker.getUnit().attack;
       string hurtAction="Hurt";//受击动画
       string action="Attack";//攻击动画
       // When the attacker's type counters the defender's, the damage doubles and the critical
       // animations are recorded. For example, a Sword with attack 7 deals 14 to a Bow.
       if (relation[attacker.getUnit().type] == defender.getUnit().type)
       {
           damage = (int)(damage * 2f);
           action = "Critical";
           hurtAction = "CriticalHurt";
       }
       
       // hurt returns the remaining hp, which decides below whether the defender died.
       int hp= defender.hurt(damage);
       actionSequence.Add(new ActionSequence( action, attacker.getPos(), defender.getPos(), isPlayerAttack));
       // The Hurt step belongs to the defender's side and carries the damage as its arg.
       actionSequence.Add(new ActionSequence(hurtAction, defender.getPos(), !isPlayerAttack,damage));
       actionSequence.Add(new ActionSequence("ShowQuantity", defender.getPos(), !isPlayerAttack, ((Unit)defender).num));

       if (hp <= 0)//阵亡
       {
         
            actionSequence.Add(new ActionSequence("Dead", defender.getPos(), !isPlayerAttack));
            MonoBehaviour.print(((Unit)defender).num);
           // The dead unit is found by value and removed. The loop breaks right after Remove, so
           // enumeration does not continue over the changed dictionary.
           foreach(KeyValuePair<int,IUnit> pair in defenderList){
               if (pair.Value == defender)
               {
                   defenderList.Remove(pair.Key);
                   if (isPlayerAttack)
                   {
                       MonoBehaviour.print(pair.Key + " is dead player team has " + defenderList.Count);
                   }
                   break;
               }
           } 
          
       }
       //该方已全部阵亡
       if (defenderList.Count == 0)
       {
           gameEnd();
       }
       else//当前行动继续轮转
       {
           this.action();
       }
    }
    //战斗结束
    private void gameEnd()
    {
        // A non-empty playerList at this point means the enemy side was wiped out.
        if (playerList.Count != 0)
        {
            //胜利的一方是玩家
            isWin = true;
        }
        MonoBehaviour.print("isWin " + isWin);
        // Logs every recorded step as side, actor, action and arg.
        for (int i = 0; i < actionSequence.Count; i++)
        {
            string turn = "palyer";
            if (!actionSequence[i].isPlayer)
            {
                turn = "enemy";
            }
            MonoBehaviour.print(turn + " " + actionSequence[i].actor + " " + actionSequence[i].action+" "+actionSequence[i].arg);
        }
    }
    //扫描受击目标 由近及远
    private IUnit getPlayer(int pos)
    {
        // Searches outward from pos for distances 0 to 4, checking pos-i before pos+i. For
        // example, from pos 2 with units at 0 and 4, distance 2 finds 0 first. Returns null if
        // nothing is found.
        for (int i = 0; i < 5; i++)
        {
            if (!playerList.ContainsKey(pos - i))
            {
                if (playerList.ContainsKey(pos + i))
                {
                    return playerList[pos + i];
                }
            }
            else
            {
                return playerList[pos - i];
            }
        }
        return null;
    }

    /// <summary>
    /// Same outward search over enemyList, used when a player unit attacks.
    /// </summary>
    private IUnit getRival(int pos)
    {
        for (int i = 0; i < 5; i++)
        {
            if (!enemyList.ContainsKey(pos - i))
            {
                if (enemyList.ContainsKey(pos + i))
                {
                    return enemyList[pos + i];
                }
            }
            else
            {
                return enemyList[pos - i];
            }
        }
        return null;
    }
    //按速度从快到慢排序
    private void countSequence()
    {
        // Selection sort: the fastest unit from j onward is swapped into slot j. Only a strictly
        // greater speed replaces the pick, so ties keep the earlier unit.
        for (int j = 0; j < actionList.Count; j++)
        {
            int speed = 0;
           
            int index = j;
            for (int i = j; i < actionList.Count; i++)
            {
                int speed1 = actionList[i].getUnit().speed;
                if (speed < speed1)
                {
                    speed = speed1;
                    index = i;
                }
            }
            IUnit temp = actionList[index];
            actionList[index] = actionList[j];
            actionList[j] = temp;
        }
    }


}
