/*
 * Runs a one-second tick that counts down registered handles and fires their actions. One static
 * instance holds the handle list; Init or the first add creates it, and Start schedules timeEvnet
 * through SharpTimer, which reschedules itself at the top of each tick. While a tick walks the
 * list, adds and removes go into buffers that are applied after the walk, so actions can cancel or
 * create handles. EventTimeHandle counts whole ticks and then calls a delegate or a named method,
 * once or repeatedly.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class EventManager
{


    public EventManager()
    {
    }
    static EventManager instance;
    /// <summary>
    /// Resets the list owner; calling it again stops the running tick and drops every registered
    /// handle.
    /// </summary>
    public static void Init()
    {
        Stop();
        instance = new EventManager();
        timer = null;
    }
    static SharpTimer timer;
    public static void Start()
    {
        UnityEngine.MonoBehaviour.print("event start");
        Stop();
        timer = SharpTimer.delay(instance, "timeEvnet", 1);
    }
    public static void Stop()
    {
        if (timer != null)
        {
            SharpTimer.cancelDelay(timer);
        }
    }
    /// <summary>
    /// True only while timeEvnet walks the list; add and remove check it to pick the buffers
    /// instead of the live list.
    /// </summary>
    bool isSycn = false;
    List<IEventTime> timers = new List<IEventTime>();
    List<IEventTime> removeBuffer = new List<IEventTime>();
    List<IEventTime> addBuffer = new List<IEventTime>();
    public void timeEvnet()
    {
        
        // Rescheduling before any handle runs keeps the tick going when the list is empty or an
        // action throws.
        timer = SharpTimer.delay(instance, "timeEvnet", 1);
        int count = timers.Count;
        if (count == 0)
        {
            return;
        }
        isSycn = true;
        for (int a = 0; a < count; a++)
        {

            // A handle cancelled earlier in this tick is skipped although it is still in the list.
            if (!removeBuffer.Contains(timers[a]))
            {

                timers[a].TimePass();
            }

        }


        if (removeBuffer.Count > 0)
        {
            // Removals are applied before buffered adds, so a handle removed and then re-added
            // within one tick stays registered.
            clearBuffer();
        }
        isSycn = false;
        addingBuffer();

    }

    private void addingBuffer()
    {
       
        int count = addBuffer.Count;
        for (int a = 0; a < count; a++)
        {
            // Adding the same handle twice in one tick registers it once.
            if (!instance.timers.Contains(addBuffer[a]))
                instance.timers.Add(addBuffer[a]);
        }
        addBuffer = new List<IEventTime>();
    }
    internal static void add(IEventTime iet)
    {
        // Adding before Init creates the instance on demand.
        if(instance ==null){
            Init();
            
        }
        if (instance.isSycn)
        {
            instance.addBuffer.Add(iet);
        }
        else
        {
            instance.timers.Add(iet);
        }
    }
    internal static void remove(IEventTime iet)
    {
        if (instance.isSycn)
        {
            instance.removeBuffer.Add(iet);
            // A handle added earlier in this tick is still waiting in addBuffer.
            instance.addBuffer.Remove(iet);
        }
        else
        {
            instance.timers.Remove(iet);
        }
    }

    private void clearBuffer()
    {
        int count = removeBuffer.Count;
        for (int a = 0; a < count; a++)
        {
            timers.Remove(removeBuffer[a]);
        }
        removeBuffer = new List<IEventTime>();
    }
}
/// <summary>
/// Counts down in manager ticks; a handle made with time 3 fires on the third tick after it is
/// added.
/// </summary>
public class EventTimeHandle : IEventTime
{
    int time;
    public void cancel()
    {
        EventManager.remove(this);
    }
    public static EventTimeHandle newHandle(int time, Action action)
    {
        EventTimeHandle newHandle = new EventTimeHandle();
        newHandle.time = time;
        newHandle.action = action;
        EventManager.add(newHandle);
        return newHandle;
    }
    public void TimePass()
    {

        time--;
        if (time == 0)
        {
            // actionString is set only by the string overload, so delegate handles keep it empty.
            if (actionString == string.Empty)
            {
                action();
            }
            else
            {
                StringMethod.invoke(obj, actionString);
            }
            if (!isRepeat)
            {
                cancel();
            }
            else
            {
                // A repeating handle reloads StartTime, so with 2 it fires on every second tick
                // until cancelled.
                time = StartTime;
            }
        }
    }
    object obj;
    private int StartTime;
    private Action action;
    private bool isRepeat;
    string actionString = string.Empty;
    internal static EventTimeHandle newHandleRepeat(int time, Action action)
    {
        EventTimeHandle newHandle = new EventTimeHandle();
        newHandle.isRepeat = true;
        newHandle.StartTime = time;
        newHandle.time = time;
        newHandle.action = action;
        EventManager.add(newHandle);
        return newHandle;
    }

    /// <summary>
    /// Calls the public parameterless method methodName on obj once after time ticks.
    /// </summary>
    internal static void newHandle(int time, string methodName, object obj)
    {
        EventTimeHandle newHandle = new EventTimeHandle();
        newHandle.obj = obj;
        newHandle.time = time;
        newHandle.actionString = methodName;
        EventManager.add(newHandle);
    }
}
