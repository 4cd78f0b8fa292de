/*
 * Combinable pending-action flags, where None (0) means no action is set.
 */
using System;

namespace Telbezo.Palplus.Base {
	[Flags]
	public enum MachineStatePendingAction {
		None = 0x0,
		BackupRestore = 0x1,
		Teaching = 0x2,
		Error = 0x4,
	}
}
