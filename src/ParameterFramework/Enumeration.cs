using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Telbezo.Palplus.Base.ParameterFramework
{
	/// <summary>
	/// The values that an enumerated parameter may take.
	/// </summary>
	/// <typeparam name="T">Type of parameter.</typeparam>
	public class Enumeration<T>
	{
		private readonly ReadOnlyCollection<T> values;

		/// <summary>
		/// Create new instance.
		/// </summary>
		/// <param name="values">The values the parameter may take.</param>
		public Enumeration(IEnumerable<T> values)
		{
			this.values = new List<T>(values).AsReadOnly();
		}

		/// <summary>
		/// The values the parameter may take.
		/// </summary>
		public IList<T> Values
		{
			get { return this.values; }
		}
	}
}
