/*
 * Touchdown modes, where Legacy is the zero and default value.
 */
namespace Telbezo.Palplus.Base {
	public enum TouchdownMode {
		Legacy,
		TorqueMode,
	}
}
