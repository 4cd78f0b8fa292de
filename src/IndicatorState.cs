/*
 * Indicator states pairing a colour with blinking or permanent display.
 */
namespace Telbezo.Palplus.Base {
	public enum IndicatorState {
		YellowBlinking,
		YellowPermanent,
		GreenBlinking,
		GreenPermanent,
		BlueBlinking,
		BluePermanent,
	}
}
