/*
 * Provides frame timing and time formatting. DeltaTime and WaitForSeconds keep static state shared
 * by every caller, so calls from two places in the same frame disturb each other's results. The
 * converters keep no state and turn counts of seconds, minutes or milliseconds into clock strings.
 */
using UnityEngine;

namespace PowerEngine
{
		public class GameTime
		{
			#region DELTATIME
			// VARIABLES USED FOR DELTATIME		
			static float timeAtLastFrame;
			static float timeAtCurrentFrame;
			static float deltaTime;
			/// <summary>
			/// Seconds gathered by WaitForSeconds. A single accumulator serves every caller, so two
			/// waits running at once advance the same count.
			/// </summary>
			static float waitForSeconds;

			// REALTIME SINCE STARTUP - LASTTIMEFRAME = DELTATIME
			public static float DeltaTime()
			{
				// realtimeSinceStartup ignores Time.timeScale. timeAtLastFrame starts at 0, so the
				// first call returns the whole time since startup, and a second call in the same
				// frame returns almost 0.
				timeAtCurrentFrame = Time.realtimeSinceStartup;
				deltaTime = timeAtCurrentFrame - timeAtLastFrame;
				timeAtLastFrame = timeAtCurrentFrame;
				return deltaTime;
			}

			//WAITS n SECONDS: CALLED EACH FRAME, TRUE ON THE FRAME THEY HAVE PASSED
			public static bool WaitForSeconds(float seconds)
			{
				waitForSeconds += Time.deltaTime;
				// The strict comparison and the reset to 0 drop any time beyond seconds, so each
				// cycle lasts slightly longer than seconds.
				if (waitForSeconds > seconds)
				{
					waitForSeconds = 0;
					return true;
				}
				return false;
			}
		#endregion

		#region CONVERTERS
		// CONVERTS SECONDS TO n:nn:nn
		public static string SecondsToTime(int secondsToTime)
		{
			// 3725 gives 5 seconds and 62 minutes, which become 1 hour and 2 minutes, so the
			// result is "1:02:05". Under a minute only the minutes and seconds part is shown, such
			// as "00:45", and hours are printed without padding.
			int seconds = secondsToTime % 60;
			int minutes = 0;
			int hours = 0;
			string prefix = "";
			if (secondsToTime > 59)
			{
				minutes = secondsToTime / 60;
				if (minutes > 59)
				{
					hours = (minutes / 60);
					minutes %= 60;
				}
				if (hours > 0)
				{
					prefix = hours + ":";
				}
				if (hours > 23)
				{
					hours = 0;
				}
			}
			else
			{
			}
			return string.Format(prefix + "{0:00}:{1:00}", minutes, seconds);
		}
		
		// CONVERTS SECONDS TO HH:MM
		public static string SecondsToClock(int secondsToClock)
		{
			// Seconds are dropped and hours wrap at 24: 90000 gives 1500 minutes, then 25 hours,
			// then "01:00". Under 60 seconds the result is "00:00".
			int minutes = 0;
			int hours = 0;
			if (secondsToClock > 59)
			{
				minutes = secondsToClock / 60;
				if (minutes > 59)
				{
					hours = (minutes / 60); 
					minutes %= 60;
					if (hours > 23)
					{
						hours %= 24;
					}
				}
			}
			else
			{
				
			}
			return string.Format("{0:00}:{1:00}", hours, minutes);
		}
		
		// CONVERTS MINUTES TO HH:MM
		public static string MinutesToClock(int minutesToClock)
		{
			// 1500 minutes gives 25 hours, wrapped to "01:00"; values under 60 show only minutes,
			// such as "00:45".
			int minutes = minutesToClock;
			int hours = 0;
			if (minutesToClock > 59)
			{
				minutes = minutesToClock % 60;
				hours = (minutesToClock / 60);
				if (hours > 23)
				{
					hours %= 24;
				}
			}
			else
			{

			}
			return string.Format("{0:00}:{1:00}", hours, minutes);
		}
		
		// CONVERTS MINUTES TO NUMBERS WITH AM OR PM 
		public static string MinutesTo12HourClock(int minutesToClock)
		{
			// 540 gives "09:00AM", with no space before the suffix. Under 60 minutes the hour
			// stays 0 and the suffix stays AM, so 30 gives "00:30AM".
			int minutes = minutesToClock;
			int hours = 0;
			string ampm = "AM";
			
			bool PM = false;
			if (minutesToClock > 59)
			{
				minutes = minutesToClock % 60;
				hours = (minutesToClock / 60);
				if (PM)
				{
					ampm = "PM";
					if (hours > 12) 
					{
						hours = 1;
						PM = false;
					}
				}
				else
				{
					ampm = "AM";
					// THE AFTERNOON COUNTS FROM 0, AS THE MORNING DOES: 780 GIVES 01:00PM
					if (hours > 11)
					{
						hours -= 12;
						ampm = "PM";
					}
				}
			}
			else
			{
			
			}
			return string.Format("{0:00}:{1:00}" + ampm, hours, minutes);
		}
		
		// CONVERTS MILLISECONDS TO HH:MM And SS
		public static string MilliSecondsToTime(int milliseconds)
		{
			string hoursPrefix = "";
			string paddedSeconds = "";
			// 3725000 ms gives 1 hour, 2 minutes and 5 seconds, shown as "1:02:05". Below an hour
			// the minutes are not padded, so 65000 ms gives "1:05".
			int hours = (milliseconds / (1000 * 3600));
			int minutes = ((milliseconds % (1000 * 3600)) / (1000 * 60));
			int seconds = (((milliseconds % (1000 * 3600) % (1000 * 60))) / 1000);
			if (hours > 0)
			{
				hoursPrefix = hours + (minutes < 10 ? ":0" : ":");
			}
			if (seconds < 10)
			{
				paddedSeconds = "0" + seconds;
			}
			else
			{
				paddedSeconds = "" + seconds;
			}
			
			return hoursPrefix + minutes + ":" + paddedSeconds;
		}

		#endregion
	}
}
