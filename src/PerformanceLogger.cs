using System;
using System.Globalization;
using Telbezo.Palplus.Base.Performance;
using NLog;

namespace Telbezo.Palplus.Base
{
	/// <summary>
	/// Methods for logging performance data.
	/// </summary>
	public class PerformanceLogger
	{
		/// <summary>
		/// Fixed logger name, so these timing lines can be routed to their own NLog target. Every
		/// entry is written at Debug level.
		/// </summary>
		private static readonly NLog.Logger performanceLogger =
			NLog.LogManager.GetLogger("Telbezo.Palplus.Base.PerformanceLogger");

		/// <summary>
		/// Shared by all calls, so the header goes out once per process, ahead of the first entry
		/// of any kind.
		/// </summary>
		private static bool headerWritten = false;

		private PerformanceLogger()
		{
		}


		/// <summary>
		/// Log an absolute time.
		/// </summary>
		/// <param name="key">Identifier for time.</param>
		/// <param name="comment">Some info to describe what is measured.</param>
		public static void LogAbsoluteTime(string key, string comment)
		{
			WriteHeader();

			var now = DateTime.Now;
			// The empty field between the time and the ticks is the relative-time column of the
			// header. TickCount is milliseconds since system start and wraps to negative after
			// about 24.9 days.
			performanceLogger.Debug(
				string.Format(CultureInfo.InvariantCulture, "\t{0}\t{1}\t\t{2}\t{3}", key, now.ToLongTimeString(), Environment.TickCount, comment));
		}


		/// <summary>
		/// Log a time span.
		/// </summary>
		/// <param name="key">Identifier for timespan.</param>
		/// <param name="comment">Some info to describe what is measured.</param>
		/// <param name="timespan">Time span.</param>
		public static void LogTimeSpan(string key, string comment, TimeSpan timespan)
		{
			WriteHeader();
			// The absolute-time column is left empty. The invariant culture prints fractional
			// milliseconds with '.'.
			performanceLogger.Debug(
				string.Format(CultureInfo.InvariantCulture, "\t{0}\t\t{1}\t{2}\t{3}", key, timespan.TotalMilliseconds, Environment.TickCount, comment));
		}


		/// <summary>
		/// Log a performance counter value.
		/// </summary>
		/// <param name="comment">Some info to describe what is measured.</param>
		/// <param name="reading">Performance counter reading.</param>
		public static void LogPerformanceCounter(PerformanceReading reading, string comment)
		{
			WriteHeader();
			// The counter value goes in the absolute-time column, using the same layout as
			// LogAbsoluteTime.
			performanceLogger.Debug(string.Format(CultureInfo.InvariantCulture,
				"\t{0}\t{1}\t\t{2}\t{3}", reading.PerformanceCounter.Name, reading.Value, Environment.TickCount, comment));
		}

		private static void WriteHeader()
		{
			if (!headerWritten)
			{
				performanceLogger.Debug("\tKey\tAbsolute Time\tRelative Time [ms]\tTicks [ms]\tComment");
				headerWritten = true;
			}
		}
	}
}
