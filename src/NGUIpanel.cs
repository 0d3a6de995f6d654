/*
 * Base class for NGUI panels that writes values, sprites and click actions onto children found by
 * name. Awake caches the UILabel components of direct children under their GameObject names, then
 * calls the virtual init for subclasses. mapping uses that cache first and otherwise searches for
 * a child path. The other helpers look the child up again on every call.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class NGUIpanel : MonoBehaviour
{
    private Dictionary<string, UILabel> labels = new Dictionary<string, UILabel>();
    void Awake()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            var t = transform.GetChild(i).GetComponent<UIWidget>();
            // GetComponent can return null, and IsInstanceOfType is false for null. So children
            // with no widget, or with a widget that is not a label, are skipped.
            if (typeof(UILabel).IsInstanceOfType(t))
            {
                labels[t.name] = t as UILabel;
            }
        }
        init();
    }

    protected void clearLabel()
    {
        foreach (var tar in labels)
        {
            tar.Value.text = string.Empty;
        }
    }

    protected virtual void init()
    {
    }

    public void mapping(object arg, string name)
    {
        if (labels.ContainsKey(name))
        {
            // Adding string.Empty turns any value into text, and null becomes an empty string.
            labels[name].text = arg + string.Empty;
        }
        else
        {
            // The fallback reaches labels that are not direct children, such as a nested path like
            // "a/b". A name that is not found is ignored silently.
            Transform t = transform.Find(name);
            if (t == null)
                return;
            UILabel l = transform.FindChild(name).GetComponent<UILabel>();
            l.text = arg + string.Empty;
        }
    }

    public virtual void mappingAction(System.Action act, string name)
    {
        transform.FindChild(name).GetComponent<UIButton>().clickHandle = act;
    }

    public void mappingPic(string arg, string name)
    {
        Transform t = transform.Find(name);
        UIButton button = t.GetComponent<UIButton>();
        // On a button, all three state sprites get the same name so the picture does not change on
        // press or hover. Otherwise the child's UISprite is changed and the child is activated.
        if (button != null)
        {
            button.normalSprite = arg;
            button.pressedSprite = arg;
            button.hoverSprite = arg;
        }
        else
        {
            UISprite s = t.GetComponent<UISprite>();

            s.spriteName = arg;
            s.gameObject.SetActive(true);
        }
    }

    protected void setHandle(string name, System.Action action)
    {
        UIButton ubtn = transform.FindChild(name).GetComponent<UIButton>();
        ubtn.clickHandle = action;
    }

    protected void hide(string name)
    {
        transform.FindChild(name).gameObject.SetActive(false);
    }

    protected void show(string name)
    {
        transform.FindChild(name).gameObject.SetActive(true);
    }
}
