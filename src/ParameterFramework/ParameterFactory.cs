/*
 * Builds ParameterDescription<T> objects from the factory's inherited settings. Overloads let the
 * caller pass the name, the display name and the attributes directly. Every public Create checks
 * the name and uses the name as the display name when none is given. Each then calls
 * CreateInternal, which checks that a unit is set and that T is a supported value type. For Vector
 * and Cuboid, CreateInternal also re-expresses the increment, minimum, maximum and default values
 * in the factory's unit before it builds the description.
 */
using System;

using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.Base.ParameterFramework
{
    /// <summary>
    /// Creates a parameter description of a certain type.
    /// </summary>
    /// <typeparam name="T">Type of parameter.</typeparam>
    public class ParameterFactory<T>
        : AbstractParameterFactory<T> where T : IComparable<T>, IEquatable<T>
    {

        #region Public Method(s)

        /// <summary>
        /// Create a parameter description of the specified type.
        /// </summary>
        /// <typeparam name="T">Type of parameter.</typeparam>
        /// <returns>The parameter description.</returns>
        public override IParameterDescription<T> Create()
        {
            // The name comes from the factory's own Name property, so this overload fails with
            // InvalidOperationException when that property was never set or is empty.
            if (String.IsNullOrEmpty(Name))
            {
                throw new InvalidOperationException("Name property not specified");
            }

            // An empty DisplayName falls back to Name. Since Name was checked above, the
            // description always gets a non-empty display name.
            return
                CreateInternal(
                    Name,
                    Direction,
                    String.IsNullOrEmpty(DisplayName) ? Name : DisplayName,
                    AccessLevel,
                    Visibility,
                    MinValue,
                    MaxValue,
                    DefaultValue,
                    IncrementValue,
                    Attributes,
                    Unit,
                    Enumeration,
                    HasBounds,
                    HasDefault,
                    Sort);
        }

        /// <summary>
        /// Create a parameter description of the specified type.
        /// </summary>
        /// <typeparam name="T">Type of parameter.</typeparam>
        /// <param name="name">Name of parameter.</param>
        /// <returns>The parameter description.</returns>
        public IParameterDescription<T> Create(string name)
        {
            // The argument takes the place of the Name property for this call only, and the
            // property is left unchanged. The display name still comes from the DisplayName
            // property and falls back to this argument when that property is empty.
            if (String.IsNullOrEmpty(name))
            {
                throw new InvalidOperationException("Name property not specified");
            }

            return
                CreateInternal(
                    name,
                    Direction,
                    String.IsNullOrEmpty(DisplayName) ? name : DisplayName,
                    AccessLevel,
                    Visibility,
                    MinValue,
                    MaxValue,
                    DefaultValue,
                    IncrementValue,
                    Attributes,
                    Unit,
                    Enumeration,
                    HasBounds,
                    HasDefault,
                    Sort);
        }

        /// <summary>
        /// Create a parameter description of the specified type.
        /// </summary>
        /// <typeparam name="T">Type of parameter.</typeparam>
        /// <param name="name">Name of parameter.</param>
        /// <param name="displayName">Display name of parameter.</param>
        /// <returns>The parameter description.</returns>
        public IParameterDescription<T> Create(string name, string displayName)
        {
            // Both the name and the display name come from the arguments, and the DisplayName
            // property is not used. An empty displayName falls back to name, so passing null gives
            // a description whose display name equals its name.
            if (String.IsNullOrEmpty(name))
            {
                throw new InvalidOperationException("Name property not specified");
            }

            return
                CreateInternal(
                    name,
                    Direction,
                    String.IsNullOrEmpty(displayName) ? name : displayName,
                    AccessLevel,
                    Visibility,
                    MinValue,
                    MaxValue,
                    DefaultValue,
                    IncrementValue,
                    Attributes,
                    Unit,
                    Enumeration,
                    HasBounds,
                    HasDefault,
                    Sort);
        }

        /// <summary>
        /// Create a parameter description of the specified type.
        /// </summary>
        /// <typeparam name="T">Type of parameter.</typeparam>
        /// <param name="name">Name of parameter.</param>
        /// <param name="displayName">Display name of parameter.</param>
        /// <param name="attributes">Attributes of parameter.</param>
        /// <returns>The parameter description.</returns>
        public IParameterDescription<T> Create(
            string name, string displayName, ParameterAttributes attributes)
        {
            // The attributes argument replaces the Attributes property. Every other setting,
            // including bounds, default, increment, unit and sort, still comes from the factory's
            // properties.
            if (String.IsNullOrEmpty(name))
            {
                throw new InvalidOperationException("Name property not specified");
            }

            return
                CreateInternal(
                    name,
                    Direction,
                    String.IsNullOrEmpty(displayName) ? name : displayName,
                    AccessLevel,
                    Visibility,
                    MinValue,
                    MaxValue,
                    DefaultValue,
                    IncrementValue,
                    attributes,
                    Unit,
                    Enumeration,
                    HasBounds,
                    HasDefault,
                    Sort);
        }

        #endregion

        #region Private Method(s)

        /// <summary>
        /// This is the one construction path shared by all Create overloads. It validates the
        /// settings, converts Vector and Cuboid values into the given unit, and then constructs the
        /// description. It is static, so it sees only the values passed in and not the factory's
        /// properties.
        /// </summary>
        private static IParameterDescription<T> CreateInternal(
            string name, 
            ParameterDirection direction,
            string displayName,
            AccessLevels accessLevel,
            VisibilityLevels visibility,
            T minValue,
            T maxValue,
            T defaultValue,
            T incrementValue,
            ParameterAttributes attributes,
            Unit unit,
            Enumeration<T> enumeration,
            bool hasBounds,
            bool hasDefault,
            int sort)
        {
            // A null or empty name is rejected here with ArgumentNullException. The public
            // overloads have already thrown InvalidOperationException for the same case.
            if (String.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException("name");
            }

            // A unit is required for every T, including string, bool and DateTime, so a factory
            // must always have a unit set.
            if (unit == null)
            {
                throw new ArgumentNullException("unit");
            }

            // Only these nine types are accepted. Any other T, even one that meets the generic
            // constraints, fails here with ArgumentException. ParameterXmlSerializer dispatches on
            // the same nine types, so adding a type here means adding a branch there as well.
            if (typeof(T) != typeof(int) &&
                typeof(T) != typeof(float) &&
                typeof(T) != typeof(double) &&
                typeof(T) != typeof(string) &&
                typeof(T) != typeof(bool) &&
                typeof(T) != typeof(DateTime) &&
                typeof(T) != typeof(MachineObjectReference) &&
                typeof(T) != typeof(Vector) &&
				typeof(T) != typeof(Cuboid))
            {
                throw new ArgumentException(
                    "The parameter type " + typeof(T) + " is currently not supported.");
            }

            /*
             * Create parameter with re-apply of unit if needed
             */

            if (typeof(T) == typeof(Vector))
            {
                // Each of the four values is checked on its own and converted only when its unit
                // does not equal the parameter's unit. For example, if only the increment is in
                // another unit, only the increment is rebuilt. ApplyUnit throws UnitException when
                // a nonzero component's SI symbol does not match.
                Vector localValue = (Vector)(object)incrementValue;
                if (!localValue.Unit.Equals(unit))
                {
                    incrementValue = (T)localValue.ApplyUnit(unit);
                }

                // The same reference variable is reused for the minimum, maximum and default. Each
                // converted result is written back into the generic parameter that is later passed
                // to the constructor.
                localValue = (Vector)(object)minValue;
                if (!localValue.Unit.Equals(unit))
                {
                    minValue = (T)localValue.ApplyUnit(unit);
                }

                localValue = (Vector)(object)maxValue;
                if (!localValue.Unit.Equals(unit))
                {
                    maxValue = (T)localValue.ApplyUnit(unit);
                }

                localValue = (Vector)(object)defaultValue;
                if (!localValue.Unit.Equals(unit))
                {
                    defaultValue = (T)localValue.ApplyUnit(unit);
                }
            }
            else if (typeof(T) == typeof(Cuboid))
            {
                // For a Cuboid only the origin's unit is compared. When it differs, ApplyUnit
                // converts both the origin and the extents. When the origin already matches, the
                // extents are kept exactly as given.
                Cuboid localValue = (Cuboid)(object)incrementValue;
                if (!localValue.Origin.Unit.Equals(unit))
                {
                    incrementValue = (T)localValue.ApplyUnit(unit);
                }

                localValue = (Cuboid)(object)minValue;
                if (!localValue.Origin.Unit.Equals(unit))
                {
                    minValue = (T)localValue.ApplyUnit(unit);
                }

                localValue = (Cuboid)(object)maxValue;
                if (!localValue.Origin.Unit.Equals(unit))
                {
                    maxValue = (T)localValue.ApplyUnit(unit);
                }

                localValue = (Cuboid)(object)defaultValue;
                if (!localValue.Origin.Unit.Equals(unit))
                {
                    defaultValue = (T)localValue.ApplyUnit(unit);
                }
            }

            // Vector and Cuboid values reach the description in the parameter's unit. Values of
            // every other type are passed through unchanged.
            return new ParameterDescription<T>(name, direction, displayName, accessLevel, visibility, 
                minValue, maxValue, defaultValue, incrementValue, attributes, unit, enumeration, hasBounds, hasDefault, sort);
        }

        #endregion
    }
}
