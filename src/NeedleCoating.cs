/*
 * Needle coating kinds numbered from zero, so each NC_n suffix equals its value.
 */
namespace Telbezo.Palplus.Base {
	public enum NeedleCoating {
		NotSpecified,
		NoCoating,
		Hydrophilic,
		Hydrophobic,
		NC_4,
		NC_5,
		NC_6,
		NC_7,
		NC_8,
	}
}
