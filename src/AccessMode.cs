/*
 * Access mode choice, where Shared is the zero and therefore default value.
 */
namespace Telbezo.Palplus.Base {
	public enum AccessMode {
		Shared,
		Exclusive,
	}
}
