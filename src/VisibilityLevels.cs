/*
 * Nested visibility flags: Internal (0x3) contains Private's bit, and Public (0x7) contains both.
 */
using System;

namespace Telbezo.Palplus.Base {
	[Flags]
	public enum VisibilityLevels {
		Private = 0x1,
		Internal = 0x3,
		Public = 0x7,
	}
}
