/*
 * Fills the panel with a unit's hp, name, attack and speed, passing each to mapping under the keys
 * hp, name, atk and speed.
 */
using UnityEngine;

public class BattleDataView : GUIPanel {
    private void Start()
    {
    }
    public void init(IUnit unit,int hp)
    {
        mapping(hp, "hp");
        if (unit is Monster)
        {
            mapping(((Monster)unit).name, "name");
        }
        else
        {
            // Any unit that is not a Monster is read as a Hero.
            mapping(((Hero)unit).name, "name");
        }
       
        mapping(unit.getUnit().attack,"atk");
        mapping(unit.getUnit().speed, "speed");
    }
}
