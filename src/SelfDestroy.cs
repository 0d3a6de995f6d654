/*
 * After time seconds, destroys its object, or if isMove is set, moves it 1000 units down instead.
 */
using UnityEngine;

public class SelfDestroy : MonoBehaviour {

	public float time;
	public bool isMove=false;

	void Start () {
		CancelInvoke();
		if(isMove){
			Invoke("move",time);
		}
		else{
			Invoke("end",time);
		}
		
	}
	
	void end(){
		Destroy(gameObject);
	}
	
	void move(){
		transform.position-=Vector3.up*1000;
	}
	
}
