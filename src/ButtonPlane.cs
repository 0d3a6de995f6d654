/*
 * Makes a textured 3D quad clickable. Pressing the mouse over its collider, found by a RayClick
 * ray on layer mask 1 << layer, swaps in the down texture. Releasing over the same collider
 * dispatches "Click" with the GameObject name through ed and plays any audio. A label is drawn at
 * the quad's projected screen position through a HUD layer. Clicks need both the static
 * allCanClick and canClick, which turns on 0.2 seconds after Start.
 */
using UnityEngine;

public class ButtonPlane : MonoBehaviour {
    public Texture2D up;
    public Texture2D down;

    Vector3 pos;
    public string label;
    public EventDispatcher ed = new EventDispatcher();
    public int style = 12;
    int yOffset =-20;

    bool isClick;
    public static int layer;
    public int Value;

    /// <summary>
    /// Cleared by Alert's constructor and set again by its hide, so one flag blocks every
    /// ButtonPlane's Update at once.
    /// </summary>
    public static bool allCanClick = true;

    /// <summary>
    /// Becomes true 0.2 seconds after Start through permitClick, unless the button was disabled
    /// first.
    /// </summary>
    bool canClick = false;
    private bool isOnDestroy=true;
    private bool isHide;
    public Camera cam;

    void OnDestroy() {
        if (isOnDestroy)
            HUD.removeLayer(this);
    }

	void Awake(){
	}

    void Start() {
        if (cam == null) {
            cam = Camera.main;
        }
        renderer.material.SetTexture("_MainTex", up);
        HUD.addLayer("drawGUI", this);
        if (!isHide)
            Invoke("permitClick", 0.2f);
    }

    private void permitClick() {
        canClick = true;
        UpdatePos();
    }
    static AudioClip clip;

    void drawGUI() {
        // WorldToScreenPoint measures y from the bottom while GUI measures from the top, hence
        // Screen.height - pos.y. The -90 centres the 180-wide label on x.
        GUI.Label(new Rect(pos.x - 90,Screen.height - pos.y + yOffset, 180, 40), label, HUD.SKIN.customStyles[style]);
    }

    void UpdatePos() {
        if (cam.enabled)
            pos = cam.WorldToScreenPoint(transform.position);
    }

    void Update() {

        if (!allCanClick)
            return;

        if (!canClick)
            return;

        UpdatePos();

        // A click counts only if the ray hits this collider on both press and release. isClick
        // remembers the press, so a release elsewhere just restores the up texture.
        if (Input.GetMouseButtonDown(0)) {
            Collider col = RayClick.click(1 << layer, cam);
            if (col == collider) {
                  isClick = true;
                renderer.material.SetTexture("_MainTex", down);
            }
        } else if (isClick && Input.GetMouseButtonUp(0)) {
            isClick = false;
            renderer.material.SetTexture("_MainTex", up);
            Collider col = RayClick.click(1 << layer, cam);
            if (col == collider) {
                clickThis();
            }
        }
    }

    private void clickThis() {
        ed.dispatchEvent(new Occurrence("Click", name));
        if (audio != null)
            audio.Play();
    }

    public void showUp() {
        renderer.material.SetTexture("_MainTex", up);
    }

    public void showDown() {
        renderer.material.SetTexture("_MainTex", down);
    }

    void setTexture(Texture2D pic) {
        up = down = pic;
        renderer.material.SetTexture("_MainTex", down);
    }

    void setLabel(string str) {
        this.label = str;
    }

    internal void destroy() {
        // Cleared so OnDestroy does not remove the layer a second time; the GameObject itself goes
        // 0.1 seconds later.
        isOnDestroy = false;
        HUD.removeLayer(this);
        Invoke("remove",0.1f);
    }
    void remove()
    {
        GameObject.Destroy(gameObject);
    }
    void disable() {
        isHide = true;
        HUD.removeLayer(this);
        renderer.enabled = canClick = false;
        // Stops a pending permitClick, so a button disabled during its first 0.2 seconds stays
        // unclickable.
        CancelInvoke("permitClick");
        collider.enabled = false;
    }

    void enable() {
        isHide = false;
        collider.enabled =renderer.enabled = true;
        HUD.addLayer("drawGUI",this);
        permitClick();
    }
}
