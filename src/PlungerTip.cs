/*
 * Plunger tip kinds numbered from zero, so each PT_n suffix equals its value.
 */
namespace Telbezo.Palplus.Base {
	public enum PlungerTip {
		NotSpecified,
		PTFE,
		Metal,
		PlgInNeedle,
		Polyethylene,
		PT_5,
		PT_6,
		PT_7,
		PT_8,
		PT_9,
	}
}
