// Stand-in for NGUI's UIButton (with the game's own clickHandle): a sprite per state and the action run when clicked.
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public string hoverSprite;
	public string pressedSprite;
	public System.Action clickHandle;
	[SerializeField] string mNormalSprite;

	// Like NGUI's button, setting the normal sprite shows it on the UISprite of the same object.
	public string normalSprite
	{
		get
		{
			UISprite sprite = GetComponent<UISprite>();
			return mNormalSprite == null && sprite != null ? sprite.spriteName : mNormalSprite;
		}
		set
		{
			mNormalSprite = value;
			UISprite sprite = GetComponent<UISprite>();
			if (sprite != null) sprite.spriteName = value;
		}
	}

	// The message NGUI's camera sends to the object clicked.
	void OnClick()
	{
		if (enabled && clickHandle != null) clickHandle();
	}
}
