/*
 * License restriction kinds, where Unrestricted is the zero and default value.
 */
namespace Telbezo.Palplus.Base {
	public enum LicenseRestriction {
		Unrestricted,
		Rsi,
		Rsi_NoPeltierStack,
		Rsh,
		Lsi,
	}
}
