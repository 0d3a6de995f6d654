/*
 * Loads the stage's invaders and moves each of them every movingTime through EventTimeHandle; an
 * invader already at its target returns true on every tick, so InvaderArrive is dispatched for it
 * each time. A BattleWin event with an id plays the Exp effect on that invader's tile and removes
 * the first invader with that id.
 */
using UnityEngine;
using System.Collections.Generic;

public class InvaderManager  {
	
	const int movingTime  =30;
	Sim sim;
	List<Invader> invaders = new List<Invader>();
	public InvaderManager(Sim sim){
		this.sim =sim;
		this.sim.ed.addEventListener("BattleWin","win",this);
		invaders.AddRange(BattleProperty.getInvaders(sim.stage));
		EventTimeHandle.newHandleRepeat(movingTime, move);
	}
	public void win(int id){
		for(int i = 0;i<invaders.Count;i++){
			if(invaders[i].id ==id)
			{
				Transform t = GameObject.Find("di"+invaders[i].location).transform;
				PrebabeLoader.Instantiate("Exp", t);
				invaders.RemoveAt(i);
				return ;
			}
		}
	}
	void move(){
		MonoBehaviour.print("move" + Time.realtimeSinceStartup);
		for(int i = 0;i<invaders.Count;i++){
			if(invaders[i].move()){
				sim.ed.dispatchEvent(new Occurrence("InvaderArrive", invaders[i]));
			}
		}
	}


	
}
