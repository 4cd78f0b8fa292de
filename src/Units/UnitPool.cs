using System.Collections.Generic;
using System.Linq;

namespace Telbezo.Palplus.Base.Units
{
	/// <summary>
	/// The fixed table of known units, one instance per symbol.
	/// </summary>
	public static class UnitPool
	{
		private static readonly Unit[] units =
		{
			// Dimensionless, for values without a unit.
			new Unit("", "", 1),
			new Unit("km", "m", 1e3),
			new Unit("m", "m", 1),
			new Unit("mm", "m", 1e-3),
			new Unit("\u00B5m", "m", 1e-6),
			new Unit("nm", "m", 1e-9),
			new Unit("L", "m\u00B3", 1e-3),
			new Unit("mL", "m\u00B3", 1e-6),
			new Unit("\u00B5L", "m\u00B3", 1e-9),
			new Unit("nL", "m\u00B3", 1e-12),
			new Unit("s", "s", 1),
			new Unit("ms", "s", 1e-3),
			new Unit("\u00B5s", "s", 1e-6),
		};

		/// <summary>
		/// Gets the unit of the given symbol.
		/// </summary>
		/// <param name="symbol">Symbol of the unit, such as "mm", or "" for no unit.</param>
		/// <returns>The pool's unit of that symbol.</returns>
		/// <exception cref="UnitException">No unit has that symbol.</exception>
		public static Unit GetUnit(string symbol)
		{
			foreach (Unit unit in units)
			{
				if (unit.UnitSymbol == symbol)
				{
					return unit;
				}
			}
			throw new UnitException(string.Format("Unknown unit '{0}'.", symbol));
		}

		/// <summary>
		/// Gets the units of one dimension.
		/// </summary>
		/// <param name="siUnitSymbol">Symbol of the dimension's SI unit.</param>
		internal static IEnumerable<Unit> GetUnits(string siUnitSymbol)
		{
			return units.Where(unit => unit.SIUnitSymbol == siUnitSymbol);
		}
	}
}
