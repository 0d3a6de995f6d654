/*
 * Runs a single modal dialog through static show calls on the instance stored by Awake. The
 * text-only overload shows only the middle button, labelled OK, which closes the dialog. The
 * callback overload shows the first and third buttons as Confirm and Cancel. Confirm closes the
 * dialog and then runs the stored handler. Awake finds the child widgets by path and then hides
 * the object, so the dialog starts closed.
 */
using UnityEngine;
using System;

public class NAlert : MonoBehaviour
{
    UIButton ub1;
    UIButton ub2;
    UIButton ub3;
    UILabel label;
    UILabel label1;
    UILabel label2;
    UILabel label3;
    static NAlert instance;

    System.Action confirmHandle;
    public static void show(string str)
    {
        instance.gameObject.SetActive(true);
        instance.ub2.gameObject.SetActive(true);
        instance.ub1.gameObject.SetActive(false);
        instance.ub3.gameObject.SetActive(false);
        instance.ub2.clickHandle = instance.exit;
        instance.label2.text = "OK";
        instance.label.text = str;

    }

    /// <summary>
    /// The handler is stored on the shared instance and replaced by each call of this overload.
    /// Cancel closes the dialog without running it.
    /// </summary>
    public static void show(string str, System.Action confirmHandle)
    {
        instance.gameObject.SetActive(true);
        instance.ub2.gameObject.SetActive(false);
        instance.ub1.gameObject.SetActive(true);
        instance.ub3.gameObject.SetActive(true);
        instance.ub3.clickHandle = instance.exit;
        instance.ub1.clickHandle = instance.confirm;
        instance.confirmHandle = confirmHandle;
        instance.label1.text = "Confirm";
        instance.label3.text = "Cancel";
        instance.label.text = str;
    }

    /// <summary>
    /// The dialog closes before the confirm handler runs, so the handler can reopen it with new
    /// text.
    /// </summary>
    private void confirm()
    {
        exit();
        confirmHandle();
    }

    void Awake()
    {
        instance = this;
        // These child paths must exist under the dialog, or GetComponent is called on a missing
        // transform.
        ub1 = transform.FindChild("anniu1").GetComponent<UIButton>();
        ub2 = transform.FindChild("anniu2").GetComponent<UIButton>(); 
        ub3 = transform.FindChild("anniu3").GetComponent<UIButton>(); 
        label = transform.FindChild("Label").GetComponent<UILabel>();
        label1 = transform.FindChild("anniu1/Label").GetComponent<UILabel>();
        label2 = transform.FindChild("anniu2/Label").GetComponent<UILabel>();
        label3 = transform.FindChild("anniu3/Label").GetComponent<UILabel>();
        exit();
    }

    void exit()
    {
        this.gameObject.SetActive(false);
    }
}
