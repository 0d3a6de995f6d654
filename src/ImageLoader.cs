/*
 * Turns texture keys into Unity Resources paths and loads the textures as Texture2D. The public
 * string constants are the keys callers pass to load. The static constructor fills a private table
 * from each key to its path, once, on the first call into the class; reading a constant alone does
 * not trigger it, because C# inlines const values. load reads that table, and when a key has no
 * entry it hands the key itself to loadByString as a raw Resources path. This lets one call take
 * either a constant or a literal path.
 */
using UnityEngine;
using System.Collections.Generic;

public class ImageLoader {
	public const string bg1 = "bg1";

#region Map punishment
	/// <summary>
	/// Lookups compare the constant's string value, not its member name, so a key passed as a
	/// literal must match the value on the right. Most values here equal their names; the Area
	/// constants below do not.
	/// </summary>
	public const string Witness = "Witness";
	public const string Victim = "Victim";
	public const string People = "People";
	public const string CrimeScene = "CrimeScene";
	public const string Fingerprint = "Fingerprint";
	public const string Knife = "Knife";
	public const string Stone = "Stone";
	public const string Unlock = "Unlock";
	public const string Cross = "Cross";
	/// <summary>
	/// Area1 to Area8 hold the values "Area0" to "Area7", one less than the number in each name. So
	/// load(Area1) looks up "Area0", which maps to Pics/Area/1, while a literal load("Area1") finds
	/// the entry made for Area2, which is Pics/Area/2.
	/// </summary>
	public const string Area1 = "Area0";
	public const string Area2 = "Area1";
	public const string Area3 = "Area2";
	public const string Area4 = "Area3";
	public const string Area5 = "Area4";
	public const string Area6 = "Area5";
	public const string Area7 = "Area6";
	public const string Area8 = "Area7";
	public const string MissionString = "MissionString";
	public const string OrderString = "OrderString";
	public const string SellString = "SellString";

	public const string Blade = "Blade";
	
	public const string AntidoteGrass = "AntidoteGrass";
	public const string Antidote = "Antidote";
	public const string Scrap = "Scrap";
	public const string ShotgunShell = "ShotgunShell";
	public const string FullBottle = "FullBottle";
	public const string EmptyBottle = "EmptyBottle";
#endregion

	public const string PackageBackground = "PackageBackground";
	public const string MainInterface = "MainInterface";
	public const string Money = "Money";
	public const string LeftArrow = "LeftArrow";
	public const string RightArrow = "RightArrow";
	public const string GetItem = "GetItem";

#region
	/// <summary>
	/// Each weapon part has a plain key and _G, _P and _W variants. The static constructor maps
	/// each one to the same file name with a lowercase suffix, e.g. stock_G to Weapon/stock_g.
	/// </summary>
	public const string stock = "stock";
	public const string stock_G = "stock_G";
	public const string stock_P = "stock_P";
	public const string stock_W = "stock_W";

	public const string magazine = "magazine";
	public const string magazine_G = "magazine_G";
	public const string magazine_P = "magazine_P";
	public const string magazine_W = "magazine_W";

	public const string grip = "grip";
	public const string grip_G = "grip_G";
	public const string grip_P = "grip_P";
	public const string grip_W = "grip_W";

	public const string barrle = "barrle";
	public const string barrle_G = "barrle_G";
	public const string barrle_P = "barrle_P";
	public const string barrle_W = "barrle_W";

	/// <summary>
	/// The MGBody keys read files named body, body_g, body_p and body_w rather than files named
	/// after the key.
	/// </summary>
	public const string MGBody = "MGBody";
	public const string MGBody_G = "MGBody_G";
	public const string MGBody_P = "MGBody_P";
	public const string MGBody_W = "MGBody_W";

	public const string chooseGunBoard = "chooseGunBoard";
	public const string DataBoard = "DataBoard";

	/// <summary>
	/// MG and MGClip have _G and _P variants but no _W variant, unlike the part keys above.
	/// </summary>
	public const string MGClip_G = "MGClip_G"; 
	public const string MG_G = "MG_G";
	public const string MGClip_P = "MGClip_P";
	public const string MG_P = "MG_P";
	
	
	public const string MGClip = "MGClip";
	public const string MG = "MG";
#endregion
	public const string Stage = "Stage";
	public const string Waring = "Waring";
	public const string CoinsCounterBoard = "CoinsCounterBoard";
	public const string ShopBarBoard = "ShopBarBoard";
	public const string ShopBar = "ShopBar";

	public const string ShopInteface = "ShopInteface";
	public const string ScoreInteface = "ScoreInteface";
	public const string GasStation = "GasStation";
	public const string DistanceBottom = "DistanceBottom";
	public const string Chat = "Chat";
	public const string BulletBlot = "BulletBlot";
	public const string BulletBoardUp = "BulletBoardUp";
	public const string BulletBoardDown = "BulletBoardDown";

#region GameGUI
	public const string itemBoard = "itemBoard";
	public const string barBoard = "barBoard";
	public const string fuelBoard = "fuelBoard";
	public const string yellowBar = "yellowBar";
	public const string redBar = "redBar";
	public const string bar = "bar";
#endregion

#region Item
	public const string Herb = "Herb";
	public const string Coin = "Coin";
	public const string UFOItem = "UFOItem";
	public const string Wood = "Wood";
	public const string Nail = "Nail";
	public const string GlassBottle = "GlassBottle";
	public const string LifePotion = "LifePotion";
#endregion

#region
	public const string Shotgun = "Shotgun";
	public const string Axe = "Axe";
	public const string Fence = "Fence";
	public const string Spike = "Spike";
	public const string Information = "Information";
#endregion

#region

	#region GUI
	/// <summary>
	/// Key-to-path table. Only the static constructor writes it and load only reads it. If a key is
	/// assigned twice, the last path wins, because the indexer overwrites instead of throwing.
	/// </summary>
	static Dictionary<string, string> addresses;
	/// <summary>
	/// If a constant is added without an entry here, load does not fail on it: the key falls
	/// through to loadByString and is used as the path itself.
	/// </summary>
	static ImageLoader () {
		addresses = new Dictionary<string, string> ();
		addresses [bg1] = "ArtAssets/Pics/zhandoubeijing";

#region
		addresses[Information] = "ArtAssets/Pics/Information";
		addresses[Witness]="ArtAssets/Pics/Witness";
		addresses[Victim]="ArtAssets/Pics/Victim";
		addresses[People] = "ArtAssets/Pics/People";
		addresses[CrimeScene] = "ArtAssets/Pics/fanzhuixianchang";
		addresses[Fingerprint] = "ArtAssets/Pics/zhiwen";
		addresses[Knife] = "ArtAssets/Pics/dao";
		addresses[Stone] = "ArtAssets/Pics/shitou";
		addresses[Unlock] = "ArtAssets/Pics/GUI/jia";
		addresses[Cross] = "ArtAssets/Pics/GUI/shuo";
		addresses[Area1] = "ArtAssets/Pics/Area/1";
		addresses[Area2] = "ArtAssets/Pics/Area/2";
		addresses[Area3] = "ArtAssets/Pics/Area/3";
		addresses[Area4] = "ArtAssets/Pics/Area/4";
		// Area5 to Area8 reuse the four images of Area1 to Area4, so the keys "Area4" to "Area7"
		// load the same textures as "Area0" to "Area3".
		addresses[Area5] = "ArtAssets/Pics/Area/1";
		addresses[Area6] = "ArtAssets/Pics/Area/2";
		addresses[Area7] = "ArtAssets/Pics/Area/3";
		addresses[Area8] = "ArtAssets/Pics/Area/4";
		addresses[SellString] = "ArtAssets/Pics/GUI/sell";
		addresses[OrderString] = "ArtAssets/Pics/GUI/order";
		addresses[MissionString] = "ArtAssets/Pics/GUI/mission"; 

		addresses[Blade] = "ArtAssets/Pics/Item/kandao";
		addresses[AntidoteGrass] = "ArtAssets/Pics/Item/c";
		addresses[Antidote] = "ArtAssets/Pics/Item/huangyaoshui";
		addresses[Scrap] = "ArtAssets/Pics/Item/tie";
		addresses[ShotgunShell] = "ArtAssets/Pics/Item/sandan";
		addresses[FullBottle] = "ArtAssets/Pics/Item/shuiman";
		addresses[EmptyBottle] = "ArtAssets/Pics/Item/shuikong";
		addresses[Fence]="ArtAssets/Pics/Item/mulan";
		addresses[Spike]="ArtAssets/Pics/Item/dichi";
		addresses[Axe]="ArtAssets/Pics/Item/futou";
		addresses[Shotgun]="ArtAssets/Pics/Item/sandanqiang";
		addresses[LifePotion]="ArtAssets/Pics/Item/yaoshui";
		addresses[GlassBottle]="ArtAssets/Pics/Item/boliping";
		addresses[Nail]="ArtAssets/Pics/Item/tieding";
		addresses[Herb]="ArtAssets/Pics/Item/caoyao";
		addresses[Wood]="ArtAssets/Pics/Item/mucai";
#endregion

		addresses[MainInterface] = "ArtAssets/Pics/MainMenu/zhujiemian";
		addresses[PackageBackground] = "ArtAssets/Pics/GameMenu/wuping";
		addresses[Money] = "ArtAssets/Pics/dollor";
		addresses[RightArrow] = "ArtAssets/Pics/you";
		addresses[LeftArrow] = "ArtAssets/Pics/zuo";
		addresses[GetItem] = "ArtAssets/Pics/ScoreInterface/getitems";
		addresses[stock_P] = "ArtAssets/Pics/Weapon/stock_p";
		addresses[stock_W] = "ArtAssets/Pics/Weapon/stock_w";
		addresses[stock_G] = "ArtAssets/Pics/Weapon/stock_g";
		addresses[stock] = "ArtAssets/Pics/Weapon/stock";

		addresses[magazine_P] = "ArtAssets/Pics/Weapon/magazine_p";
		addresses[magazine_W] = "ArtAssets/Pics/Weapon/magazine_w";
		addresses[magazine_G] = "ArtAssets/Pics/Weapon/magazine_g";
		addresses[magazine] = "ArtAssets/Pics/Weapon/magazine";

		addresses[grip_P] = "ArtAssets/Pics/Weapon/grip_p";
		addresses[grip_W] = "ArtAssets/Pics/Weapon/grip_w";
		addresses[grip_G] = "ArtAssets/Pics/Weapon/grip_g";
		addresses[grip] = "ArtAssets/Pics/Weapon/grip";

		addresses[barrle_P] = "ArtAssets/Pics/Weapon/barrle_p";
		addresses[barrle_W] = "ArtAssets/Pics/Weapon/barrle_w";
		addresses[barrle_G] = "ArtAssets/Pics/Weapon/barrle_g";
		addresses[barrle] = "ArtAssets/Pics/Weapon/barrle";

		addresses[MGBody_P] = "ArtAssets/Pics/Weapon/body_p";
		addresses[MGBody_W] = "ArtAssets/Pics/Weapon/body_w";
		addresses[MGBody_G] = "ArtAssets/Pics/Weapon/body_g";
		addresses[MGBody] = "ArtAssets/Pics/Weapon/body";

		addresses[chooseGunBoard] = "ArtAssets/Pics/xuanzhong";
		addresses[DataBoard] = "ArtAssets/Pics/GameGUI/zhandoukuang";

		addresses[MG] = "ArtAssets/Pics/Weapon/2qiang_wudanjia";
		addresses[MGClip] = "ArtAssets/Pics/Weapon/2qiang_youdanjia";
		addresses[MG_G] = "ArtAssets/Pics/Weapon/2qiang_wudanjia_g";
		addresses[MGClip_G] = "ArtAssets/Pics/Weapon/2qiang_youdanjia_g";
		addresses[MG_P] = "ArtAssets/Pics/Weapon/2qiang_wudanjia_p";
		addresses[MGClip_P] = "ArtAssets/Pics/Weapon/2qiang_youdanjia_p";
		addresses[Stage] = "ArtAssets/Pics/stage";
		addresses[Waring] = "ArtAssets/Pics/Waring"; 
		addresses[CoinsCounterBoard] = "ArtAssets/Pics/ScoreInterface/fen";
		addresses[ShopBarBoard] = "ArtAssets/Pics/Shop/kuang";
		addresses[ShopBar] = "ArtAssets/Pics/Shop/lvtiao";
		addresses[ShopInteface] = "ArtAssets/Pics/Shop/shop";
		addresses[ScoreInteface] = "ArtAssets/Pics/ScoreInterface/score";
		addresses[GasStation] = "ArtAssets/Pics/GameGUI/zhan";
		addresses[DistanceBottom] = "ArtAssets/Pics/GameGUI/kedu";
		addresses[UFOItem]="ArtAssets/Pics/item/ufo_daoju2";
		addresses[itemBoard]="ArtAssets/Pics/GameMenu/wpk";
		addresses[barBoard]="ArtAssets/Pics/GameMenu/tilicao";
		addresses[bar]="ArtAssets/Pics/GameMenu/lvtiao";
		addresses[Chat]="ArtAssets/Pics/duihuakuang";
		addresses[redBar] = "ArtAssets/Pics/GameGUI/redBar";
		addresses[yellowBar] = "ArtAssets/Pics/GameGUI/yellowBar";
		addresses[fuelBoard] = "ArtAssets/Pics/GameGUI/youtiao";
		addresses[BulletBlot] = "ArtAssets/Pics/zidantiao";
		addresses[BulletBoardUp] = "ArtAssets/Pics/qiangshen2";
		addresses[BulletBoardDown] = "ArtAssets/Pics/qiangshen";
		addresses[Coin] = "ArtAssets/Pics/coin";

		


	}
	#endregion
	/// <summary>
	/// Returns the texture for a name. A name in the table is loaded from its mapped path, and any
	/// other string is passed on unchanged as a Resources path. A null name throws
	/// ArgumentNullException from ContainsKey.
	/// </summary>
	public static Texture2D load(string name) {
		// Prints the name to the Unity console on every call, and the resolved path as well when
		// the name is in the table.
		MonoBehaviour.print(name);
		if(addresses.ContainsKey(name)){
			MonoBehaviour.print(addresses[name]);
			// The explicit cast passes through the null that Resources.Load returns when nothing
			// is at the path. It throws InvalidCastException if the asset found there is not a
			// Texture2D.
			return  (Texture2D)Resources.Load (addresses [name]);
		}else{
			// Unmapped names go straight to Resources.Load, so load("ArtAssets/Pics/coin") and
			// load(ImageLoader.Coin) return the same texture.
			return loadByString(name);
		}
	}
	/// <summary>
	/// Loads from a raw Resources path without consulting the table. Because it is internal, other
	/// code in the same assembly can skip the key lookup and its logging.
	/// </summary>
	internal static Texture2D loadByString (string pic)
	{
		return (Texture2D)Resources.Load (pic);
	}
#endregion
}
