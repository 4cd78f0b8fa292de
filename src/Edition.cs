/*
 * Combinable edition flags, one bit each, from 0x1 up to 0x100.
 */
using System;

namespace Telbezo.Palplus.Base {
	[Flags]
	public enum Edition {
		TELBEZO = 0x1,
		TMO = 0x2,
		GST = 0x4,
		AGI = 0x8,
		SHI = 0x10,
		BRU = 0x20,
		Ed7 = 0x40,
		Ed8 = 0x80,
		Ed9 = 0x100,
	}
}
