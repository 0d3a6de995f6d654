// Stand-in for NGUI's TweenAlpha: fades the alpha of the UIWidget on its object between from and to.
using UnityEngine;

public class TweenAlpha : MonoBehaviour
{
	public float from = 0f;
	public float to = 1f;
	public float duration = 1f;
	float factor;
	int direction;

	public float value
	{
		get { return GetComponent<UIWidget>().alpha; }
		set { GetComponent<UIWidget>().alpha = value; }
	}

	// Goes on from where the tween stands towards to.
	public void PlayForward()
	{
		direction = 1;
	}

	// Goes on from where the tween stands back towards from.
	public void PlayReverse()
	{
		direction = -1;
	}

	void Update()
	{
		if (direction == 0) return;
		factor = duration > 0f ? Mathf.Clamp01(factor + direction * Time.deltaTime / duration) : (direction > 0 ? 1f : 0f);
		value = Mathf.Lerp(from, to, factor);
		if (factor == (direction > 0 ? 1f : 0f)) direction = 0;
	}
}
