/*
 * Termination states, where None is the zero and default value.
 */
namespace Telbezo.Palplus.Base {
	public enum TerminateState {
		None,
		Reboot,
		Terminate,
		Shutdown,
		Error,
		PrepareForDowngradeToSeries1,
	}
}
