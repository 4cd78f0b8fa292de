/*
 * Magnet plate side, where RightHandSide is the zero and default value.
 */
namespace Telbezo.Palplus.Base {
	public enum StackDrawerMagnetPlateLocation {
		RightHandSide,
		LeftHandSide,
	}
}
