/*
 * Logged value types numbered from 1, so a zero value names no member.
 */
namespace Telbezo.Palplus.Base {
	public enum DataLoggingType {
		Double = 1,
		Int,
		Float,
		Bool,
	}
}
