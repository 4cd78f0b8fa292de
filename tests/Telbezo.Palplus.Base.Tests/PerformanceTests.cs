/*
 * Checks the output format of PerformanceLogger through an in-memory NLog target, and checks the
 * results of PerformanceStatistics on small sets of durations. The logger writes a tab-separated
 * header before its first line. After that, each call writes one line with key, absolute time,
 * relative time, ticks and comment columns, and columns that don't apply stay empty. Setting
 * LogManager.Configuration replaces NLog's global configuration for the whole process.
 */
using System;
using System.Linq;
using NLog;
using NLog.Config;
using NLog.Targets;
using Telbezo.Palplus.Base.Performance;
using Xunit;

namespace Telbezo.Palplus.Base.Tests
{
	public class PerformanceTests
	{
		[Fact]
		public void LoggerWritesHeaderOnceThenOneLinePerCall()
		{
			var target = new MemoryTarget { Layout = "${message}" };
			var config = new LoggingConfiguration();
			// The rule matches only the logger with this name, so log messages from other code
			// never reach the target.
			config.AddRule(LogLevel.Debug, LogLevel.Fatal, target, "Telbezo.Palplus.Base.PerformanceLogger");
			LogManager.Configuration = config;

			PerformanceLogger.LogAbsoluteTime("boot", "absolute");
			PerformanceLogger.LogTimeSpan("move", "span", TimeSpan.FromMilliseconds(12.5));
			PerformanceLogger.LogPerformanceCounter(new PerformanceReading(new PerformanceCounter("cpu"), 42.5f), "counter");

			var lines = target.Logs.ToList();
			// The header plus one line for each of the three calls.
			Assert.Equal(4, lines.Count);
			Assert.Equal("\tKey\tAbsolute Time\tRelative Time [ms]\tTicks [ms]\tComment", lines[0]);
			// An absolute-time entry fills only the second column, so the relative-time column
			// between the two tabs stays empty.
			Assert.Matches("^\tboot\t[^\t]+\t\t-?\\d+\tabsolute$", lines[1]);
			Assert.Matches("^\tmove\t\t12.5\t-?\\d+\tspan$", lines[2]);
			// A counter reading puts its value, 42.5, in the absolute column and leaves the
			// relative column empty.
			Assert.Matches("^\tcpu\t42.5\t\t-?\\d+\tcounter$", lines[3]);
		}

		[Fact]
		public void StatisticsOfOddAndEvenCounts()
		{
			var odd = new PerformanceStatistics(new[] { 30, 10, 20 }.Select(ms => TimeSpan.FromMilliseconds(ms)));
			Assert.Equal(TimeSpan.FromMilliseconds(20), odd.GetMedian());
			Assert.Equal(TimeSpan.FromMilliseconds(20), odd.GetAverage());
			// Mean 20, deviations of -10, 0 and 10, and squares summing to 200. Dividing by n-1 =
			// 2 gives 100, whose root is 10 ms, so this is the sample standard deviation; dividing
			// by 3 would give about 8.16 ms.
			Assert.Equal(TimeSpan.FromMilliseconds(10), odd.GetStandardDeviation());
			Assert.Equal(TimeSpan.FromMilliseconds(10), odd.GetMinimum());
			Assert.Equal(TimeSpan.FromMilliseconds(30), odd.GetMaximum());

			var even = new PerformanceStatistics(new[] { 40, 10, 20, 30 }.Select(ms => TimeSpan.FromMilliseconds(ms)));
			// Sorted, the values are 10, 20, 30 and 40, and the median is the mean of the middle
			// pair: (20+30)/2 = 25.
			Assert.Equal(TimeSpan.FromMilliseconds(25), even.GetMedian());

			var single = new PerformanceStatistics(new[] { TimeSpan.FromTicks(7) });
			// With one sample, n-1 is zero, and the expected result is 0 ticks.
			Assert.Equal(0, single.GetStandardDeviationTicks());
		}
	}
}
