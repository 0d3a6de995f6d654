/*
 * Maps sound keys to AudioClip paths under Resources and plays a clip through the main camera. The
 * static constructor fills the private table once. load, loadByName and loadByString are three
 * different ways of turning a name into a Resources path.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundLoader {
	public const string pu4 = "pu4";
	public const string pu7 = "pu7";
	public const string open1 = "open1";
	public const string open2 = "open2";
	public const string Arrow = "Arrow";
	public const string ArrowHit = "ArrowHit";
	public const string GetItem = "GetItem";
	public const string Unlock = "Unlock";
	public const string Combo = "Combo";
	public const string Running = "Running";
	public const string Crash = "Crash";
	public const string ToGround = "ToGround";
	public const string Electric = "Electric";
	public const string Wind = "Wind";
	public const string Cut = "Cut";
	public const string Stone = "Stone";
	public const string StoneHit = "StoneHit";
	public const string Exp = "Exp";
	public const string Leaser = "Leaser";
	public const string ClickStage = "ClickStage";
	public const string Shoot = "Shoot";
	public const string Click = "Click";
	public const string Hurt = "Hurt";
	public const string cutTree = "cutTree";
	static Dictionary<object, string> addresses;
	static SoundLoader (){
		addresses = new Dictionary<object, string> ();
		addresses[open2] = "Sounds/kaimen2";
		addresses[open1] = "Sounds/kaimen1";
		addresses[GetItem] = "Sounds/getItem";
		addresses[cutTree] = "Sounds/cutTree";
		addresses[Hurt] = "Sounds/cut1";
		addresses[Shoot] = "Sounds/Shoot";
		addresses[ClickStage] = "Sounds/stagePoint";
		addresses[Click] = "Sounds/qita4";
		addresses[Exp] = "Sounds/Exp";
		addresses[Leaser] = "Sounds/leaser1";
		addresses[Stone]="Sounds/stone";
		addresses[StoneHit]="Sounds/stoneHit";
		addresses[Cut] = "Sounds/cut2";
		addresses[Arrow] = "Sounds/arrow";
		addresses[ArrowHit] = "Sounds/arrowhit";
		addresses[Crash] = "Sounds/hit";
		addresses[Running] = "Sounds/walk1";
		addresses[ToGround] = "Sounds/toGround";
		addresses[Combo] = "Sounds/combo";
		addresses[Unlock] = "Sounds/unlock";
		addresses[Electric] = "Sounds/dian";
		addresses[Wind] = "Sounds/feng";
	}

	/// <summary>
	/// Builds the path from the name alone and skips the table. loadByName("cutTree") matches
	/// load(cutTree), but loadByName("Hurt") reads Sounds/Hurt, not the Sounds/cut1 that load(Hurt)
	/// uses.
	/// </summary>
	public static AudioClip loadByName(string str){
		return (AudioClip)Resources.Load ("Sounds/"+str);
	}

	/// <summary>
	/// A key with no entry in the table throws KeyNotFoundException.
	/// </summary>
	public static AudioClip load(object str){
		return (AudioClip)Resources.Load (addresses [str]);
	}

	public static AudioClip loadByString(string str){
		return (AudioClip)Resources.Load (str);
	}

	/// <summary>
	/// Swaps the main camera's AudioSource clip and restarts playback, so each call cuts off the
	/// sound before it. It needs a camera tagged MainCamera that has an AudioSource.
	/// </summary>
	internal static void play (string key)
	{

		Camera.main.audio.clip = load(key);
		Camera.main.audio.Play();
	}
}
