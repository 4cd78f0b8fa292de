/*
 * Gas valve position, where the default zero value means Closed.
 */
namespace Telbezo.Palplus.Base {
	public enum GasValvePosition {
		Closed,
		Opened,
	}
}
