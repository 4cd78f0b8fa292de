/*
 * Flange types numbered implicitly from zero, so NF_16 and NF_17 equal their suffixes.
 */
namespace Telbezo.Palplus.Base {
	public enum NeedleFlangeType {
		NotSpecified,
		NIP_0,
		NIP_1,
		F_5,
		F_10,
		F_25,
		F_1000,
		HS_1000,
		F_10000,
		Glue,
		XTypeGlue,
		CrimpGlue,
		GlueFree,
		Tool_Flange,
		ITEX_Flange,
		SPDE_Flange,
		NF_16,
		NF_17,
	}
}
