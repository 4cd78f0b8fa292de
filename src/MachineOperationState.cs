/*
 * Machine operation states, where Off is the zero and default value.
 */
namespace Telbezo.Palplus.Base {
	public enum MachineOperationState {
		Off,
		OperationSetup,
		ActivityExecution,
		BackupRestore,
	}
}
