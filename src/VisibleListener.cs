using UnityEngine;

public class VisibleListener:MonoBehaviour
{
    public EventDispatcher ed = new EventDispatcher();
    public VisibleListener()
    { 
    }
    void OnBecameInvisible()
    {
        // Dispatched with no argument, so ed's listeners take their no-argument branch.
        ed.dispatchEvent(new Occurrence("OnBecameInvisible"));
    }
    void OnBecameVisible()
    {
        ed.dispatchEvent(new Occurrence("OnBecameVisible"));
    }
}
