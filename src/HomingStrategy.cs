/*
 * Homing strategy choices, where Default is the zero value.
 */
namespace Telbezo.Palplus.Base {
	public enum HomingStrategy {
		Default,
		ZXY,
		ZExtendYXY,
	}
}
