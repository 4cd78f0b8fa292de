/*
 * Robot axes numbered from 1 (X) to 7 (P); zero names no axis.
 */
namespace Telbezo.Palplus.Base {
	public enum RobotAxis {
		X = 1,
		Y,
		Z,
		V,
		W,
		R,
		P,
	}
}
