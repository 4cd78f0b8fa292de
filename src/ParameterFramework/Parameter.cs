using System;

namespace Telbezo.Palplus.Base.ParameterFramework
{
	/// <summary>
	/// A named parameter value of type <typeparamref name="T"/>.
	/// </summary>
	/// <typeparam name="T">Type of parameter.</typeparam>
	public class Parameter<T> : IParameter where T : IComparable<T>, IEquatable<T>
	{
		private readonly IParameterDescription parameterDescription;
		private readonly T value;

		/// <summary>
		/// Create new instance.
		/// </summary>
		/// <param name="name">Name of parameter.</param>
		/// <param name="value">Value of parameter.</param>
		public Parameter(string name, T value)
		{
			// Only the name and the value type are known; the rest of the description keeps its defaults.
			this.parameterDescription = new ParameterDescription<T>(name, default(ParameterDirection), name, default(AccessLevels),
				default(VisibilityLevels), default(T), default(T), default(T), default(T), default(ParameterAttributes), null, null,
				false, false, 0);
			this.value = value;
		}

		/// <summary>
		/// Description of the parameter, with the parameter's name and value type.
		/// </summary>
		public IParameterDescription ParameterDescription
		{
			get { return this.parameterDescription; }
		}

		/// <summary>
		/// The value.
		/// </summary>
		public T Value
		{
			get { return this.value; }
		}

		object IParameter.Value
		{
			get { return this.value; }
		}
	}
}
