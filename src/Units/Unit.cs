using System;
using System.Collections.Generic;
using System.Linq;

namespace Telbezo.Palplus.Base.Units
{
	/// <summary>
	/// A unit of measure, such as mm. Units are taken from <see cref="UnitPool"/>, which holds one
	/// instance per symbol, so two units are equal only when they are the same instance.
	/// </summary>
	public sealed class Unit
	{
		private readonly string unitSymbol;
		private readonly string siUnitSymbol;
		private readonly double factor;

		/// <summary>
		/// Create new instance.
		/// </summary>
		/// <param name="unitSymbol">Symbol of this unit, such as "mm".</param>
		/// <param name="siUnitSymbol">Symbol of the SI unit of the same dimension, such as "m".</param>
		/// <param name="factor">Value of one of this unit in the SI unit, such as 0.001 for mm.</param>
		internal Unit(string unitSymbol, string siUnitSymbol, double factor)
		{
			this.unitSymbol = unitSymbol;
			this.siUnitSymbol = siUnitSymbol;
			this.factor = factor;
		}

		/// <summary>
		/// Symbol of this unit, such as "mm".
		/// </summary>
		public string UnitSymbol
		{
			get { return this.unitSymbol; }
		}

		/// <summary>
		/// Symbol of the SI unit of this unit's dimension, such as "m" for "mm". Units of one
		/// dimension share it.
		/// </summary>
		public string SIUnitSymbol
		{
			get { return this.siUnitSymbol; }
		}

		/// <summary>
		/// Value of one of this unit in the SI unit: 0.001 for mm, 1000 for km.
		/// </summary>
		public double Factor
		{
			get { return this.factor; }
		}

		/// <summary>
		/// Decimals a value in this unit is shown with. Every unit of the pool shows three.
		/// </summary>
		public short Precision
		{
			get { return 3; }
		}

		/// <summary>
		/// Converts a SI value into this unit.
		/// </summary>
		/// <param name="valueSI">The value in the SI unit.</param>
		/// <returns>The value in this unit.</returns>
		public double ConvertFromSI(double valueSI)
		{
			return valueSI / this.factor;
		}

		/// <summary>
		/// Converts a SI value into the unit of this dimension that reads best in engineering
		/// form: the one with the largest factor not above the absolute value, else the smallest.
		/// </summary>
		/// <param name="valueSI">The value in the SI unit.</param>
		/// <param name="engUnit">The unit chosen.</param>
		/// <returns>The value in <paramref name="engUnit"/>.</returns>
		public double ConvertToENG(double valueSI, out Unit engUnit)
		{
			IEnumerable<Unit> dimension = UnitPool.GetUnits(this.siUnitSymbol).OrderBy(unit => unit.factor);
			engUnit = dimension.LastOrDefault(unit => unit.factor <= Math.Abs(valueSI)) ?? dimension.First();
			return engUnit.ConvertFromSI(valueSI);
		}
	}
}
