using System;

namespace Telbezo.Palplus.Base.ParameterFramework
{
	/// <summary>
	/// Attributes of a parameter; they combine with |.
	/// </summary>
	[Flags]
	public enum ParameterAttributes
	{
		None = 0x0,
	}
}
