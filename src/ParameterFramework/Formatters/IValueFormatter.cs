using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.Base.ParameterFramework.Formatters
{
	/// <summary>
	/// Formats a value for display.
	/// </summary>
	public interface IValueFormatter
	{
		/// <summary>
		/// Formats the value.
		/// </summary>
		/// <param name="value">The value to be formatted, in SI.</param>
		/// <param name="minValue">The minimum value, in SI.</param>
		/// <param name="maxValue">The maximum value, in SI.</param>
		/// <param name="incrementValue">The increment value, in SI.</param>
		/// <param name="unit">The unit of value.</param>
		/// <param name="numberString">The formatted number as string.</param>
		/// <param name="unitString">The symbol of the unit.</param>
		void Format(
			double value, double minValue, double maxValue, double incrementValue, Unit unit, out string numberString, out string unitString);
	}
}
