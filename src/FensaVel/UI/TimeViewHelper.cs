/*
 * Turns a time span into short display text. There are two relative "ago" formats: one builds its
 * text from localization keys, and the other uses fixed Chinese text measured against the server
 * clock. A third, clock-style format suits countdowns.
 */
using System;
using UnityEngine;
using IxdeZo;

namespace FensaVel.UI
{
    public class TimeViewHelper
	{
		public static string GetTimeString(TimeSpan ts)
		{
			string time = string.Empty;
			// Only the largest nonzero unit is used. A negative span, such as a time in the
			// future, fails each test and ends in the last branch.
			if (ts.Days > 0)
			{
				time = ts.Days.ToString() + Localization.Get("dayago");
			}
			else
			{
				if (ts.Hours > 0)
				{
					time = ts.Hours.ToString("0") + Localization.Get("hour") + ts.Minutes.ToString() + Localization.Get("minago");
				}
				else
				{
					if (ts.Minutes > 5)
					{
						// Past five minutes the total is rounded, so 42 minutes 40 seconds gives
						// "43". At 5 minutes 59 seconds, Minutes is still 5, so it falls through.
						time = ts.TotalMinutes.ToString("0") + Localization.Get("minago");
					}
					else
					{
						time = Localization.Get("justnow");
					}
				}
			}
			return time;
		}

        public static string GetTimeShow(TimeSpan ts)
        {
            string str = string.Empty;
            // A zero part is left out only when no bigger part is shown. For 1 hour and 5 seconds
            // the result is "01:00:05".
            if(ts.Days > 0)
            {
                str += ts.Days.ToString() + "天 ";
            }
            if (ts.Days > 0 || ts.Hours > 0)
            {
                str += ts.Hours.ToString("00") + ":";
            }
            if (ts.Days > 0 || ts.Hours > 0 || ts.Minutes > 0)
            {
                str += ts.Minutes.ToString("00") + ":";
            }
            str += ts.Seconds.ToString("00");
            return str;
        }

		public static string GetTimeString(DateTime theTime)
		{
			string time = string.Empty;
			// The span runs from theTime up to the server's current time, not the device clock;
			// the thresholds then match the TimeSpan overload.
			TimeSpan ts =  MonoSingleton<ServerManager>.Instance.CurrentServerTime - theTime;
			if (ts.Days > 0)
			{
				time = ts.Days.ToString() + "天之前";
			}
			else
			{
				if (ts.Hours > 0)
				{
					time = ts.Hours.ToString("0") + "小时" + ts.Minutes.ToString() + "分钟之前";
				}
				else
				{
					if (ts.Minutes > 5)
					{
						time = ts.TotalMinutes.ToString("0") + "分钟之前";
					}
					else
					{
						time = "刚才";
					}
				}
			}
			return time;
		}
	}
}
