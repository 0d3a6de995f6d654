/*
 * A click stores the number after the first five characters of the object's name as Sim.StageIndex
 * and loads the game scene.
 */
using UnityEngine;

public class StageButton : NGUIpanel {
	void Awake(){
		GetComponent<UIButton>().clickHandle = enter;
	}
	void enter(){
		Sim.StageIndex = int.Parse(name.Substring(5, name.Length - 5));
		Gateway.ChangeScene("game");
	}
	internal string getStageName()
	{
		return name;
	}
}
