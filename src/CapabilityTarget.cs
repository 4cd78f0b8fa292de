/*
 * Kinds of capability target, where None is the zero and default value.
 */
namespace Telbezo.Palplus.Base {
	public enum CapabilityTarget {
		None,
		MachineObjectDescription,
		MachineObject,
		ActivityDescription,
		Activity,
		Other,
	}
}
