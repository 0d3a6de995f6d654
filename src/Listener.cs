    /// <summary>
    /// A listener entry: the target object and the method name used to call it, left empty when the
    /// object's interface is called instead.
    /// </summary>
    public class Listener
    {
        public string function;
        public object obj;
        public Listener(string function, object obj) {
            this.function = function;
            this.obj = obj;
        }

    }
