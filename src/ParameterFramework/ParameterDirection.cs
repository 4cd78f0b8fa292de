namespace Telbezo.Palplus.Base.ParameterFramework
{
	/// <summary>
	/// Whether a parameter is passed in or handed out.
	/// </summary>
	public enum ParameterDirection
	{
		In,
		Out,
	}
}
