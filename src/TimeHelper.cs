using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Delayed calls on the frame loop and conversion between DateTime and Unix time stamps in
/// seconds (text, as the server and the save ticks carry them).
/// </summary>
public static class TimeHelper
{
    private static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    /// <summary>
    /// Calls action after delay seconds of game time.
    /// </summary>
    public static void StartDelayAction(Action action, float delay)
    {
        DelayRunner runner = MonoSingleton<DelayRunner>.Instance;
        runner.StartCoroutine(runner.Run(action, delay));
    }

    /// <summary>
    /// Seconds since 1970-01-01 UTC, as local time.
    /// </summary>
    public static DateTime TimeStampToDateTime(string timeStamp)
    {
        long seconds = long.Parse(timeStamp.Trim());
        return UnixEpoch.AddSeconds(seconds).ToLocalTime();
    }

    /// <summary>
    /// A local (or unspecified) time as whole seconds since 1970-01-01 UTC.
    /// </summary>
    public static string DateTimeToTimeStamp(DateTime time)
    {
        DateTime utc = time.Kind == DateTimeKind.Utc ? time : DateTime.SpecifyKind(time, DateTimeKind.Local).ToUniversalTime();
        return ((long)(utc - UnixEpoch).TotalSeconds).ToString();
    }

    /// <summary>
    /// Holder of the delayed-call coroutines.
    /// </summary>
    public class DelayRunner : MonoSingleton<DelayRunner>
    {
        internal IEnumerator Run(Action action, float delay)
        {
            if (delay > 0)
            {
                yield return new WaitForSeconds(delay);
            }
            if (action != null)
            {
                action();
            }
        }
    }
}
