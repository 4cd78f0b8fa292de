/*
 * Holds a parameter's settings unchanged: the constructor stores each of its fifteen arguments in
 * a get-only property, so an instance cannot change after construction, and ValueType comes from T
 * instead of being stored. Parameter<T> creates one that holds only a name, with a null unit and
 * enumeration.
 */
using System;

using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.Base.ParameterFramework
{
	/// <summary>
	/// Description of a parameter whose value is of type <typeparamref name="T"/>, as
	/// <see cref="ParameterFactory{T}"/> creates it.
	/// </summary>
	/// <typeparam name="T">Type of parameter.</typeparam>
	public class ParameterDescription<T> : IParameterDescription<T>
	{
		/// <summary>
		/// Create new instance.
		/// </summary>
		public ParameterDescription(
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
			// Values are stored as given, without checks; an empty DisplayName is not replaced by
			// the name here.
			Name = name;
			Direction = direction;
			DisplayName = displayName;
			AccessLevel = accessLevel;
			Visibility = visibility;
			MinValue = minValue;
			MaxValue = maxValue;
			DefaultValue = defaultValue;
			IncrementValue = incrementValue;
			Attributes = attributes;
			Unit = unit;
			Enumeration = enumeration;
			HasBounds = hasBounds;
			HasDefault = hasDefault;
			Sort = sort;
		}

		public string Name { get; }

		/// <summary>
		/// Always typeof(T).
		/// </summary>
		public Type ValueType
		{
			// Reported even when the value properties hold default(T), such as null for a Vector.
			get { return typeof(T); }
		}

		public ParameterDirection Direction { get; }

		public string DisplayName { get; }

		public AccessLevels AccessLevel { get; }

		public VisibilityLevels Visibility { get; }

		public T MinValue { get; }

		public T MaxValue { get; }

		public T DefaultValue { get; }

		public T IncrementValue { get; }

		public ParameterAttributes Attributes { get; }

		public Unit Unit { get; }

		/// <summary>
		/// Kept by reference; the factory test expects the same Enumeration instance back.
		/// </summary>
		public Enumeration<T> Enumeration { get; }

		public bool HasBounds { get; }

		public bool HasDefault { get; }

		public int Sort { get; }
	}
}
