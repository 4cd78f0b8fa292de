/*
 * Robot parts, where None is the zero and default value.
 */
namespace Telbezo.Palplus.Base {
	public enum RobotPart {
		None,
		Head,
		Tool,
		ToolTip,
	}
}
