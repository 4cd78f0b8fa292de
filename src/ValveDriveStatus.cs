/*
 * Valve drive statuses, where Service is the zero and default value.
 */
namespace Telbezo.Palplus.Base {
	public enum ValveDriveStatus {
		Service,
		Error,
		ActiveLoadPosition,
		StandbyInjectPosition,
	}
}
