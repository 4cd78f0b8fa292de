namespace Telbezo.Palplus.Base.Performance
{
	/// <summary>
	/// A named performance counter.
	/// </summary>
	public class PerformanceCounter
	{
		private readonly string name;

		/// <summary>
		/// Create new instance.
		/// </summary>
		/// <param name="name">Name of the counter.</param>
		public PerformanceCounter(string name)
		{
			this.name = name;
		}

		/// <summary>
		/// Name of the counter.
		/// </summary>
		public string Name
		{
			get { return this.name; }
		}
	}
}
