using System;

using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.Base.ParameterFramework.Formatters
{
    /// <summary>
    /// <para>The formatter converts the value to an engineering unit and chooses the decimals by its size:</para>
    /// <para>0 decimals if the value has the same unit as the increment and is below 1000,</para>
    /// <para>otherwise 3 decimals below 1, 2 decimals below 10, 1 decimal below 100 and 0 decimals above.</para>
    /// </summary>
    public class RelativePrecisionNumberFormatter : IValueFormatter
    {
        /// <summary>
        /// Converts the precision from the unit.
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
            int decimals = 0;

            short precision = unit.Precision;
            // Limit the precision to avoid exceptions while rounding too many decimals.
            if (precision > 15)
            {
                precision = 10;
            }

            // Only an exact zero takes this path. A tiny non-zero value goes on to the size rules
            // below.
            if (value == 0.0d)
            {
                // Zero is shown, independent of the minimum: If the minimum value is auto generated, it is not exactly 
                // zero if the unit is a SI-unit.

                unit.ConvertToENG(incrementValue, out localUnit);
                numberString = "0";
                unitString = localUnit.UnitSymbol;
                return;
            }

            // Calculate rounding value based on value.
            double localValue = Math.Round(unit.ConvertToENG(value, out localUnit), precision);
            Unit localIncrementUnit;
            Math.Round(unit.ConvertToENG(incrementValue, out localIncrementUnit), precision);
            // The first rule applies only when the value ends up in the same engineering unit as
            // the increment. Otherwise size decides: 12.34 shows as "12.3" in a different unit and
            // as "12" in the increment's unit. A value that rounds to zero fails the first rule
            // and gets three decimals.
            if (localUnit.UnitSymbol.Equals(localIncrementUnit.UnitSymbol) && Math.Abs(localValue) > 0.0d && 
                Math.Abs(localValue) < 1000.0d)
            {
                // Tutorial machines have small min and max values.
                // For example max = 500mm, min = -5mm.
                // The unit tutorial machine is mm, the x axis values would be shown as following:
                // -5 -4 -3 -2 -1 0 1 2 3 4 5
                decimals = 0;
            }
            else if (Math.Abs(localValue) < 1.0d)
            {
                decimals = 3;
            }
            else if (Math.Abs(localValue) < 10.0d)
            {
                decimals = 2;
            }
            else if (Math.Abs(localValue) < 100.0d)
            {
                decimals = 1;
            }
            else
            {
                decimals = 0;
            }
            unitString = localUnit.UnitSymbol;
            // Both the number and the unit symbol come from the engineering unit chosen for the
            // value, not from the unit passed in.
            numberString = string.Format("{0:f" + decimals + "}", localValue);
        }
    }
}
