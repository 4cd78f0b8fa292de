/*
 * Kinds of change reported for a machine object: created, modified, deleted.
 */
namespace Telbezo.Palplus.Base {
	public enum MachineObjectChangedType {
		MachineObjectCreated,
		MachineObjectModified,
		MachineObjectDeleted,
	}
}
