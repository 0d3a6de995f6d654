/// <summary>
/// Pairs an event name with a Listener, for the addEventListener overload that takes one.
/// </summary>
public class EventListener
{
    public string eventName;
    public Listener listener;
    public EventListener(string eventName, Listener listener) {
        this.eventName = eventName;
        this.listener = listener;
    }
}
