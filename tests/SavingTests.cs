/*
 * Checks that settings, GUI layout rects and schedules are written through FileHandler and read
 * back in a new temporary save folder. Each test calls World.fresh first, so files left by earlier
 * tests cannot affect it. The schedule tests give a Schedule only function names on a Planner
 * component, advance time with Engine.Run, and compare the Planner's call log against exact
 * sequences.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>What the game saves through FileHandler in Application.persistentDataPath.</summary>
public class SavingTests
{
    [Fact]
    public void settingsStartAtTheirDefaultsAndAreReadBackFromTheFile()
    {
        // The new save folder has no settings file yet, so load is expected to give the defaults:
        // sound on and scale 1.
        World.fresh();
        GameSetting.load();
        Assert.True(GameSetting.instance.soundOn);
        Assert.Equal(1f, GameSetting.instance.scale);
        GameSetting.instance.soundOn = false;
        GameSetting.instance.scale = 1.5f;
        GameSetting.save();
        GameSetting.instance = null;
        Assert.False((bool)EventTimerTests.call(typeof(GameSetting), null, "getSoundOn"));
        Assert.Equal(1.5f, GameSetting.instance.scale);
        // Overwrites the settings file with unparsable text; load is expected to fall back to the
        // defaults rather than throw.
        System.IO.File.WriteAllText(System.IO.Path.Combine(Application.persistentDataPath, "set.ting"), "<broken");
        GameSetting.load();
        Assert.True(GameSetting.instance.soundOn);
    }

    [Fact]
    public void layoutConfigSavesItsRectsAndLoadsThemWithTheOffsets()
    {
        World.fresh();
        GUILayoutConfig config = new GUILayoutConfig();
        config.GUIRect["menu"] = new Rect(1, 2, 30, 40);
        // No "layout" file exists yet, so load returns false and leaves the rect already in the
        // dictionary unchanged.
        Assert.False(config.load("layout"));
        Assert.Equal(new Rect(1, 2, 30, 40), config.GUIRect["menu"]);
        config.GUIRect["bar"] = new Rect(5, 6, 70, 80);
        config.save("layout");
        GUILayoutConfig loaded = new GUILayoutConfig();
        Assert.True(loaded.load("layout"));
        Assert.Equal(new Rect(1, 2, 30, 40), loaded.GUIRect["menu"]);
        Assert.Equal(new Rect(5, 6, 70, 80), loaded.GUIRect["bar"]);

        // Writes a save that holds only "menu" with an X offset of 10 and a Y offset of -2. On
        // load, menu goes from (1, 2) to (11, 0). "bar" is not in this file and keeps the value
        // loaded earlier, so load is expected to merge into the dictionary rather than replace it.
        Pair[] ps = Pair.init(new Dictionary<string, Rect> { { "menu", new Rect(1, 2, 30, 40) } });
        GUILayoutConfigSaveData shifted = new GUILayoutConfigSaveData(ps);
        shifted.Xoffset = 10;
        shifted.Yoffset = -2;
        FileHandler.write("shifted", shifted);
        Assert.True(loaded.load("shifted"));
        Assert.Equal(new[] { new Rect(11, 0, 30, 40), new Rect(5, 6, 70, 80) }, new[] { loaded.GUIRect["menu"], loaded.GUIRect["bar"] });
    }

    /// <summary>
    /// Each callback records its name, and the timed ones record Time.time rounded to one decimal,
    /// so the tests can compare sequences such as "grow@2".
    /// </summary>
    public class Planner : MonoBehaviour
    {
        public List<string> calls = new List<string>();
        void grow() { calls.Add("grow@" + Math.Round(Time.time, 1)); }
        void growMulti(int n) { calls.Add("multi " + n); }
        void growCountdown(int s) { calls.Add("countdown " + s); }
        void rain() { calls.Add("rain@" + Math.Round(Time.time, 1)); }
        void rainCountdown(int s) { calls.Add("rain countdown " + s); }
    }

    /// <summary>
    /// Returns the saved item for one function, or null when the file has no item with that name.
    /// </summary>
    static ScheduleItem saved(string file, string name)
    {
        return Array.Find((ScheduleItem[])FileHandler.load(file, typeof(ScheduleItem[])), i => i.functionName == name);
    }

    [Fact]
    public void scheduleRepeatsOnItsIntervalAndSavesTheNextRun()
    {
        World.fresh();
        Planner p = new GameObject("p").AddComponent<Planner>();
        Schedule s = new Schedule();
        s.init(p, "plan");
        Assert.Empty(p.calls);
        s.addScheduleRepeatly("grow", 2);
        // The saved next run should be about now plus the 2-second interval; the range 1..2 allows
        // for time that passes during the call.
        Assert.InRange((saved("plan", "grow").time - DateTime.Now).TotalSeconds, 1, 2);
        // Five seconds of play fire the repeat at 2 and 4; the run at 6 falls outside the window.
        Engine.Run(5);
        Assert.Equal(new[] { "grow@2", "grow@4" }, p.calls);
    }

    [Fact]
    public void aNewStartReportsMissedRunsAndKeepsTheOldRhythm()
    {
        World.fresh();
        DateTime now = DateTime.Now;
        // grow last ran 25 s ago with a 10 s interval, so runs at -25, -15 and -5 were missed
        // ("multi 3") and the next is due in 5 s. rain is due in 3.5 s, which is reported
        // truncated as 3.
        FileHandler.write("plan", new ScheduleItem[] {
            new ScheduleItem { functionName = "grow", time = now.AddSeconds(-25), interval = 10 },
            new ScheduleItem { functionName = "rain", time = now.AddSeconds(3.5), interval = 4 } });
        Planner p = new GameObject("p").AddComponent<Planner>();
        Schedule s = new Schedule();
        s.init(p, "plan");
        Assert.Equal(new[] { "multi 3", "countdown 5", "rain countdown 3" }, p.calls);
        // Adding grow again with the same interval is expected to keep the saved rhythm: it fires
        // at 5 and 15, not at 10.
        s.addScheduleRepeatly("grow", 10);
        p.calls.Clear();
        Engine.Run(15.5f);
        Assert.Equal(new[] { "rain@3", "grow@5", "rain@7", "rain@11", "grow@15", "rain@15" }, p.calls);
    }

    [Fact]
    public void scheduleChangesUpdatesAndRemovesItsItems()
    {
        World.fresh();
        FileHandler.write("plan", new ScheduleItem[] {
            new ScheduleItem { functionName = "grow", time = DateTime.Now.AddSeconds(50), interval = 10 },
            new ScheduleItem { functionName = "rain", time = DateTime.Now.AddSeconds(50), interval = 20 } });
        Schedule s = new Schedule();
        s.init(new GameObject("p").AddComponent<Planner>(), "plan");
        // Changing grow's interval to 3 reschedules it about 3 s out ("countdown 2"), and updating
        // rain restarts its 20 s interval ("rain countdown 19"). Unknown names are expected to add
        // nothing.
        s.changeInterval("grow", 3);
        s.updateSchedule("rain");
        s.changeInterval("none", 3);
        s.updateSchedule("none");
        Planner q = new GameObject("q").AddComponent<Planner>();
        // A second schedule reads the same file, so its countdowns show what the first one saved.
        new Schedule().init(q, "plan");
        Assert.Equal(new[] { "countdown 2", "rain countdown 19" }, q.calls);

        Func<string, string, object> call = (m, name) => EventTimerTests.call(typeof(Schedule), s, m, name);
        // remove only marks the item: it is still contained and still saved. A later removeNow,
        // even for a different name, is expected to clear both items and leave the file empty.
        call("remove", "grow");
        Assert.True((bool)call("contains", "grow"));
        Assert.NotNull(saved("plan", "grow"));
        call("removeNow", "rain");
        Assert.False((bool)call("contains", "grow") || (bool)call("contains", "rain"));
        Assert.Empty((ScheduleItem[])FileHandler.load("plan", typeof(ScheduleItem[])));
    }
}
