/*
 * Record describing a building type: name, description, income type and amount, and class.
 */
using UnityEngine;

public class BuildingModel  {
	public Building.BuildingTypes type;
	public string name;
	public string des;
	public Income.Type incomeType;
	public int income;
	public string buildingClass;
}
