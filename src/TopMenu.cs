/*
 * The sound button flips and saves GameSetting.soundOn, then reruns Start to update the speaker
 * sprite and ClickSound; init loads the settings before Start reads them. Exit asks for
 * confirmation and loads the select scene.
 */
using UnityEngine;

public class TopMenu : NGUIpanel {
	
	
	protected override void init(){
		mappingAction(exit, "exitbtn");
		mappingAction(sound, "soundbtn");
		GameSetting.load();
	}
	void Start(){
		
		if(GameSetting.instance.soundOn){
			transform.Find("soundbtn").GetComponent<UIButton>().normalSprite = "laba_kai";
			ClickSound.soundOn();
		}else{
			transform.Find("soundbtn").GetComponent<UIButton>().normalSprite = "laba_guan";
			ClickSound.soundOff();
		}
	}
	void sound(){
		GameSetting.instance.soundOn = !GameSetting.instance.soundOn;
		GameSetting.save();
		Start();
	}
	void exit(){
		NAlert.show("Do you want to exit the game ？",confirm);
	}
	
	void confirm(){
		Gateway.ChangeScene("select");
	}
}
