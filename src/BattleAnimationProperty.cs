/*
 * Static lookup tables filled once by the static constructor, mapping a string key to effect
 * resource names: flyingObject holds a projectile effect and bodyObject an effect on the unit
 * itself. Only some keys have a bodyObject entry, so indexing it with "1401", "401", "101", "301"
 * or "302" throws KeyNotFoundException.
 */
using UnityEngine;
using System.Collections.Generic;

public class BattleAnimationProperty  {
	public static Dictionary<string, string> flyingObject = new Dictionary<string, string>();
	public static Dictionary<string, string> bodyObject = new Dictionary<string, string>();

	static BattleAnimationProperty(){
		flyingObject ["1401"] = "hqq";

		bodyObject ["1301"] = "yaodongzuo";
		flyingObject ["1301"] = "yaohen";

		flyingObject ["1201"] = "Arrow3";
		bodyObject ["1201"] = "kaiqiang";

		flyingObject ["401"] = "MagicAttack";

		bodyObject ["yezhuboss"] = "Cut2";
		flyingObject ["yezhuboss"] = "chongzhuang";

		bodyObject ["201"] = "tanketexiao";
		flyingObject ["201"] = "baozha";

		bodyObject ["102"] = "paobingtexiao";
		flyingObject ["102"] = "baozha";
		flyingObject ["101"] = "Arrow";

		flyingObject ["301"] = "yaohen";
		flyingObject ["302"] = "hqq";

		bodyObject ["303"] = "cut2";
		flyingObject ["303"] = "chongzhuang";
	}
}
