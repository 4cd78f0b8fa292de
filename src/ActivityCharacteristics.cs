/*
 * Combinable activity traits; bit 0x1 is unassigned, so the flags start at 0x2.
 */
using System;

namespace Telbezo.Palplus.Base {
	[Flags]
	public enum ActivityCharacteristics {
		None = 0x0,
		HasOutputParameters = 0x2,
		BypassPlausibilityChecks = 0x4,
		IsConcurrentlyExecutable = 0x8,
	}
}
