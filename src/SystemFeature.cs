/*
 * Combinable feature flags; bit 0x1 is unassigned and None is zero.
 */
using System;

namespace Telbezo.Palplus.Base {
	[Flags]
	public enum SystemFeature {
		None = 0x0,
		SystemIndicatorMovementWarning = 0x2,
		UserAbortActivity = 0x4,
		AsyncMachineObjectExceptionNotification = 0x8,
	}
}
