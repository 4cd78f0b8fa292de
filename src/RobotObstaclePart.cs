/*
 * Combinable obstacle-part flags; All (0x7) sets all three part bits.
 */
using System;

namespace Telbezo.Palplus.Base {
	[Flags]
	public enum RobotObstaclePart {
		None = 0x0,
		ZCarriage = 0x1,
		ZCover = 0x2,
		YBar = 0x4,
		All = 0x7,
	}
}
