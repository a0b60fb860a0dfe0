using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Named events that fire after a number of seconds of scaled time, so a pause stops them.
/// Each event has a group, by which DelayEvents and RemoveGroup find it.
/// </summary>
public class TimerBehavior : MonoBehaviour {

    class TimerEvent {
        public string name;
        public string group;
        public float seconds;
        public float timeLeft;
        public Action action;
        public bool repeat;
    }

    public static TimerBehavior Instance;

    // Kept in the order they were added, so events due in the same frame fire in that order.
    List<TimerEvent> events = new List<TimerEvent>();

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// One event per name: adding a name that exists replaces the old event. A repeating event
    /// fires every seconds until removed.
    /// </summary>
    public void AddEvent(string name, string group, float seconds, Action action, bool repeat = false)
    {
        RemoveEvents(name);
        events.Add(new TimerEvent { name = name, group = group, seconds = seconds, timeLeft = seconds, action = action, repeat = repeat });
    }

    public void RemoveEvents(string name)
    {
        events.RemoveAll(e => e.name == name);
    }

    /// <summary>
    /// Removes every event of the group, e.g. the "Egg" drops of a level that ends.
    /// </summary>
    public void RemoveGroup(string group)
    {
        events.RemoveAll(e => e.group == group);
    }

    /// <summary>
    /// Postpones the group's events; a negative value brings them forward.
    /// </summary>
    public void DelayEvents(string group, float seconds)
    {
        foreach (var e in events.Where(e => e.group == group))
        {
            e.timeLeft += seconds;
        }
    }

    public void DelayAllEvents(float seconds)
    {
        foreach (var e in events)
        {
            e.timeLeft += seconds;
        }
    }

    void Update()
    {
        // Runs over a copy, since an action may add or remove events; one removed by an earlier
        // action is skipped, and one added waits for the next frame.
        foreach (var e in events.ToList())
        {
            if (!events.Contains(e)) continue;

            e.timeLeft -= Time.deltaTime;
            if (e.timeLeft > 0) continue;

            // Rescheduled or removed before the action runs, so the action may replace or remove
            // its own event.
            if (e.repeat)
            {
                e.timeLeft += e.seconds;
            }
            else
            {
                events.Remove(e);
            }
            e.action();
        }
    }
}
