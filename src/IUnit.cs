using UnityEngine;

/// <summary>
/// A battle unit's data-layer state: position, HP and damage.
/// </summary>
public interface IUnit
{
		BattleUnit getUnit ();//得到配置对象
		void init ();//初始化

		int hurt (int damage);//被攻击 HP 掉
		int getPos ();//得到数据层位置
		int getHp ();//获取HP
		void setPos (int index);//设置数据层位置
}
