/*
 * Routes scene changes through the "GateWay" scene: ChangeScene stores the target statically, and
 * this component there unloads unused assets, then loads the stored name, or the number when the
 * name is empty.
 */
using UnityEngine;

public class Gateway : MonoBehaviour {
	private static int sceneNum = 0;
	private static string scene;
	void Awake () {
		Resources.UnloadUnusedAssets ();
	}
	
	void Start () {
		loadScence ();
	}
	
	private void loadScence(){
		if (!string.IsNullOrEmpty (scene)) {
			Application.LoadLevel (scene);
		} else {
			Application.LoadLevel (sceneNum);
		}
	}
	
	public static void ChangeScene(string scene){
		Gateway.scene = scene;
		Application.LoadLevel ("GateWay");
	}
	
		
	public GUISkin skin;	
	
	internal static void ChangeScene(int sceneNum)
	{
		scene = string.Empty;
		Gateway.sceneNum = sceneNum;
		Application.LoadLevel ("GateWay");
		
	}
}
