/*
 * Checks the number formatters and unit lookup. Every value is given in metres, and the helper
 * passes the increment that sets the formatter's precision.
 */
using System;
using System.Globalization;
using Telbezo.Palplus.Base.ParameterFramework.Formatters;
using Telbezo.Palplus.Base.Units;
using Xunit;

namespace Telbezo.Palplus.Base.Tests
{
	public class UnitsTests
	{
		private static readonly Unit Metre = UnitPool.GetUnit("m");

		public UnitsTests()
		{
			// xUnit creates a new instance for each test, so every test runs with the invariant
			// culture and '.' as the decimal separator.
			CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		}

		private static string[] Format(IValueFormatter formatter, double value, double incrementValue)
		{
			string numberString, unitString;
			formatter.Format(value, -1, 1, incrementValue, Metre, out numberString, out unitString);
			return new[] { numberString, unitString };
		}

		[Fact]
		public void NumberFormatterShowsUpToThreeDecimals()
		{
			string numberString, unitString;
			new NumberFormatter().Format(1.23456, 0, 2, 0.1, null, out numberString, out unitString);

			// 1.23456 is rounded to three decimals, and with no unit the unit string is empty.
			Assert.Equal("1.235", numberString);
			Assert.Equal("", unitString);
		}

		[Fact]
		public void AbsolutePrecisionFormatterUsesEngineeringUnit()
		{
			var formatter = new AbsolutePrecisionNumberFormatter();

			// Below the unit's precision: zero, in the increment's engineering unit.
			Assert.Equal(new[] { "0", "mm" }, Format(formatter, 0.0004, 0.001));
			// Decimals are the precision plus the log of the engineering unit's factor.
			Assert.Equal(new[] { "13", "mm" }, Format(formatter, 0.0126, 0.001));
			// The increment of 0.001 m means 3 decimals in metres. In mm that becomes 3 +
			// log10(0.001) = 0, so 0.0126 shows as 13; in km it becomes 3 + 3 = 6, so 2500 shows
			// as 2.500000.
			Assert.Equal(new[] { "2.500000", "km" }, Format(formatter, 2500, 0.001));
			// A millimetre in metres is kept when the value is shown in kilometres.
			Assert.Equal(new[] { "1.234568", "km" }, Format(formatter, 1234.5678, 0.001));
			// A null unit throws ArgumentNullException.
			Assert.Throws<ArgumentNullException>(() => formatter.Format(1, 0, 2, 1, null, out _, out _));
		}

		[Theory]
		[InlineData(0, "0", "mm")]
		[InlineData(0.0123, "12", "mm")]
		[InlineData(5e-11, "0.050", "nm")]
		[InlineData(-2.5, "-2.50", "m")]
		[InlineData(25, "25.0", "m")]
		[InlineData(250, "250", "m")]
		[InlineData(5e6, "5000", "km")]
		public void RelativePrecisionFormatterChoosesDecimalsBySize(double value, string number, string unit)
		{
			// The number of decimals shrinks as the value grows: -2.5 m shows as -2.50, 25 m as
			// 25.0 and 250 m as 250. A value of 5e6 m stays in km as 5000.
			Assert.Equal(new[] { number, unit }, Format(new RelativePrecisionNumberFormatter(), value, 0.001));
		}

		[Fact]
		public void RelativePrecisionFormatterNeedsUnit()
		{
			Assert.Throws<ArgumentNullException>(() => new RelativePrecisionNumberFormatter().Format(1, 0, 2, 1, null, out _, out _));
		}

		[Fact]
		public void UnknownSymbolThrows()
		{
			// The exception message names the symbol that was not found.
			var exception = Assert.Throws<UnitException>(() => UnitPool.GetUnit("furlong"));
			Assert.Contains("furlong", exception.Message);
		}
	}
}
