/*
 * Draws a paged grid of PicLabel items keyed by id. Each page is rowNum cells across and colNum
 * down, and each cell is an invisible button under the item's own draw function. Clicking a cell
 * stores its rect in the static choosedRect and dispatches Click with the item id through ed.
 * Removals are queued and applied in FixedUpdate, which removeItem hands to FixedUpdateMono.act.
 * Optional arrow textures set through setArrow turn the page.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class PicGrid : IGUI
{
    int rowNum;
    Vector2 ori;
    GUIStyle style;
    int width;
    int height;
    int maxPage;
    int page = 0;
    Texture2D background;
    Texture2D left;
    Texture2D right;
    List<object> removeBuffer = new List<object>();
    GUIStyle buttonStyle;
    Dictionary<object, PicLabel> itemList = new Dictionary<object, PicLabel>();
    public static Rect choosedRect;
    public EventDispatcher ed = new EventDispatcher();
    private int bgOffset=60;
    /// <summary>
    /// A colNum of -1 means no row limit on a page. Only the six-argument constructor sets colNum.
    /// </summary>
    private int colNum=-1;
    public PicGrid(Vector2 ori, int width, int height, int rowNum, UnityEngine.GUIStyle PageChangerStyle)
    {
        this.ori = ori;
        this.style = PageChangerStyle;
        this.width = width;
        this.rowNum = rowNum;
        this.height = height;
    }

    public PicGrid(Vector2 ori, int width, int height, int rowNum, int colNum,GUIStyle style)
    {
        this.ori = ori;
        this.style = style;
        this.width = width;
        this.rowNum = rowNum;
        this.colNum = colNum;
        this.height = height;
    }
    public void addItem(object id, PicLabel picLabel)
    {
        itemList[id] = picLabel;
        // Example: 7 items in a 3 by 2 grid give Ceil(7/6), which is 2 pages.
        maxPage = (int)Mathf.Ceil((float)itemList.Count / (colNum * rowNum));
    }

    public void removeItem(object id)
    {
        // Removals wait for FixedUpdate, so none changes itemList while OnGUI walks it.
        removeBuffer.Add(id);
        maxPage = (int)Mathf.Ceil((float)itemList.Count / (colNum * rowNum));
        FixedUpdateMono.act(FixedUpdate);
    }

    public void setArrow(Texture2D l,Texture2D r,GUIStyle s)
    {
        left = l;
        right = r;
        buttonStyle = s;
    }
    public void FixedUpdate()
    {
        if (removeBuffer.Count > 0)
        {
            foreach (object id in removeBuffer)
                itemList.Remove(id);
            removeBuffer.Clear();
            MonoBehaviour.print(itemList.Count);
        }
    }

    public void OnGUI()
    {
        int row = 0, num = 0;
        if (background != null)
        {
            // The background extends 10 pixels past each side and bgOffset above the grid. It also
            // extends 120 plus bgOffset/2 below the last row, leaving room for the arrows.
            GUI.DrawTexture(new Rect(ori.x-10, ori.y-bgOffset, rowNum * width+20, colNum * height+120+bgOffset/2), background);
        }
        // iniNum is the index of the first item on this page. The loop counts past earlier items
        // in dictionary enumeration order, so page 1 of a 3 by 2 grid skips 6 items.
        int iniNum = page * colNum * rowNum;
        int index=0;
        foreach (var item in itemList)
        {
            if(index++<iniNum)
                continue;
            // num is the column and wraps at rowNum, and row counts rows until it reaches colNum.
            // With rowNum 3, the fourth item lands at column 0 of row 1. The button is drawn
            // before the item, so the picture appears over it.
            if (GUI.Button(new Rect(ori.x + num * width, ori.y + row * height, width, height), string.Empty))
            {
                choosedRect = new Rect(ori.x + num * width, ori.y + row * height, width, height);
                ed.dispatchEvent(new Occurrence("Click", item.Key));
            }
            item.Value.drawFunction(new Rect(ori.x + num * width, ori.y + row * height, width, height));
            num++;
            if (num == rowNum)
            {
                num = 0; row++;
            }
            if(colNum>0&&row==colNum)
                    break;
        }
        // The arrows sit under the grid's left and right edges and turn within 0 .. maxPage-1.
        if (left != null && right != null)
        {
            float arrowY = ori.y + colNum * height;
            if (GUI.Button(new Rect(ori.x, arrowY, left.width, left.height), left, buttonStyle) && page > 0)
                page--;
            if (GUI.Button(new Rect(ori.x + rowNum * width - right.width, arrowY, right.width, right.height), right, buttonStyle) && page < maxPage - 1)
                page++;
        }
    }


    internal void setBackground(Texture2D background)
    {
        this.background = background;
    }
}


/// <summary>
/// An item that PicGrid draws through drawFunction. By default that function is draw, which
/// stretches pic over the cell and writes label on top in style. drawFunction is public, so a
/// caller can replace it.
/// </summary>
public class PicLabel
{
    public string label;
    public Texture2D pic;
    public Texture2D bg;
    public System.Action<Rect> drawFunction;
    GUIStyle style;
    /// <summary>
    /// Draws as the other constructor does; bg is stored and not drawn.
    /// </summary>
    public PicLabel(string label, Texture2D pic, Texture2D bg, UnityEngine.GUIStyle style)
    {
        this.bg = bg;
        this.label = label;
        this.pic = pic;
        drawFunction = draw;
        this.style = style;
    }

    public PicLabel(string label, Texture2D pic, UnityEngine.GUIStyle style)
    {
        this.label = label;
        this.pic = pic;
        drawFunction = draw;
        this.style = style;
    }
    void draw(Rect rect)
    {
        GUI.DrawTexture(rect, pic);
        GUI.Label(new Rect(rect.x, rect.y, rect.width, rect.height), label, style);
    }

    private void drawWithBackground()
    {
    }

}
