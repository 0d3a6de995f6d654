/*
 * Shows a number as digit textures on child objects named num1, num2 and so on. Awake collects
 * these children until the first missing name. setLabel sends each child setTexture with the
 * texture for its digit, or clear for positions past the end of the string. Digits beyond the
 * number of children are dropped.
 */
using UnityEngine;
using System.Collections.Generic;

public class PicNum : MonoBehaviour
{
    public List<Texture2D> nums;
    static Dictionary<string, int> index;
    List<Transform> numTransforms = new List<Transform>();
    static PicNum()
    {
        index = new Dictionary<string, int>();
        for (int i = 0; i < 10; i++)
		{
            index[i.ToString()] = i;
		}
    }
    void Awake()
    {
        for (int i = 0; transform.Find("num"+(i+1)) != null; i++)
        {
            numTransforms.Add(transform.Find("num" + (i + 1)));
        }
    }

    public void setLabel(string str)
    {
        for (int i = 0; i < numTransforms.Count; i++)
        {
            if (i >= str.Length)
                numTransforms[i].SendMessage("clear");
            else
            {
                // The index maps "0" to "9" to their values. Any other character, such as the
                // minus sign of a negative number, is not a key, and the lookup throws
                // KeyNotFoundException.
                int digit = PicNum.index[str.Substring(i, 1)];
                numTransforms[i].SendMessage("setTexture", nums[digit]);
            }
        }
    }

    public void setLabel(int num)
    {
        setLabel(num.ToString());
    }

}
