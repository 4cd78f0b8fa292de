using System;

using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.Base.ParameterFramework.Formatters
{
    /// <summary>
    /// The formatter simply converts the double value to a string with 3 decimals.
    /// </summary>
    public class NumberFormatter : IValueFormatter
    {
        /// <summary>
        /// Converts the double value to a string with 3 decimals.
        /// </summary>
        /// <param name="value">The value to be formatted.</param>
        /// <param name="unit">The unit of value.</param>
        /// <param name="numberString">The formatted number as string.</param>
        /// <param name="unitString">The symbol of the unit.</param>
        public void Format(
            double value, double minValue, double maxValue, double incrementValue, Unit unit, out string numberString, out string unitString)
        {
            // Shows up to three decimals with trailing zeros dropped, using the current culture.
            // For example, 2.5 gives "2.5" and 1.23456 gives "1.235". The unit is ignored and the
            // unit string is always empty.
            numberString = String.Format("{0:0.###}", value);
            unitString = String.Empty;
        }
    }
}
