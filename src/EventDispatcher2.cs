/*
 * Maps event names to listeners and calls them when an Occurrence is dispatched, keeping one entry
 * per object for each event in a table of tables. Compared with EventDispatcher, it has no
 * MonoBehaviour branch, and its IEvnetListener2 objects also receive the argument wrapped in a
 * one-element array. Every other object is called by reflection with the stored method name.
 * Removals asked for during a dispatch are queued until the outermost dispatch ends, and a
 * callback set with setCallback runs once after the next dispatch that finds its event.
 */
using System;
using System.Collections.Generic;
using System.Linq;

    public class EventDispatcher2
    {
        //隐藏的Listener
        private System.Collections.Hashtable listeners;
        /// <summary>
        /// Removals asked for while a dispatch is looping, applied once it ends.
        /// </summary>
        private System.Collections.ArrayList buffRemove;
        /// <summary>
        /// True while dispatchEvent is looping over listeners.
        /// </summary>
        private bool isSync;
        /// <summary>
        /// Together with method, the object and method name run once after the next dispatch that
        /// finds its event.
        /// </summary>
        private object callback;
        private string method;
        /// <summary>
        /// A queued removal: the event name and the key of the listener to drop.
        /// </summary>
        public class Command{
            public string eventName;
            public Object obj;
            public Command(string eventName,Object obj) {
                this.eventName = eventName;
                this.obj = obj;
            }

        }
        public EventDispatcher2()
        {
            listeners = new System.Collections.Hashtable();
            buffRemove = new System.Collections.ArrayList();
            // Instances are added here and never taken out, so RemoveAllListener reaches every
            // dispatcher created.
            EventDispatcher2.allEventDispatcher.Add(this);
        }
        private static System.Collections.ArrayList allEventDispatcher = new System.Collections.ArrayList();
        public void setCallback(object obj,string method) {
            this.callback = obj;
            this.method = method;
        }
        public static void RemoveAllListener() {
            int j = allEventDispatcher.Count;
            for (int i = 0; i < j; i++) {
                EventDispatcher2 e = allEventDispatcher[i] as EventDispatcher2;
                e.removeAll();
            }
        }

        /// <summary>
        /// Uses Hashtable.Add, so a second entry for the same object and event throws instead of
        /// replacing the first.
        /// </summary>
        public void addEventListener(EventListener e){
            if (!listeners.Contains(e.eventName))
            {
                listeners.Add(e.eventName, new System.Collections.Hashtable());
            }
            (listeners[e.eventName] as System.Collections.Hashtable).Add(e.listener.obj, e.listener);
        }
        public void addEventListener(string eventName,IEvnetListener2 obj)
        {
            if (!listeners.Contains(eventName))
            {
                listeners.Add(eventName, new System.Collections.Hashtable());
            }
            // Replacing instead of adding keeps one entry per object; the empty function name
            // leaves dispatch to call getEvent.
            if (!(listeners[eventName] as System.Collections.Hashtable).Contains(obj))
            {
                (listeners[eventName] as System.Collections.Hashtable).Add(obj, new Listener(string.Empty, obj));
            }
            else {
                System.Collections.Hashtable listen = listeners[eventName] as System.Collections.Hashtable;
                listen.Remove(obj);
                listen.Add(obj, new Listener(string.Empty,obj));
            }
        }
        /// <summary>
        /// For objects that are not IEvnetListener2, the function name is the public method found
        /// by reflection during dispatch.
        /// </summary>
        public void addEventListener(string eventName, string function, object obj)
        {
            if (!listeners.Contains(eventName)) {
                listeners.Add(eventName, new System.Collections.Hashtable());
            }
            if (!(listeners[eventName] as System.Collections.Hashtable).Contains(obj))
            {
                (listeners[eventName] as System.Collections.Hashtable).Add(obj, new Listener(function,obj));
            }
            else {
                System.Collections.Hashtable listen = listeners[eventName] as System.Collections.Hashtable;
                listen.Remove(obj);
                listen.Add(obj, new Listener(function,obj));
            }
            //给eventName加上responder 引用使用obj 的方法function;
        }
        public bool hasListener() {
            return listeners.Count > 0;
        }
        /// <summary>
        /// Swaps in new tables, so a running dispatch keeps looping over the old values; any queued
        /// removals are dropped.
        /// </summary>
        public void removeAll() {
            listeners = new System.Collections.Hashtable();
            buffRemove = new System.Collections.ArrayList();
        }
        /// <summary>
        /// Returns true only when the removal takes effect now; false means the event is unknown or
        /// the removal was queued.
        /// </summary>
        public bool removeEventListener(string eventName,object obj) {
            if (!listeners.Contains(eventName))
            {
                return false;
            }
            else
            {
                if (isSync)
                {
                    buffRemove.Add(new Command(eventName,obj));
                    return false;
                }
                else {
                    System.Collections.Hashtable listen = listeners[eventName] as System.Collections.Hashtable;
                    listen.Remove(obj);
                    // Dropping the emptied event keeps hasListener and the early return in
                    // dispatchEvent accurate.
                    if (listen.Count == 0)
                    {
                        listeners.Remove(eventName);
                    }

                }                
                return true;
            }

        }

        
        /// <summary>
        /// Runs with isSync false, so each queued Command is removed at once; the queue is then
        /// replaced.
        /// </summary>
        private void doBuffRemove() {
            int num = buffRemove.Count;
            for (int i = 0; i < num; i++) {
                Command c = buffRemove[i] as Command;
                removeEventListener(c.eventName,c.obj);

            }
            buffRemove = new System.Collections.ArrayList();
        }
        /// <summary>
        /// Returns early when no entry holds the event name, and a pending callback then keeps
        /// waiting.
        /// </summary>
        public void dispatchEvent(Occurrence o) {
            if (!listeners.Contains(o.name))
            {
                return;
            }
            string eventName = o.name;
            Object arg = o.arg;
            System.Collections.Hashtable ht = listeners[eventName] as System.Collections.Hashtable;
            System.Collections.ICollection c = ht.Values;
            // Set before enumerating; removals made by handlers are queued instead of changing the
            // collection mid-loop. A dispatch from inside a handler keeps the outer loop's flag.
            bool outerSync = isSync;
            isSync = true;
            foreach(Listener l in c){
                System.Type t = l.obj.GetType();
                System.Reflection.MethodInfo m = t.GetMethod(l.function);
                // The argument is wrapped once here and used both for reflection and for getEvent.
                Object[] argObj = new Object[]{arg};
                if (arg == null)
                {
                    if (l.obj is IEvnetListener2)
                    {
                        //回调函数
                        (l.obj as IEvnetListener2).getEvent(eventName);
                    }

                    else { m.Invoke(l.obj, null); }
                }
                else {
                    // IEvnetListener2 receives the array, not the bare argument.
                    if (l.obj is IEvnetListener2)
                    {
                        (l.obj as IEvnetListener2).getEvent(eventName, argObj);
                    }
                    else {
                        m.Invoke(l.obj, argObj); 
                    }
                }

                
            }
            // Restoring the saved flag means only the outermost dispatch flushes the removal
            // queue.
            isSync = outerSync;
            if (!isSync && buffRemove.Count > 0)
            {
                doBuffRemove();
            }
            // Runs after listeners and queued removals, then clears itself so it fires only once.
            excuteCallback();
        }
        private void excuteCallback() {
            if (callback != null)
            {
                StringMethod.invoke(callback, method);
                callback = null;
            }
             
        }
    }
