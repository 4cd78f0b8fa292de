/*
 * Subscription topics numbered 1 to 5; not bit flags, since Signals (3) overlaps 1 and 2.
 */
using System;

namespace Telbezo.Palplus.Base {
	public enum SubscriptionTopics {
		AxisPositions = 0x1,
		Temperatures = 0x2,
		Signals = 0x3,
		States = 0x4,
		[Obsolete("Not used anymore")]
		Notifications = 0x5,
	}
}
