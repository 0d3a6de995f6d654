/*
 * Runs the title screen. Awake loads the saved settings and sets the sound icon. Start wires the
 * start button to the select scene and the sound button to a sound on/off toggle.
 */
using UnityEngine;

public class Title : MonoBehaviour {

	void Awake () {
		GameSetting.load();
		// The title starts on the on icon, so only the off state needs setting.
		if(GameSetting.instance.soundOn){
		}else{
			GameObject.Find("sound").GetComponent<UIButton>().normalSprite = "laba_guan";
		}
	}
	
	void sound(){
		GameSetting.instance.soundOn = !GameSetting.instance.soundOn;
		// Saved on each toggle, so the next Awake shows the matching icon.
		GameSetting.save();
		if(GameSetting.instance.soundOn){
			ClickSound.soundOn();
			transform.Find("sound").GetComponent<UIButton>().normalSprite = "laba_kai";
		}else{
			ClickSound.soundOff();
			transform.Find("sound").GetComponent<UIButton>().normalSprite = "laba_guan";
		}
	}
	void Start () {
		GameObject.Find("start").GetComponent<UIButton>().clickHandle = startGame;
		GameObject.Find("sound").GetComponent<UIButton>().clickHandle = sound;
	}
	void startGame(){
		Gateway.ChangeScene("select");
	}
	
	void Update () {
	
	}
}
