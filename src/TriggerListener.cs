/*
 * Turns Unity trigger messages into EventDispatcher events named after each message, with the
 * Collider as the argument. When an enter or exit callback is set, it handles that message in
 * place of the dispatch, so ed's listeners are not called for it. Stay events are always
 * dispatched.
 */
using System;
using UnityEngine;

public class TriggerListener:MonoBehaviour
{
    public EventDispatcher ed = new EventDispatcher();
    //以下用来支持自定义事件参数
    private Action<Collider> EnterCallback = null;
    private Action<Collider> ExitCallback = null;
    public TriggerListener() { }
    void OnTriggerEnter(Collider collision)
    {
        // Setting the callback back to null restores dispatching through ed.
        if(EnterCallback != null)
        {
            EnterCallback(collision);
            return;
        }
        // Listeners registered on ed under this name receive the Collider.
        ed.dispatchEvent(new Occurrence("OnTriggerEnter", collision));
    }

    void OnTriggerExit(Collider collision)
    {
        if (ExitCallback != null)
        {
            ExitCallback(collision);
            return;
        }
        ed.dispatchEvent(new Occurrence("OnTriggerExit", collision));
    }

    void OnTriggerStay(Collider collision)
    {
        ed.dispatchEvent(new Occurrence("OnTriggerStay", collision));
    }

    internal void setEnterCallback(Action<Collider> EnterCallback)
    {
        this.EnterCallback = EnterCallback;
    }

    internal void setExitCallback(Action<Collider> ExitCallback)
    {
        this.ExitCallback = ExitCallback;
    }
}
