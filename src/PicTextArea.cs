/*
 * A centred 500 by 500 popup holding a picture, a title, a description, a cancel button and an
 * optional use button, drawn as a HUD layer. Each constructor registers itself with HUD.addLayer.
 * The styles, picture size and vertical offsets are static and shared by every popup, so init and
 * the setters must run before drawing. Either button calls exitHandle if one is set and queues the
 * popup's removal from HUD. The use button first runs fun and is drawn only when fun is set.
 */
using UnityEngine;

public class PicTextArea : IGUI
{
    Texture2D pic;
    Texture2D backgroundPic;
    string name;
    static GUIStyle buttonStyle;
    static GUIStyle textAreaStyle;
    static GUIStyle labelStyle;
    string des;
    System.Action fun;
    private System.Action exitHandle;
    /// <summary>
    /// These are distances above the screen centre. With the default 150, the title's top edge is
    /// at Screen.height/2 - 150.
    /// </summary>
    static int labelY=150;
    static int textAreaY = 100;
    string useBtnText;
    string cancelBtnText = "Cancel";

    static int picWidth;
    static int picHeight;
    public PicTextArea(string name, string des, string picPath, string backgroundPicPath, string btnStr, int picWidth, int picHeight)
    {
        this.pic = ImageLoader.load(picPath);
        this.backgroundPic = ImageLoader.load(backgroundPicPath);
        this.useBtnText = btnStr;
        this.name = name;
        this.des = des;
        
        HUD.addLayer(this);
            
    }

    public void setExitHandle(System.Action exitHandle)
    {
        this.exitHandle = exitHandle;
    }

    /// <summary>
    /// This constructor leaves useBtnText unset until setBtnText is called.
    /// </summary>
    public PicTextArea(string name, string des, Texture2D pic, Texture2D backgroundPic)
    {
        this.pic = pic;
        this.backgroundPic = backgroundPic;
        this.name = name;
        this.des = des;
            
        HUD.addLayer(this);

    }

    public static void init(GUIStyle buttonStyle, GUIStyle labelStyle, GUIStyle textAreaStyle, int picWidth, int picHeight)
    {
        PicTextArea.textAreaStyle = textAreaStyle;
        PicTextArea.buttonStyle = buttonStyle;
        PicTextArea.labelStyle = labelStyle;
        PicTextArea.picWidth = picWidth;
        PicTextArea.picHeight = picHeight;
    }
    public static void setLabelY(int labelY)
    {
        PicTextArea.labelY = labelY;
    }

    public static void setTextAreaY(int textAreaY)
    {
        PicTextArea.textAreaY = textAreaY;
    }

    public void setFun(System.Action fun)
    {
        this.fun = fun;
    }
    public void OnGUI()
    {
        GUI.DrawTexture(new Rect(Screen.width / 2 - 250, Screen.height / 2 - 250, 500, 500), backgroundPic);
        GUI.DrawTexture(new Rect(Screen.width / 2 - PicTextArea.picWidth / 2, Screen.height / 2 - 220, picWidth, picHeight), pic);
        GUI.Label(new Rect(Screen.width / 2 - 150, Screen.height / 2 - labelY, 300, 50), name, labelStyle);
        GUI.Label(new Rect(Screen.width / 2 - 250, Screen.height / 2 - textAreaY, 500, 250), des, textAreaStyle);
        // Cancel sits 30 pixels right of centre and the use button 230 pixels left of it, both 200
        // by 80 and 150 pixels below centre. Removal waits for HUD's FixedUpdate, so the popup is
        // still drawn until then.
        if (GUI.Button(new Rect(Screen.width / 2 + 30, Screen.height / 2 + 150, 200, 80), cancelBtnText, buttonStyle))
        {
            if (exitHandle != null)
            {
                exitHandle();
            }
            HUD.removeLayer(this);
        }
        if (fun != null && GUI.Button(new Rect(Screen.width / 2 - 30 - 200, Screen.height / 2 + 150, 200, 80), useBtnText, buttonStyle))
        {

            fun();
            if (exitHandle != null)
            {
                exitHandle();
            }
            HUD.removeLayer(this);
        }
    }

    internal void setBtnText(string useBtnText,string cancelBtnText)
    {
        this.cancelBtnText = cancelBtnText;
        this.useBtnText = useBtnText;
    }
}
