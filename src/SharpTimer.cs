/*
 * Wraps delayed and per-frame calls in spawned timer objects. delay runs a named method once,
 * through Invoke while time runs or through a real-time check when timeScale is 0; update and
 * OnGUI repeat the call each frame or GUI event, optionally until a duration sets isDestroy.
 * MonoBehaviour targets are reached through SendMessage or Invoke, others through StringMethod
 * reflection. A static table tracks each live timer until its object is destroyed.
 */
using System.Collections;
using UnityEngine;

public class SharpTimer:MonoBehaviour {
	object obj;
	string function;
	private float delayTime;
	private bool isUpdate=false;
	private bool isOnGUI=false;
	
	
	private void callback(){
		if(obj!=null){
			if(obj is MonoBehaviour){
				// Unity's bool conversion is false for a destroyed object, so a destroyed target
				// is skipped.
				if(obj as MonoBehaviour){
				(obj as MonoBehaviour).SendMessage(function);}
			}
			else
			StringMethod.invoke(obj,function);
		}
		// Each timer object fires once and then removes itself; the real-time check stops too.
		delayTime=0;
		Destroy (gameObject);
		
	}

	void OnDestroy(){
		buffers.Remove(this);
	}
	
	public bool isDestroy=false;

	private void OnGUI(){
		if(isOnGUI){
			if(isDestroy && gameObject!=null){
				Destroy (gameObject);
				obj=null;
				return;
			}
			if(obj!=null){
				if(obj is MonoBehaviour)
				(obj as MonoBehaviour).Invoke(function,0);
			else
				StringMethod.invoke(obj,function);
			}
		}
		// Nonzero only for delays started while timeScale was 0; the real-time clock keeps running
		// during a pause.
		if(delayTime!=0 && Time.realtimeSinceStartup>delayTime){
				callback();
		}
	}
	private void Update(){
		if(isUpdate){
			// destroy sets isDestroy when a duration ends; the timer then removes itself instead
			// of calling.
			if(isDestroy && gameObject!=null){
				Destroy (gameObject);
				obj=null;
				return;
			}
			if(obj!=null){
			if(obj is MonoBehaviour)
				(obj as MonoBehaviour).Invoke(function,0);
			else
				StringMethod.invoke(obj,function);
			}
		}
		if(delayTime!=0 && Time.realtimeSinceStartup>delayTime){
				callback();
		}
	}

	
	public static SharpTimer delay(object obj, string function, float delayTime)
    {
        SharpTimer timer = PrebabeLoader.Instantiate ("Timer").GetComponent<SharpTimer>();
		timer.gameObject.name="delay "+obj;
		timer.obj = obj;
		timer.function = function;
        if (Time.timeScale != 0){
         timer.Invoke("callback", delayTime);
		}
		else{
			timer.delayTime=Time.realtimeSinceStartup+delayTime;
		}
		// Every live timer is kept in buffers until it is destroyed.
		buffers[timer]=timer;
		return timer;
	}

    internal static void cancelDelay(SharpTimer st)
    {
        ((buffers[st]) as SharpTimer).obj = null;
        GameObject.Destroy(st.gameObject);
    }

	static Hashtable buffers=new Hashtable();
    internal static SharpTimer update(object obj, string function)
    {
        SharpTimer timer = PrebabeLoader.Instantiate("Timer").GetComponent<SharpTimer>();
		timer.gameObject.name="delay";
		timer.obj = obj;
		timer.function = function;
		timer.isUpdate=true;
		buffers[timer]=timer;
		return timer;
    }

    internal static SharpTimer update(object obj, string fun,float duration)
    {
         SharpTimer timer = PrebabeLoader.Instantiate("Timer").GetComponent<SharpTimer>();
		
		timer.obj = obj;
		timer.function = fun;
		timer.isUpdate=true;
		buffers[timer]=timer;
		// After duration seconds destroy sets isDestroy, and the next Update removes the object.
		timer.Invoke("destroy",duration);
		return timer;
    }
	private void destroy(){
		isDestroy=true;
	}

    /// <summary>
    /// Calls function on each GUI event for duration seconds.
    /// </summary>
    internal static void OnGUI(string function, object obj, int duration)
    {
        SharpTimer timer = PrebabeLoader.Instantiate("Timer").GetComponent<SharpTimer>();
		timer.obj = obj;
		timer.function = function;
		timer.isOnGUI=true;
		buffers[timer]=timer;
		// Ends the same way, but through the isDestroy check in OnGUI.
		timer.Invoke("destroy",duration);
    }
}
