/*
 * Notification kinds numbered implicitly from zero, starting with LockingUpdated.
 */
namespace Telbezo.Palplus.Base {
	public enum Notification {
		LockingUpdated,
		AbortRequested,
		StorageDeviceChanged,
		SettingsChanged,
		DisconnectRequested,
	}
}
