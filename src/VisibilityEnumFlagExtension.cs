using System;
using JetBrains.Annotations;

namespace Telbezo.Palplus.Base
{
    /// <summary>
	/// Utilty class for enum VisibilityLevels.
    /// </summary>
	[UsedImplicitly]
	public static class VisibilityEnumFlagExtension
    {
		/// <summary>
		/// Convert Visibility Levels to VisibilityComponents.
		/// </summary>
		/// <param name="variable">Visibility lever to transform.</param>
		/// <returns>VisibilityComponents according to the set Visibility level.</returns>
		public static VisibilityComponents GetComponentsFlags(this VisibilityLevels variable)
		{
			// A plain numeric cast, so each VisibilityLevels bit must mean the same component in
			// VisibilityComponents.
			return (VisibilityComponents)variable;
		}

		/// <summary>
		/// Checks whether VisibiltyLevels contains a specific visibility component.
		/// </summary>
		/// <param name="visibilityLevels">Visibility levels.</param>
		/// <param name="components">Component to check for.</param>
		/// <returns>True if level contains component.</returns>
		[Pure]
		public static bool HasComponent(this VisibilityLevels visibilityLevels, VisibilityComponents components)
		{
			var required = Convert.ToUInt64(components);
			// True only if every bit of components is set, and a component of 0 always gives true.
			// For example, level 6 (110) contains component 4 but not 5 (101).
			return (Convert.ToUInt64(visibilityLevels) & required) == required;
		}


		/// <summary>
		/// Tests whether variable has the flag value set
		/// </summary>
		public static bool HasFlag([CanBeNull] this Enum variable, [NotNull] Enum value)
		{
			// A null variable returns false before value is checked.
			if (variable == null)
				return false;

			// check if from the same type.
			if (value == null)
				throw new ArgumentNullException("value");

			if (value.GetType() != variable.GetType())
			{
				throw new ArgumentException(
					string.Format(
						"Enumeration type mismatch.  The flag is of type '{0}', was expecting '{1}'.",
						value.GetType(), variable.GetType()));
			}

			var num = Convert.ToUInt64(value);
			// True only if every bit of value is set in variable, so a value of 0 always gives
			// true.
			return ((Convert.ToUInt64(variable) & num) == num);
		}


	}

}
