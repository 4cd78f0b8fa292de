namespace Telbezo.Palplus.Base.ParameterFramework
{
	/// <summary>
	/// A parameter: its description and its value.
	/// </summary>
	public interface IParameter
	{
		/// <summary>
		/// Description of the parameter.
		/// </summary>
		IParameterDescription ParameterDescription { get; }

		/// <summary>
		/// The value, boxed.
		/// </summary>
		object Value { get; }
	}
}
