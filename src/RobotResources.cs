/*
 * Combinable robot resource flags, one bit each, with None as zero.
 */
using System;

namespace Telbezo.Palplus.Base {
	[Flags]
	public enum RobotResources {
		None = 0x0,
		LeftHead = 0x1,
		RightHead = 0x2,
		Maintenance = 0x4,
		TerminalStop = 0x8,
	}
}
