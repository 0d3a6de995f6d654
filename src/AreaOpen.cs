/*
 * Pairs a BattleProperty.Area with the level at which it opens.
 */
using UnityEngine;

public class AreaOpen
{
    public BattleProperty.Area area;
    public int levelOpen;

    public AreaOpen(BattleProperty.Area area, int levelOpen)
    {
        this.area = area;
        this.levelOpen = levelOpen;
    }
}
