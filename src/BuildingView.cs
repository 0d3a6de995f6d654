/// <summary>
/// Pairs a terrain string with a building string; the building type field is not set by the
/// constructor.
/// </summary>
public class BuildingView
{
    // 在目标地点该建什么建筑
    public Building.BuildingTypes type;
    public string terrain;
    public string building;

    public BuildingView(string terrain, string building)
    {
        this.terrain = terrain;
        this.building = building;
    }
}
