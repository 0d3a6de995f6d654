/// <summary>
/// Energy cost of a battle by level, read as CostEnList[lv] by BattleLevel.setCost. No cost data came
/// with the game, so level n costs n, for levels 0 to 10.
/// </summary>
public class WeaponProperty
{
    public static int[] CostEnList = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 };
}
