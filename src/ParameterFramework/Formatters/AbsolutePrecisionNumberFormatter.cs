using System;

using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.Base.ParameterFramework.Formatters
{
    /// <summary>
    /// The formatter uses the precision from the unit to format the number string. If
    /// the precision is larger than 15 a precision of 10 will be used.
    /// </summary>
    public class AbsolutePrecisionNumberFormatter : IValueFormatter
    {
        /// <summary>
        /// Uses the precision from the unit to format the number string. If
        /// the precision is larger than 15 a precision of 10 will be used.
        /// </summary>
        /// <param name="value">The value to be formatted.</param>
        /// <param name="unit">The unit of value.</param>
        /// <param name="numberString">The formatted number as string.</param>
        /// <param name="unitString">The symbol of the unit.</param>
        public void Format(
            double value, double minValue, double maxValue, double incrementValue, Unit unit, out string numberString, out string unitString)
        {
            if (unit == null)
            {
                throw new ArgumentNullException("unit");
            }
            
            Unit localUnit;

            short precision = unit.Precision;
            // Limit the precision to avoid exceptions while rounding too many decimals.
            if (precision > 15)
            {
                precision = 10;
            }

            // The zero test rounds in the given unit at that unit's precision, so a value below
            // that precision shows as 0. The unit symbol then comes from the increment's
            // engineering unit, not from the value.
            if (Math.Round(unit.ConvertFromSI(value), precision) == 0.0d)
            {
                // Zero is shown if the rounded value is zero; the unit is taken from the increment value.

                unit.ConvertToENG(incrementValue, out localUnit);
                numberString = "0";
            }
            else
            {
                // Convert the value into its engineering unit; the format below rounds it to the decimals.
                double localValue = unit.ConvertToENG(value, out localUnit);
                // The decimals follow the factor of the engineering unit. With precision 3, a
                // factor of 1000 gives 3 + 3 = 6 decimals and a factor of 0.001 gives 0. The cast
                // truncates the logarithm toward zero, and the result is never negative.
                int decimals = Math.Max(precision + (int)Math.Log10(localUnit.Factor), 0);
                numberString = string.Format("{0:f" + decimals + "}", localValue);
            }

            unitString = localUnit.UnitSymbol;
        } 
    }
}
