/*
 * Routes clicks on map buildings to a battle, an upgrade menu or a build menu, then applies the
 * chosen change and charges resources through sim. Awake must run first: it sets the static
 * instance, wires every building's Click event to chooseBuilding and hides both menus.
 * chooseBuilding picks the path; the build path fills canBuild, whose order matches the index the
 * BuildingMenu later sends to chooseBuild. While a menu is open a Resource listener refreshes it,
 * and that listener removes itself the first time it fires after the menu is hidden.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class BuildingManager {
    /// <summary>
    /// The building last passed to chooseBuilding; fight, destory, upgrade and chooseBuild all act
    /// on it.
    /// </summary>
    private Building choosedBuilding;

    private Sim sim;
    /// <summary>
    /// Set in Awake; the static getSameBuildingNumber reads it, so that call needs Awake to have
    /// run first.
    /// </summary>
    private static BuildingManager instance = null;
    private List<Building> allBuildings = new List<Building>();
    private GameObject upgradeMenu;
    private GameObject menu;
    /// <summary>
    /// Types offered in the open build menu, rebuilt on each chooseBuilding; chooseBuild indexes it
    /// with the menu's click index.
    /// </summary>
    private List<Building.BuildingTypes> canBuild = new List<Building.BuildingTypes>();

    public BuildingManager() {
    }

    internal void Awake(Sim sim) {
        instance = this;
        this.sim = sim;
        // Takes sim's list reference rather than a copy, so sameBuildingNumber and hasPrefix see
        // the buildings as sim holds them.
        allBuildings = sim.allBuildings;
        for (int i = 0; i < allBuildings.Count; i++) {
            Building b = allBuildings[i];
            b.ed.addEventListener("Click", "chooseBuilding", this);
        }

        menu = GameObject.Find("BuildingMenu").gameObject;
        menu.SetActive(false);
        upgradeMenu = GameObject.Find("UpgradeMenu").gameObject;
        upgradeMenu.SetActive(false);
        sim.ed.addEventListener("Unselect", "unselect", this);
    }

    public void unselect() {
        menu.SetActive(false);
        upgradeMenu.SetActive(false);
    }

    public void fight() {
        menu.SetActive(false);
        upgradeMenu.SetActive(false);
        BattleManager.startBattle(choosedBuilding);
    }

    public void chooseBuilding(Building building) {
        choosedBuilding = building;
        // A building with a positive battleID goes straight to battle and skips both menus.
        if (building.battleID > 0) {
            fight();
            return;
        }
        Building.BuildingTypes currentType = building.type;
        // A type that is not its own terrain is an existing building, so it gets the upgrade menu;
        // bare terrain falls through to the build list.
        if (BuildProperty.getTerrain(currentType) != currentType) {
            showUpgrade(building);
            return;
        }
        List<Building.BuildingTypes> avaliableBuild = BuildProperty.getAvaliableBuildings(currentType);
        List<Building.BuildingTypes> currentStageBuilding = StageProperty.getStageBuildings(sim.stage);
        // A candidate is kept only if the current stage lists it and its condition check passes; a
        // type with a null condition needs only the stage check.
        canBuild = new List<Building.BuildingTypes>();
        for (int i = 0; i < avaliableBuild.Count; i++) {
            List<Building.BuildingTypes> condition = BuildProperty.getBuildingCondition(avaliableBuild[i]);
            MonoBehaviour.print(hasPrefix(condition) + "  " + currentStageBuilding.Contains(avaliableBuild[i]));
            if (currentStageBuilding.Contains(avaliableBuild[i]) && hasPrefix(condition)) {
                canBuild.Add(avaliableBuild[i]);
            }
        }
        sentToMenu(canBuild);
    }

    private void showUpgrade(Building b) {
        menu.SetActive(false);
        upgradeMenu.SetActive(true);
        upgradeMenu.GetComponent<UpgradeMenu>()
            .setBuilding(b, sim.resources,
            upgrade, destory);
        // This listener stays until updateUpgradeMenu finds the menu hidden.
        sim.ed.addEventListener("Resource", "updateUpgradeMenu", this);
    }

    private void sentToMenu(List<Building.BuildingTypes> canBuild) {
        string[] txt = new string[canBuild.Count + 1];
        for (int i = 0; i < canBuild.Count; i++) {
            MonoBehaviour.print(canBuild[i]);
            txt[i] = BuildProperty.BuildingDetail[canBuild[i]].name;
        }
        if (BuildProperty.getTerrain(choosedBuilding.type) != choosedBuilding.type) {
            txt[txt.Length - 1] = "Destroy";
        }

        Building.BuildingTypes type = BuildProperty.getTerrain(choosedBuilding.type);
        upgradeMenu.SetActive(false);
        menu.SetActive(true);
        menu.GetComponent<BuildingMenu>().setMenu(canBuild, type, sim.resources)
            .addEventListener("Click", "chooseBuild", this);
        sim.ed.addEventListener("Resource", "updateMenu", this);
    }

    public void updateUpgradeMenu() {
        // Unsubscribes lazily: once the menu is hidden, the next Resource event removes this
        // object's Resource listener instead of refreshing.
        if (!upgradeMenu.activeInHierarchy) {
            sim.ed.removeEventListener("Resource", this);
            return;
        }
        upgradeMenu.GetComponent<UpgradeMenu>()
            .updateResource(sim.resources);
    }

    public void updateMenu() {
        if (!menu.activeInHierarchy) {
            sim.ed.removeEventListener("Resource", this);
            return;
        }
        menu.GetComponent<BuildingMenu>().updateResource(sim.resources);
    }

    public void destory() {
        choosedBuilding.changeTo(BuildProperty.getTerrain(choosedBuilding.type));
    }

    public void upgrade(Building.BuildingTypes type) {
        // costResource gates the change: if the price can't be paid, the building and the menu
        // stay as they are.
        if (sim.costResource(BuildProperty.getPrice(type))) {
            choosedBuilding.changeTo(type);
            upgradeMenu.SetActive(false);
        }
    }

    public void chooseBuild(int i) {
        // The price depends on how many buildings of the same class already exist, so each further
        // building of that class can cost differently.
        int sameNumber = sameBuildingNumber(canBuild[i]);
        if (sim.costResource(BuildProperty.getPrice(canBuild[i], sameNumber))) {
            choosedBuilding.changeTo(canBuild[i]);
        }
    }

    public static int getSameBuildingNumber(Building.BuildingTypes type) {
        return instance.sameBuildingNumber(type);
    }

    /// <summary>
    /// Counts by building class, not exact type, so different types sharing a class all add to the
    /// count.
    /// </summary>
    private int sameBuildingNumber(Building.BuildingTypes type) {
        int count = 0;
        string buildClass = BuildProperty.BuildingDetail[type].buildingClass;
        for (int j = 0; j < allBuildings.Count; j++) {
            if (allBuildings[j].getClass() == buildClass) {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// True when there is no condition, or when any existing building's type is in the list; e.g. a
    /// list of two types needs only one of them on the map.
    /// </summary>
    private bool hasPrefix(List<Building.BuildingTypes> prefixBuilding) {
        if (prefixBuilding == null) {
            return true;
        }
        for (int i = 0; i < allBuildings.Count; i++) {
            if (prefixBuilding.Contains(allBuildings[i].type)) {
                return true;
            }
        }
        return false;
    }
}
