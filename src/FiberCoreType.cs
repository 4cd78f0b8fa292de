/*
 * Fiber core kinds, numbered from zero, with FusedSilica as the default value.
 */
namespace Telbezo.Palplus.Base {
	public enum FiberCoreType {
		FusedSilica,
		StableFlex,
		MetalAlloy,
		StainlessSteel,
		Nitinol,
	}
}
