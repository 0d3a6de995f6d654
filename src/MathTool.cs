/*
 * Small static helpers for grid neighbours, random ranges, GUI hit tests and clamped integer
 * arithmetic; the methods share no state.
 */
using UnityEngine;
using System.Collections.Generic;
public class MathTool {

	/// <summary>
	/// Takes a 1-based cell in a row-major width-by-height grid and returns, 1-based, the existing
	/// neighbours above, below, left and right, then the cell itself. For example, width 3, height
	/// 3, index 5 gives 2, 8, 4, 6, 5.
	/// </summary>
	public static List<int> getGrids(int width,int height,int index){

		index--;
		List<int> indexs = new List<int>();
		int LineNum = index / width;
		int ItemNum = index - LineNum * width;
		if (LineNum != 0) {
			indexs.Add(index - width);
		}
		if (LineNum != height - 1) {
			indexs.Add(index + width);
		}
		
		if (ItemNum != 0) {
			indexs.Add(index - 1);

		}

		if (ItemNum != width - 1) {
			indexs.Add(index + 1);
		}
		indexs.Add(index);
		for (int i=0;i<indexs.Count;i++){
			indexs[i]++;
		}
		return indexs;
	}
	public static float RandomInAera(float min, float max){
		
		return min + Random.value * (max - min);
	}

	public static bool rectContains(Rect rect, Vector2 point) {
		if (point.x >= rect.x && point.x < rect.x + rect.width) {

			// Flips point.y by Screen.height to turn bottom-up screen coordinates into the
			// top-down GUI space the rect uses.
			if ((Screen.height - point.y) >=rect.y  && ((Screen.height - point.y) < rect.y + rect.height)) {
				return true;
			}
		}	
		return false;
	}

	internal static int plusWithLimt (int value, int amount, int limit)
	{
		value += amount;
		if (value > limit) {
			value = limit;
		}
		return value;
	}

	/// <summary>
	/// Clamps value into the range min to max, e.g. (0, 10, 15) gives 10 and (0, 10, -3) gives 0.
	/// </summary>
	internal static int range (int min, int max, int value)
	{
		if (value < min) {
			return min;
		} else if (value > max) {
			return max;
		} else {
			return value;
		}
	}
}
