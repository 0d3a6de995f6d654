/*
 * Shows one of two child pictures for a facing angle: 180 and 90 use pic1, 0 and 270 use pic2, and
 * 90 and 270 turn that picture 180 degrees about the up axis to mirror it. Both start hidden, and
 * any other angle changes nothing.
 */
using UnityEngine;

public class BugView : MonoBehaviour {

	GameObject pic1;
	GameObject pic2;
	
	void Awake () {
		pic1 = transform.Find ("pic1").gameObject;
		pic2 = transform.Find ("pic2").gameObject;
		pic1.SetActive(false);
		pic2.SetActive (false);
		
	}
	float degree;
	public void turn(float degree){
		this.degree = degree;
		turnAction ();
	}
	void turnAction(){
		print (degree);
		if(degree == 180){
			pic1.SetActive(true);
			pic1.transform.localRotation = Quaternion.identity;
			pic2.SetActive(false);
		}else if(degree == 90){
			pic1.SetActive(true);
			pic1.transform.localRotation = Quaternion.Euler(Vector3.up * 180);
			pic2.SetActive(false);
			print(pic1.transform.localRotation);
		}else if(degree == 0){
			pic2.SetActive(true);
			pic2.transform.localRotation = Quaternion.identity;
			pic1.SetActive(false);
		}else if(degree == 270){

			pic2.SetActive(true);
			pic2.transform.localRotation = Quaternion.Euler(Vector3.up * 180);
			pic1.SetActive(false);
		}
	}

}
