/*
 * Smart object status, where Ok is the zero and default value.
 */
namespace Telbezo.Palplus.Base {
	public enum SmartObjectStatus {
		Ok,
		Suspect,
		Defective,
	}
}
