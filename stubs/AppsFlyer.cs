// Stand-in for the AppsFlyer Unity SDK 4.x: records and logs the events it is told.
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

public class AppsFlyer : MonoBehaviour {
    public static readonly List<string> TrackedEvents = new List<string>();

    public static void trackEvent(string eventName, string eventValue) { Track(eventName + " " + eventValue); }
    public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues) { Track(eventName + " " + JsonSerializer.Serialize(eventValues)); }

    static void Track(string line) {
        TrackedEvents.Add(line);
        Debug.Log("AppsFlyer: " + line);
    }
}
