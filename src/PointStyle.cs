/*
 * Point styles numbered from zero, so each PS_n suffix equals its value.
 */
namespace Telbezo.Palplus.Base {
	public enum PointStyle {
		NotSpecified,
		Conical,
		Flat,
		SidePort,
		StepNeedle,
		PS_5,
		PS_6,
		PS_7,
		PS_8,
		PS_9,
	}
}
