/*
 * Syringe body types numbered implicitly from zero, so BT_12 to BT_15 equal their suffixes.
 */
namespace Telbezo.Palplus.Base {
	public enum SyringeBodyType {
		NotSpecified,
		LiqFixNdl,
		LiqXchngNdl,
		HsFixNdl,
		HsXchngNdl,
		ItexXchngNdl,
		LcMsXchngNdl,
		SidePortFixNdl,
		SidePortXChngNdl,
		GstLiqFixNdl,
		GstLiqXchngNdl,
		SpdeXchngNdl,
		BT_12,
		BT_13,
		BT_14,
		BT_15,
	}
}
