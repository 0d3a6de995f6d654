using UnityEngine;
using System.Collections.Generic;

//继承此接口 实现类会变成某类灾难
//因为不同灾难的实现方式不同。
public interface IDisaster
{
    /// <summary>
    /// Returns the buildings that this disaster hits.
    /// </summary>
    List<Building> getGrids(Sim sim);//门雷 单体
    DisasterResult getResult(Sim sim,List<int> girds);
    void action(Building tile);
}
