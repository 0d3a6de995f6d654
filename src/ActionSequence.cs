/*
 * One step of a battle script: an action name, the actor's position, which side acts, an optional
 * target position and an optional integer argument. BattleLogic appends these in turn order, and
 * gameEnd prints them.
 */
using UnityEngine;

public class ActionSequence {
    public int actor;
    public bool isPlayer;
    public string action;
    /// <summary>
    /// Stays -1 when one of the two constructors without a receiver parameter is used.
    /// </summary>
    public int reciver = -1;
    public int arg;
    public ActionSequence(string action ,int actor ,  bool isPlayer)
    {
        this.action = action;
        this.actor = actor;
        this.isPlayer = isPlayer;
    }
    public ActionSequence(string action, int actor, int reciver,bool isPlayer)
    {
        this.reciver = reciver;
        this.action = action;
        this.actor = actor;
        this.isPlayer = isPlayer;
    }

    public ActionSequence(string action, int actor,int reciver, bool isPlayer,int arg)
    {
        this.reciver = reciver;
        this.action = action;
        this.arg=arg;
        this.actor = actor;
        this.isPlayer = isPlayer;
    }

    public ActionSequence(string action, int actor,  bool isPlayer,int arg)
    {
        this.action = action;
        this.arg = arg;
        this.actor = actor;
        this.isPlayer = isPlayer;
    }
}
