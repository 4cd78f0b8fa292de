/*
 * Service states, where Running is zero and so the default value.
 */
namespace Telbezo.Palplus.Base {
	public enum ServiceState {
		Running,
		Stopped,
	}
}
