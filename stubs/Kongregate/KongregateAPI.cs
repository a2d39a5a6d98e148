// Stand-in for the game portal's stats service, which can't be had here: it keeps each submitted
// stat with its last value and logs it. Nothing is sent anywhere.
using System.Collections.Generic;
using UnityEngine;

public static class KongregateAPI
{
    public static readonly Dictionary<string, int> stats = new Dictionary<string, int>();

    public static void Submit(string statName, int value)
    {
        stats[statName] = value;
        Debug.Log("Stat submitted: " + statName + " = " + value);
    }

    internal static void Reset() => stats.Clear();
}
