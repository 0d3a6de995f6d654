/*
 * Draws a page indicator, "page/maxPage", between two arrow textures. A mouse release inside an
 * arrow turns the page, and the new page number is dispatched as a PageChange event through ed.
 * After any release, clicks are blocked for 0.3 seconds until SharpTimer calls enableClick by
 * name.
 */
using UnityEngine;

public class PageChanger : IGUI
{
    Texture2D leftPic;
    Texture2D rightPic;
    float maxPage;
    int page = 1;
    GUIStyle style;
    int width;
    Rect leftRect;
    Rect rightRect;
    int count;
    public EventDispatcher ed = new EventDispatcher();
    private bool canClick = true;
    private Rect labelRect;
    public PageChanger(Rect rect, Texture2D leftPic, Texture2D rightPic, int maxItem,int pageItemNumber, GUIStyle style, int y)
    {
        this.leftPic = leftPic;
        this.rightPic = rightPic;
        // The page count is rounded up, so 25 items at 10 per page give 3 pages.
        maxPage = Mathf.Ceil((float)maxItem/pageItemNumber);
        MonoBehaviour.print(maxPage + " " + maxItem + " " + pageItemNumber);
        this.style = style;
        this.leftRect = new Rect(rect.x + 10, y, 100, 100);
        this.labelRect = new Rect(rect.x + rect.width / 2 - 50, y + 25, 100, 50);
        this.rightRect = new Rect(rect.x + rect.width - 10 - 100, y, 100, 100);
    }

    private void draw()
    {

        GUI.Label(labelRect, page+"/"+maxPage, this.style);
        GUI.DrawTexture(leftRect, leftPic);
        GUI.DrawTexture(rightRect, rightPic);
        checkClick();
    }


    public void enableClick()
    {
        canClick = true;
    }

    private void checkClick()
    {
        if (!canClick)
            return;
        if (Input.GetMouseButtonUp(0))
        {
            // The lock applies to every release. A release at a page limit returns without an
            // event, while a release outside both arrows still dispatches the unchanged page.
            canClick = false;
            SharpTimer.delay(this, "enableClick", 0.3f);
            if (MathTool.rectContains(leftRect, Input.mousePosition))
            {
                if (page == 1)
                    return;
                else
                    page--;
            }
            else if(MathTool.rectContains(rightRect,Input.mousePosition))
            {
                if (page >= maxPage)
                    return;
                else
                    page++;
            }
            ed.dispatchEvent(new Occurrence("PageChange", page));
        }
    }

    public void OnGUI()
    {
        draw();
    }
}
