/*
 * Scatters the children of this object: Start gives each a random drift and spin, and Update
 * applies both every frame.
 */
using UnityEngine;

public class PartExplosion : MonoBehaviour {
	public float speed=0.06f;
	public float roationSpeed=0.06f;
	/// <summary>
	/// Indexed by child position and filled once in Start.
	/// </summary>
	Vector3[] allRotaionSpeeds=new Vector3[100];
	Vector3[] allSpeeds=new Vector3[100];

	// Use this for initialization
	void Start () {
		for(int a=0;a<transform.GetChildCount();a++){
		blowUp(transform.GetChild(a) ,a );
		}
	}
	
	void blowUp(Transform body,int index){
		// Even children drift toward positive axes and odd ones mostly negative; with speed 0.06
		// an even child moves 0.01 to 0.07 per axis each frame, an odd one -0.05 to 0.01.
		if(index%2==0){
			allSpeeds[index]=new Vector3(Random.value*speed+0.01f,Random.value*speed+0.01f,Random.value*speed+0.01f);
		}
		else{
			allSpeeds[index]=new Vector3(-Random.value*speed+0.01f,-Random.value*speed+0.01f,-Random.value*speed+0.01f);
			
		}allRotaionSpeeds[index]=new Vector3(Random.value*roationSpeed,Random.value*roationSpeed,Random.value*roationSpeed);

	}
		

	void Update () {
		for(int a=0;a<transform.GetChildCount();a++){
			Transform t= transform.GetChild(a);
				// Each part turns by its own random speed per frame, set in blowUp.
				t.Rotate(allRotaionSpeeds[a]);
				// The step is per frame, not scaled by frame time.
				t.position=new Vector3(t.position.x+allSpeeds[a].x,t.position.y+allSpeeds[a].y,t.position.z+allSpeeds[a].z);
		}

	}
}
