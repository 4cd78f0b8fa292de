/*
 * Converts Vector and Cuboid values into a given display unit. For each Vector component it checks
 * that the SI symbols match, then rescales the SI value into the target unit. A Cuboid is handled
 * by converting its origin and extents as two separate Vectors. Both methods return object, so
 * callers cast the result back to the concrete type.
 */
using System;

using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.Base.ParameterFramework
{
    /// <summary>
    /// Some useful vector extension functions.
    /// </summary>
    internal static class Extensions
    {
        /// <summary>
        /// Apply a unit to the vector.
        /// </summary>
        /// <param name="vector">The vector.</param>
        /// <param name="unit">The unit to apply on vector.</param>
        /// <returns>The specified vector with unit.</returns>
        internal static object ApplyUnit(this Vector vector, Unit unit)
        {
            // A component whose SI symbol differs from the target's is accepted when it is zero,
            // so a zero coordinate in another quantity kind does not stop the conversion.
            if (!vector.QuantityX.Unit.SIUnitSymbol.Equals(unit.SIUnitSymbol))
            {
                if (!vector.QuantityX.IsZero())
                {
                    throw new UnitException(string.Format("Units {0} and {1} are not compliant!", 
                        vector.QuantityX.Unit.SIUnitSymbol, unit.SIUnitSymbol));
                }
            }

            if (!vector.QuantityY.Unit.SIUnitSymbol.Equals(unit.SIUnitSymbol))
            {
                if (!vector.QuantityY.IsZero())
                {
                    throw new UnitException(string.Format("Units {0} and {1} are not compliant!", 
                        vector.QuantityY.Unit.SIUnitSymbol, unit.SIUnitSymbol));
                }
            }

            if (!vector.QuantityZ.Unit.SIUnitSymbol.Equals(unit.SIUnitSymbol))
            {
                if (!vector.QuantityZ.IsZero())
                {
                    throw new UnitException(string.Format("Units {0} and {1} are not compliant!",
                        vector.QuantityZ.Unit.SIUnitSymbol, unit.SIUnitSymbol));
                }
            }

            // The new vector is built from each component's SI value, so a component in any unit
            // with the same SI symbol is rescaled into the target unit.
            return new Vector(unit.ConvertFromSI(vector.QuantityX.ValueSI),
                unit.ConvertFromSI(vector.QuantityY.ValueSI),
                unit.ConvertFromSI(vector.QuantityZ.ValueSI),
                unit);
        }

        internal static object ApplyUnit(this Cuboid cuboid, Unit unit)
        {
            // Both vectors go through the checks above, so either the origin or the extents can
            // raise UnitException.
            return new Cuboid((Vector)ApplyUnit(cuboid.Origin,unit),
                (Vector)ApplyUnit(cuboid.Extents, unit));
        }
    }
}
