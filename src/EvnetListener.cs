    /// <summary>
    /// An IEventListener that records the last event name it was sent; hasEvent becomes true once
    /// any event arrives.
    /// </summary>
    public class EvnetListener:IEventListener
    {
        public string eventName = string.Empty;
        public EvnetListener() { 
        }
        public void getEvent(string eventName)
        {
            this.eventName = eventName;
        }
        public bool hasEvent() {
            return this.eventName != string.Empty;
        }
    }
