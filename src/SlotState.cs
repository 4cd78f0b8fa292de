/*
 * Slot states, where Empty is the zero and default value.
 */
namespace Telbezo.Palplus.Base {
	public enum SlotState {
		Empty,
		ToolNotIdentified,
		ToolPresent,
	}
}
