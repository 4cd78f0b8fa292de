namespace Telbezo.Palplus.Base.Performance
{
	/// <summary>
	/// A value read from a performance counter.
	/// </summary>
	public class PerformanceReading
	{
		private readonly PerformanceCounter performanceCounter;
		private readonly float value;

		/// <summary>
		/// Create new instance.
		/// </summary>
		/// <param name="performanceCounter">The counter read.</param>
		/// <param name="value">The value read from it.</param>
		public PerformanceReading(PerformanceCounter performanceCounter, float value)
		{
			this.performanceCounter = performanceCounter;
			this.value = value;
		}

		/// <summary>
		/// The counter read.
		/// </summary>
		public PerformanceCounter PerformanceCounter
		{
			get { return this.performanceCounter; }
		}

		/// <summary>
		/// The value read from the counter.
		/// </summary>
		public float Value
		{
			get { return this.value; }
		}
	}
}
