using System;

namespace Telbezo.Palplus.Base.Units
{
	/// <summary>
	/// Thrown when a unit is unknown, or when a value cannot be brought into a unit of another
	/// dimension.
	/// </summary>
	public class UnitException : Exception
	{
		/// <summary>
		/// Create new instance.
		/// </summary>
		/// <param name="message">The error message.</param>
		public UnitException(string message)
			: base(message)
		{
		}
	}
}
