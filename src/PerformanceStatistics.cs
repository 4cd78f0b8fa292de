using System;
using System.Collections.Generic;
using System.Linq;

namespace Telbezo.Palplus.Base
{
	/// <summary>
	/// Container for some basic performance statistics on a list of TimeSpan objects.
	/// </summary>
	public class PerformanceStatistics
	{
		/// <summary>
		/// A private copy, so later changes to the caller's sequence do not alter the statistics.
		/// </summary>
		private readonly List<TimeSpan> values = new List<TimeSpan>();

		/// <summary>
		/// New object.
		/// </summary>
		/// <param name="values">List of TimeSpan instances used as basis for the statistic operations.</param>
		public PerformanceStatistics(IEnumerable<TimeSpan> values)
		{
			if (values == null)
				throw new ArgumentNullException("values");

			this.values.AddRange(values);
		}

		/// <summary>
		/// Median.
		/// </summary>
		/// <returns>TimeSpan in the middle of the list. Average of the inner two values if the list length is an even number.</returns>
		public TimeSpan GetMedian()
		{
			if (values.Count == 1)
				return values[0];


			var sortedValues = new List<TimeSpan>(values);
			sortedValues.Sort();
			// An empty list lands in this even branch and throws ArgumentOutOfRangeException at
			// index -1.
			if (values.Count%2 == 0)
			{
				var firstMedianValue = sortedValues[sortedValues.Count/2 - 1];
				var secondMedianValue = sortedValues[sortedValues.Count/2];
				// Integer division truncates: 20 and 30 ticks give 25, while 1 and 2 ticks give 1.
				return new TimeSpan((firstMedianValue.Ticks + secondMedianValue.Ticks)/2);
			}
			return sortedValues[sortedValues.Count/2];
		}

		/// <summary>
		/// Average.
		/// </summary>
		/// <returns>TimeSpan value of the average, rounded to the next ms.</returns>
		public TimeSpan GetAverage()
		{
			if (values.Count == 1)
				return values[0];

			// Math.Round uses banker's rounding to the nearest tick, so 2.5 ticks becomes 2.
			return new TimeSpan((long) Math.Round(GetAverageTicks()));
		}

		/// <summary>
		/// Average.
		/// </summary>
		/// <returns>TimeSpan value of the average in ticks.</returns>
		public double GetAverageTicks()
		{
			if (values.Count == 1)
				return values[0].Ticks;

			TimeSpan sum = TimeSpan.Zero;
			foreach (TimeSpan value in values)
			{
				sum += value;
			}
			// Casting to double first means 5 ticks over 2 values gives 2.5, not 2. An empty list
			// gives NaN.
			return (double) sum.Ticks/values.Count;
		}

		/// <summary>
		/// Standard deviation.
		/// </summary>
		/// <returns>TimeSpan value of the standard deviation, rounded to the next ms.</returns>
		public TimeSpan GetStandardDeviation()
		{
			return new TimeSpan((long) Math.Round(GetStandardDeviationTicks()));
		}

		/// <summary>
		/// Standard deviation.
		/// </summary>
		/// <returns>TimeSpan value of the standard deviation in ticks.</returns>
		public double GetStandardDeviationTicks()
		{
			// A single value would make the n-1 divisor zero, so its spread is defined as 0.
			if (values.Count == 1)
				return 0;

			double average = GetAverageTicks();
			double varianceSum = 0;
			foreach (TimeSpan value in values)
			{
				double diff = value.Ticks - average;
				diff *= diff;
				varianceSum += diff;
			}
			// Sample deviation with n-1. For values of 2 and 4 ticks: mean 3, sum of squares 2,
			// result sqrt(2) ≈ 1.41 ticks.
			return Math.Sqrt(varianceSum/(values.Count - 1));
		}

		/// <summary>
		/// Maximum.
		/// </summary>
		/// <returns>Maximum of the list.</returns>
		public TimeSpan GetMaximum()
		{
			// Enumerable.Max throws InvalidOperationException on an empty list, and Min does the
			// same.
			return values.Max();
		}

		/// <summary>
		/// Minimum.
		/// </summary>
		/// <returns>Minimum of the list.</returns>
		public TimeSpan GetMinimum()
		{
			return values.Min();
		}
	}
}
