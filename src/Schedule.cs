/*
 * Keeps repeating calls on a MonoBehaviour across restarts: each item names a method, an interval
 * in seconds and its next due time, and the list is written through FileHandler after each change.
 * init must run first; it loads the file and, per item, sends name plus "Multi" with the count of
 * missed runs, sends name plus "Countdown" with seconds to the next run, and restarts the call
 * with InvokeRepeating. Names queued with remove are dropped at the next load or removeNow.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Xml.Serialization;

[Serializable]
public class Schedule
{

    MonoBehaviour mono;
    List<ScheduleItem> items;
    /// <summary>
    /// Names queued by remove; removeAllbuffer drops the first item matching each.
    /// </summary>
    List<string> removeBuffer = new List<string>();
    string fileName;

    /// <summary>
    /// Array copy of items, rebuilt before each write as the serialized form.
    /// </summary>
    public ScheduleItem[] itemsSave;
    private SharpTimer nextTimer;
    public void init(MonoBehaviour mono, string fileName)
    {
        this.fileName = fileName;
        this.mono = mono;
        load();
    }
    private void load()
    {
        itemsSave = (ScheduleItem[])FileHandler.load(fileName, typeof(ScheduleItem[]));
        items = new List<ScheduleItem>();
        if (itemsSave != null)
        {
            for (int a = 0; a < itemsSave.Length; a++)
            {
                items.Add(itemsSave[a]);
            }
        }
        checkPastTimes();
    }

    private void checkPastTimes()
    {
        DateTime now = DateTime.Now;
        for (int a = 0; a < items.Count; a++)
        {

            TimeSpan span = now.Subtract(items[a].time);
            // A non-negative value means the due time has passed; fractions of a second are
            // truncated.
            int delayValue = (int)span.TotalSeconds;
            if (delayValue >= 0)
            {
                // With interval 60 and 150 seconds past due, times is ceil(2.5) = 3; exactly at
                // the due time delayValue is 0 and times is raised to 1.
                int times = (int)Mathf.Ceil((float)(delayValue) / items[a].interval);
                if (times == 0)
                {
                    times++;
                }
				Debug.Log(now+" now "+items[a].time+" time "+delayValue);
                mono.SendMessage(items[a].functionName +"Multi", times);
                items[a].time = now.AddSeconds(items[a].interval);
                save();
			
				
                // With the same 150 seconds and interval 60, fixedInterval is 30, so the countdown
                // and the next call are 30 seconds away, then every 60.
                int fixedInterval = delayValue % items[a].interval;
                mono.SendMessage(items[a].functionName+ "Countdown",items[a].interval-fixedInterval);
                mono.InvokeRepeating(items[a].functionName, items[a].interval-fixedInterval, items[a].interval);
            }
            else
            {
                // hasn't come yet
                mono.InvokeRepeating(items[a].functionName, -delayValue, items[a].interval);
                // -delayValue is the positive number of seconds left until the stored due time.
                mono.SendMessage(items[a].functionName+ "Countdown",-delayValue);
            }
        }
        // Queued removals run after every item has been restarted, so a removed item still gets
        // its InvokeRepeating here.
        removeAllbuffer();
    }

    public void addScheduleRepeatly(string fun, int interval)
    {
        for (int a = 0; a < items.Count; a++)
        {
            // An existing name is not added twice; only its interval and due time are updated in
            // the list.
            if (items[a].functionName == fun)
            {
                changeInterval(fun, interval);
                return;
            }
        }

        DateTime time = DateTime.Now;
        time = time.AddSeconds(interval);
        var item = ScheduleItem.getNew(fun, time, interval);
        items.Add(item);
        save();
        mono.InvokeRepeating(fun, interval, interval);
    }

    /// <summary>
    /// Moves the named item's due time to one interval from now, so the next load counts from this
    /// moment; unknown names are ignored.
    /// </summary>
    public void updateSchedule(string fun)
    {
        ScheduleItem item = null;
        for (int a = 0; a < items.Count; a++)
        {
            if (items[a].functionName == fun)
            {
                item = items[a];
                break;
            }
        }
        if (item == null)
        {
            return;
        }
        item.time = DateTime.Now.AddSeconds(item.interval);
        save();
    }

    public void changeInterval(string fun, int interval)
    {
        ScheduleItem item = null;
        for (int a = 0; a < items.Count; a++)
        {
            if (items[a].functionName == fun)
            {
                item = items[a];
                break;
            }
        }
        if (item == null)
        {
            return;
        }
        item.interval = interval;
        item.time = DateTime.Now.AddSeconds(item.interval);

        save();

    }

    private void save()
    {
        itemsSave = new ScheduleItem[items.Count];
        for (int a = 0; a < items.Count; a++)
        {
            itemsSave[a] = items[a];
        }
        FileHandler.write(fileName, itemsSave);
    }


    /// <summary>
    /// Only the first item per queued name is removed; the buffer is then cleared and the list
    /// saved even if nothing matched.
    /// </summary>
    private void removeAllbuffer()
    {
        for (int a = 0; a < removeBuffer.Count; a++)
        {
            for (int b = 0; b < items.Count; b++)
            {
                if (items[b].functionName == removeBuffer[a])
                {
                    items.RemoveAt(b);
                    break;
                }
            }
        }
        removeBuffer = new List<string>();
        save();
    }

    /// <summary>
    /// Only queues the name; the item stays listed until removeAllbuffer runs.
    /// </summary>
    internal void remove(string fun)
    {
        removeBuffer.Add(fun);
    }
    internal void removeNow(string fun)
    {
        removeBuffer.Add(fun);
        removeAllbuffer();
    }
    internal bool contains(string plan)
    {
        for (int a = 0; a < items.Count; a++)
        {
            if (items[a].functionName == plan)
            {
                return true;
            }
        }

        return false;
    }
}
/// <summary>
/// Serialized record; time is the next due time and interval is in seconds.
/// </summary>
[Serializable]
public class ScheduleItem
{
    public  string functionName;
    public DateTime time;
    public int interval;

    internal static ScheduleItem getNew(string fun, DateTime time, int interval)
    {
        return new ScheduleItem { functionName = fun, time = time, interval = interval };
    }
}
