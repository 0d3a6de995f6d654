/*
 * Casts a ray from the mouse position through a camera, up to the shared distance and filtered by
 * layer mask, and returns the first collider hit or null.
 */
using UnityEngine;

public class RayClick {

	public static float distance=100;
	
	public static Collider click(int layerMask){
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		RaycastHit hit;
		if(Physics.Raycast(ray,out hit,distance,layerMask)){
			return hit.collider;
		}
		return null;
	}
	
	
	public static Collider click(int layerMask,Camera cam){
		Ray ray = cam.ScreenPointToRay (Input.mousePosition);
		RaycastHit hit;
		if(Physics.Raycast(ray,out hit,distance,layerMask)){
			return hit.collider;
		}
		return null;
	}
	

	internal static RaycastHit getHit(int layerMask)
	{
		 Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		RaycastHit hit;
		// The hit is returned whether or not the ray struck anything; on a miss its collider is
		// null.
		Physics.Raycast(ray,out hit,distance,layerMask);
		return hit;
	}
	}
