/*
 * Sends an event, with or without an argument, to GameObjects paired by index with event names in
 * two inspector lists. The event name is also the method name that SendMessage calls. Every index
 * with a matching name is sent to, so one name can reach several objects.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ObserverManager : MonoBehaviour
{

    //  用法  添加 listeners 和 events 的脚本预支
    public List<GameObject> listeners = new List<GameObject>();
    public List<String> events = new List<string>();

    public void sentEvent(string eventName) {
        for (int i = 0; i < events.Count; i++) {
            if (events[i] == eventName) {
                // listeners needs an entry at each index where events has a match.
                listeners[i].SendMessage(eventName);
            }
        }
    }

    public void sentEvent(string eventName, object arg)
    {
        for (int i = 0; i < events.Count; i++)
        {
            if (events[i] == eventName)
            {
                listeners[i].SendMessage(eventName, arg );
            }
        }
    }
}
