/*
 * Tool teaching adapter actions, listed as installation steps followed by removal steps.
 */
namespace Telbezo.Palplus.Base {
	public enum ToolTeachingAdapterAction {
		PrepareForInstallation,
		Installed,
		PrepareForRemoval,
		Removed,
	}
}
