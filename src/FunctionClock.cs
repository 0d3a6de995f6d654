/*
 * Prints the milliseconds between start and end under start's label; static state allows one
 * measurement at a time.
 */
using UnityEngine;
using System;

public class FunctionClock
{
    static DateTime time;
    static string function;
    public static void start(string function)
    {
        FunctionClock.time = DateTime.Now;
        FunctionClock.function = function;
    }
    public static void end()
    {
        TimeSpan span = DateTime.Now.Subtract(FunctionClock.time);
        MonoBehaviour.print(function + " use time "+ span.TotalMilliseconds);
    }
}
