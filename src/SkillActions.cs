/*
 * Implements the skill actions behind ISkill. A targeted skill is given a tile through setModel,
 * applies its effect in act (which returns whether the effect happened), and can list eligible
 * tiles through getAvailableBuilinds. ChangeTerrain converts a target whose terrain is in an
 * allowed list. ToWater and ToLand wrap a ChangeTerrain and also require a neighbouring tile of a
 * given terrain. Countdown, Identification, PlusProduce and addDefend take no target and call into
 * DisasterText, IncomeProperty or DisasterManager. Because act reads what setModel stored,
 * setModel must run first for the targeted skills.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using TouchScript.Gestures;

/// <summary>
/// 将内陆改变地形
/// </summary>
public class ChangeTerrain : ISkill
{
    /// <summary>
    /// Building type the target becomes when the conversion succeeds.
    /// </summary>
    Building.BuildingTypes type;
    Building target;
    /// <summary>
    /// Terrains a tile must currently have to be converted. Tiles are compared through
    /// BuildProperty.getTerrain of their type, not by the raw type.
    /// </summary>
    List<Building.BuildingTypes> avaliableType;
    public ChangeTerrain(Building.BuildingTypes type, List<Building.BuildingTypes> avaliableType)
    {
        this.type = type;
        this.avaliableType = avaliableType;
    }

    private void setTarget(Building target)
    {
        this.target = target;
    }

    /// <summary>
    /// Converts the stored target only when its terrain is in avaliableType, returning true then
    /// and false otherwise. setModel must have run first so that target is set.
    /// </summary>
    public bool act()
    {
        MonoBehaviour.print(BuildProperty.getTerrain(target.type));
        if (avaliableType.Contains(BuildProperty.getTerrain(target.type)))
        {
            target.changeTo(type);
            return true;
        }
        return false;
    }

    public void setModel(Building target)
    {
        setTarget(target);
    }

    /// <summary>
    /// Scans every building from Sim.getallBuildings and keeps, in board order, those whose terrain
    /// is allowed. SkillManager raises these tiles before the player picks one.
    /// </summary>
    public List<Building> getAvailableBuilinds()
    {
        List<Building> ret = new List<Building>();
        List<Building> all = Sim.getallBuildings();
        for (int i = 0; i < all.Count; i++)
        {
            if (avaliableType.Contains(BuildProperty.getTerrain(all[i].type)))
            {
                ret.Add(all[i]);
            }
        }
        return ret;
    }

    /// <summary>
    /// Runs the same terrain test as act without changing anything. ToWater calls it after pointing
    /// this instance at each candidate.
    /// </summary>
    internal bool isAvailable()
    {
        return avaliableType.Contains(BuildProperty.getTerrain(target.type));
    }
}

public class Countdown : ISkill
{
    public Countdown()
    {

    }
    /// <summary>
    /// Calls DisasterText.permitTime and always reports success, so setModel has nothing to store.
    /// </summary>
    public bool act()
    {
        DisasterText.permitTime();
        return true;
    }

    public void setModel(Building target)
    {

    }

    public List<Building> getAvailableBuilinds()
    {
        throw new NotImplementedException();
    }
}

public class Identification : ISkill
{
    public Identification()
    {

    }
    public bool act()
    {
        DisasterText.permitName();
        return true;
    }

    public void setModel(Building target)
    {

    }

    public List<Building> getAvailableBuilinds()
    {
        throw new NotImplementedException();
    }
}

public class PlusProduce : ISkill
{

    /// <summary>
    /// Public fields with no constructor arguments, so the creator fills them in. act passes them
    /// unchanged to IncomeProperty.addTerrainBuff.
    /// </summary>
    public int num;
    public List<string> buildingClass;
    public Building.BuildingTypes terrain;

    public PlusProduce()
    {

    }

    public void setModel(Building target)
    {

    }

    public bool act()
    {
        IncomeProperty.addTerrainBuff(terrain, buildingClass, num);
        return true;
    }

    public List<Building> getAvailableBuilinds()
    {
        throw new NotImplementedException();
    }
}

/// <summary>
/// Reuses ToWater's neighbour test with Grass as both the neighbour and the target type.
/// </summary>
public class ToLand : ToWater
{
    public ToLand(List<Building.BuildingTypes> lsit) : base(lsit)
    {

    }

    /// <summary>
    /// Runs from the base constructor before the ChangeTerrain is built, so Grass is the type
    /// copied into it.
    /// </summary>
    protected override void init()
    {
        nearType = Building.BuildingTypes.Grass;
        type = Building.BuildingTypes.Grass;
    }

}

public class ToWater : ISkill
{
    ChangeTerrain ct;
    protected Building.BuildingTypes type;
    protected Building.BuildingTypes nearType;

    /// <summary>
    /// Board index of the current target, read by isNearSea. getAvailableBuilinds overwrites it
    /// while scanning.
    /// </summary>
    int index;


    public ToWater(List<Building.BuildingTypes> lsit)
    {
        // init must come before the ChangeTerrain is created, because type is copied into it here.
        // A subclass override of init therefore changes both the neighbour type and the target
        // type.
        init();
        ct = new ChangeTerrain(type,lsit);
    }

    protected virtual void init()
    {
        type = Building.BuildingTypes.Water;
        nearType = Building.BuildingTypes.Water;
    }

    /// <summary>
    /// Keeps the tile's index for the neighbour test and hands the tile to the wrapped
    /// ChangeTerrain.
    /// </summary>
    public void setModel(Building target)
    {
        index = target.getIndex();
        ct.setModel(target);
    }

    /// <summary>
    /// Succeeds only when some neighbour has nearType terrain and the wrapped terrain check also
    /// passes. If either fails, nothing changes.
    /// </summary>
    public bool act()
    {
        if (isNearSea())
        {
            return ct.act();
        }
        return false;
    }

    /// <summary>
    /// True when any tile returned by MathTool.getGrids around index has nearType terrain. Tiles are
    /// looked up by the object name "di" plus index, so each index needs a matching object.
    /// </summary>
    private bool isNearSea()
    {
        // The board is treated as square: Sim.getLength() is passed for both dimensions.
        List<int> grids = MathTool.getGrids(Sim.getLength(), Sim.getLength(), index);
        for (int i = 0; i < grids.Count; i++)
        {
            Building b = GameObject.Find("di" + grids[i]).GetComponent<Building>();
            if (BuildProperty.getTerrain(b.type) == nearType)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Keeps each building that passes both the neighbour test and the terrain test. Afterwards
    /// index points at the last building scanned, and the wrapped target at the last one that
    /// passed the neighbour test. setModel must therefore be called again before act.
    /// </summary>
    public List<Building> getAvailableBuilinds()
    {
        List<Building> ret = new List<Building>();
        List<Building> all = Sim.getallBuildings();
        for (int i = 0; i < all.Count; i++)
        {
            index = all[i].getIndex();
            if (isNearSea())
            {
                ct.setModel(all[i]);
                if (ct.isAvailable())
                {
                    ret.Add(all[i]);
                }
            }            
        }
        return ret;
    }
}

public class addDefend : ISkill
{
    DisasterModel.Type type;
    string DefendClass;
    /// <summary>
    /// Passed as the length of each DefendDisaster this creates; nothing here changes it from 1.
    /// </summary>
    int lenght = 1;
    public addDefend(DisasterModel.Type type, string DefendClass)
    {
        this.type = type;
        this.DefendClass = DefendClass;
    }

    public void setModel(Building target)
    {
        throw new NotImplementedException();
    }

    /// <summary>
    /// Builds a DefendDisaster from the stored disaster type, class and length, and registers it
    /// with DisasterManager. It always reports success.
    /// </summary>
    public bool act()
    {
        MonoBehaviour.print(type + " " + DefendClass + " " + lenght);
        DisasterManager.addDefender(new DefendDisaster(type, DefendClass, lenght));
        return true;
    }

    public List<Building> getAvailableBuilinds()
    {
        throw new NotImplementedException();
    }
}
