using System;

using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.Base.ParameterFramework
{
	/// <summary>
	/// Base of parameter factories: the values a created description takes.
	/// </summary>
	/// <typeparam name="T">Type of parameter.</typeparam>
	public abstract class AbstractParameterFactory<T> where T : IComparable<T>, IEquatable<T>
	{
		public string Name { get; set; }

		/// <summary>
		/// Display name; an empty one falls back to the name.
		/// </summary>
		public string DisplayName { get; set; }

		public ParameterDirection Direction { get; set; }

		public AccessLevels AccessLevel { get; set; }

		public VisibilityLevels Visibility { get; set; }

		public T MinValue { get; set; }

		public T MaxValue { get; set; }

		public T DefaultValue { get; set; }

		public T IncrementValue { get; set; }

		public ParameterAttributes Attributes { get; set; }

		public Unit Unit { get; set; }

		public Enumeration<T> Enumeration { get; set; }

		public bool HasBounds { get; set; }

		public bool HasDefault { get; set; }

		public int Sort { get; set; }

		/// <summary>
		/// Create a parameter description from the values set.
		/// </summary>
		/// <returns>The parameter description.</returns>
		public abstract IParameterDescription<T> Create();
	}
}
