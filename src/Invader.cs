/*
 * An invader crosses the tile grid one tile per move call, with tiles found by the name di plus a
 * 1-based index. While delay is above zero it only counts down; when delay reaches zero it spawns
 * the bug animation, blocks input and shows the Invade label, and delayMove, called 2 later,
 * places it on its own tile. move returns true once location equals target.
 */
using UnityEngine;

public class Invader 
{
	public int target;
	public int location;
	public int id;
	public int delay;

	UILabel name;
	
	
	public Invader(int id, int location, int target){
		this.id = id;
		this.location = location;
		this.target = target;
	}
	public Invader(int id, int location, int target,int delay){
		this.id = id;
		this.location = location;
		this.delay = delay;
		this.target = target;
	}

	void moveTo(int pos, float degree){
		MonoBehaviour.print(pos);
		GameObject go = GameObject.Find("di"+pos);
		Building b = go.GetComponent<Building>();
		// A tile that already has a battle ID blocks the step; location stays the same, so the
		// next move retries.
		if(b.battleID!=0){
			return;
		}
		b.changeTo(BuildProperty.getTerrain(b.type));
		b.setBattleID(id, degree);
		if(location!=pos)
		{
			go = GameObject.Find("di"+location);
			b = go.GetComponent<Building>();
			b.setBattleID(0, 0);
			MonoBehaviour.print(go.name);
		}
		location= pos;
	}

	public void delayMove(){
		moveTo(location, 90);
		name.GetComponent<TweenAlpha>().PlayReverse();
		TouchCamera.enabel();
	}



	internal bool move()
	{
		if(location  == target){
			return true;
		}
		if(delay>0){
			delay--;
			if(delay == 0){

				Vector3 pos = GameObject.Find("di"+location).transform.position;
				GameObject bug = PrebabeLoader.Instantiate("BugAni");
				bug.transform.position = pos;
				TouchCamera.disabel();
				Sim.stopAllClick(2);
				Sim.CameraRecover();
				SharpTimer.delay(this,"delayMove", 2);
				name = GameObject.Find("AnimationName").GetComponent<UILabel>();
				name.text = "Invade";
				name.GetComponent<TweenAlpha>().PlayForward();
			}
		}
		else{
			int targetY;
			int locationY;
			
			// Example: with length 5, target 13 is row 2, column 2 and location 3 is row 0, column
			// 2, so two steps of +5 with facing 180 reach 13.
			targetY = (target - 1)/ Sim.getLength();
			locationY = (location - 1)/ Sim.getLength();
			int targetX =  (target -1)- targetY* Sim.getLength();
			int locationX =  (location -1)- locationY* Sim.getLength();
			// The invader moves by whole rows until it is on the target's row, then along that row.
			if(targetY == locationY){
				if(targetX > locationX){
					MonoBehaviour.print("+1");
					moveTo(location + 1,90);
				}
				else{
					MonoBehaviour.print("-1");
					moveTo(location - 1,270);
				}
			}
			else if(targetY > locationY){
				MonoBehaviour.print("+getLength");
				moveTo(location + Sim.getLength(), 180);
			}
			else{
				MonoBehaviour.print("-getLength");
				moveTo(location - Sim.getLength(), 0);
			}
		}
		return false;
	}
}
