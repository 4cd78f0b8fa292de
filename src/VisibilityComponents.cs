/*
 * Combinable visibility flags, one bit each for machine, terminal and driver.
 */
using System;

namespace Telbezo.Palplus.Base {
	[Flags]
	public enum VisibilityComponents {
		Machine = 0x1,
		Terminal = 0x2,
		Driver = 0x4,
	}
}
