/*
 * Activity states, where Off is the zero and therefore default value.
 */
namespace Telbezo.Palplus.Base {
	public enum ActivityState {
		Off,
		Idle,
		ActivityRunning,
		ActivityWaiting,
	}
}
