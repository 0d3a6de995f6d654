// Stand-in for NGUI's UIWidget: the base of every drawn NGUI element; here it keeps the alpha that tweens set.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public float alpha = 1f;
}
