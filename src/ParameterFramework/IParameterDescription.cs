using System;

namespace Telbezo.Palplus.Base.ParameterFramework
{
	/// <summary>
	/// Description of a parameter.
	/// </summary>
	public interface IParameterDescription
	{
		/// <summary>
		/// Name of the parameter.
		/// </summary>
		string Name { get; }

		/// <summary>
		/// Type of the parameter's value.
		/// </summary>
		Type ValueType { get; }
	}
}
