using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.Base.ParameterFramework
{
	/// <summary>
	/// Description of a parameter whose value is of type <typeparamref name="T"/>.
	/// </summary>
	/// <typeparam name="T">Type of parameter.</typeparam>
	public interface IParameterDescription<T> : IParameterDescription
	{
		ParameterDirection Direction { get; }

		string DisplayName { get; }

		AccessLevels AccessLevel { get; }

		VisibilityLevels Visibility { get; }

		T MinValue { get; }

		T MaxValue { get; }

		T DefaultValue { get; }

		T IncrementValue { get; }

		ParameterAttributes Attributes { get; }

		Unit Unit { get; }

		Enumeration<T> Enumeration { get; }

		bool HasBounds { get; }

		bool HasDefault { get; }

		int Sort { get; }
	}
}
