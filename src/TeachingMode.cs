/*
 * Teaching modes, where Axes is the zero and default value.
 */
namespace Telbezo.Palplus.Base {
	public enum TeachingMode {
		Axes,
		Released,
		PenetrationDepth,
	}
}
