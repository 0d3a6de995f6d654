/*
 * Tracks resource income and storage caps for the map's buildings. Awake sets the static instance,
 * shares sim's building list and subscribes to each building's Destroy, Income and Init events;
 * Start then computes the caps. getIncome adds a building's income plus neighbour buffs to
 * sim.resources, capped by Storage for every type except population, and buildingDestroy returns
 * population when a building is removed. Each change dispatches an event on sim.
 */
using UnityEngine;
using System.Collections.Generic;

public class IncomeManager {
    private Sim sim;
    private static IncomeManager instance;
    private List<Building> allBuildings = new List<Building>();
    /// <summary>
    /// Cap per income type, summed from the store values of non-City buildings; getStroage reads it
    /// through the static instance.
    /// </summary>
    private Dictionary<Income.Type, int> Storage = new Dictionary<Income.Type, int>();

    public IncomeManager() {
    }

    public static int getStroage(Income.Type type) {
        return instance.Storage[type];
    }

    /// <summary>
    /// Storage caps are rebuilt from zero each time, for all eight Income.Type values, None to
    /// science.
    /// </summary>
    public void countStorage()
    {
        sim.ed.dispatchEvent(new Occurrence("Change"));
        for (int i = 0; i <= (int)Income.Type.science; i++)
        {
            Storage[(Income.Type)i] = 0;
        }
        for (int i = 0; i < allBuildings.Count; i++)
        {
            Building b = allBuildings[i];
            // City buildings add no storage even if they have income.
            if (b.getClass() == "City")
            {
                continue;
            }
            Income income = IncomeProperty.getIncome(b.type);
            if (income == null)
            {
                continue;
            }
            int store = IncomeProperty.getStore(b.type);
            Storage[income.type] += store; 
        }
    }

    internal void Awake(Sim sim)
    {
        instance = this;
        this.sim = sim;
        allBuildings = sim.allBuildings;
        for (int i = 0; i < allBuildings.Count; i++) {
            Building b = allBuildings[i];
            b.ed.addEventListener("Destroy", "buildingDestroy", this);
            b.ed.addEventListener("Income", "getIncome", this);
            b.ed.addEventListener("Init", "countStorage", this);
        }
    }

    private int sameBuildingNumber(Building.BuildingTypes type)
    {
        int count = 0;
        string buildClass = BuildProperty.BuildingDetail[type].buildingClass;
        for (int j = 0; j < allBuildings.Count; j++)
        {
            if (allBuildings[j].getClass()== buildClass)
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// City class removes its population income from sim. Otherwise the price is taken at the class
    /// count minus one, each earlier type back to bare terrain adds its population cost into that
    /// price's population entry, and the total returns to sim; e.g. chain costs of 2 and 3 give
    /// back 5.
    /// </summary>
    public void buildingDestroy(Building.BuildingTypes type)
    {
        sim.ed.dispatchEvent(new Occurrence("Change"));
        BuildingModel model = BuildProperty.BuildingDetail[type];
        if (model.buildingClass=="City")
        {
            sim.resources[Income.Type.population] -= IncomeProperty.getIncome(type).num;
            sim.ed.dispatchEvent(new Occurrence("Resource"));
            return;
        }
       
        int sameNumber = sameBuildingNumber(type)-1;
        List<Income> price = BuildProperty.getPrice(type, sameNumber);
        if (price == null)
        {
            return;
        }
        Building.BuildingTypes lastType = type;
        while (true)
        {
            // Walks getLastBuilding until it reaches a type that is its own terrain; that terrain
            // adds no cost.
            lastType = BuildProperty.getLastBuilding(lastType);
            MonoBehaviour.print(lastType);
            if (BuildProperty.getTerrain(lastType) == lastType)
            {
                break;
            }
            List<Income> lastPrice = BuildProperty.getPrice(lastType);
            // Only the first population entry in each list counts.
            for (int i = 0; i < lastPrice.Count; i++)
            {
                if (lastPrice[i].type == Income.Type.population)
                {
                    for (int j = 0; j < price.Count; j++)
                    {
                        if (price[j].type == Income.Type.population)
                        {
                            price[j].num += lastPrice[i].num;
                            break;
                        }
                    }
                    break;
                }
            }
        }
        for (int i = 0; i < price.Count; i++)
        {
            if (price[i].type == Income.Type.population)
            {
                sim.resources[Income.Type.population] += price[i].num;
                sim.ed.dispatchEvent(new Occurrence("Resource"));
                return;
            }
        }
    }

    public void getIncome(Building b)
    {
        Income income = getIncomeMethod(b);
        if (income.type == Income.Type.population)
        {
            sim.resources[income.type] += income.num;
        }
        else
        {
            // Non-population types grow only while below the cap and are clamped to it: 95 with
            // cap 100 and income 10 ends at 100, and at 100 nothing is added. Population has no
            // cap.
            if (sim.resources[income.type] < Storage[income.type])
            {
                sim.resources[income.type] += income.num;
                if (sim.resources[income.type] > Storage[income.type])
                {
                    sim.resources[income.type] = Storage[income.type];
                }
            }
        }
        sim.ed.dispatchEvent(new Occurrence("Resource"));
    }

    private int getBuff(Building b)
    {
        // Sums the buff each neighbouring grid's building gives to this building's class, after
        // removing the building's own grid. Neighbours are found by the GameObject name di plus
        // index.
        int index = b.getIndex();
        List<int> around = MathTool.getGrids(sim.length, sim.length, index);
        around.Remove(index);
        int fullNum = 0;
        for (int i = 0; i < around.Count; i++)
        {
            Building neighbour = GameObject.Find("di"+around[i]).GetComponent<Building>();
            fullNum+=IncomeProperty.getBuff(neighbour.type, b.getClass());
        }
        return fullNum;
    }

    internal void Start()
    {
        countStorage();
    }

    internal static Income getIncomeMethod(Building b)
    {
        // Buildings without income yield null.
        if (b.income == null)
        {
            return null;
        }
        Debug.Log(b.name+" "+b.type);
        // Copies the building's income so the added buff leaves b.income unchanged.
        Income income = new Income(b.income.type, b.income.num);
        income.num += instance.getBuff(b);
        return income;
    }
}
