/*
 * Checks that topic names parse through SubscriptionTopicsHelper and through the Parse extension,
 * whose result does not depend on the enum value it is called on. Matching is case-sensitive, so
 * "states" throws ArgumentException.
 */
using System;
using Xunit;

namespace Telbezo.Palplus.Base.Tests
{
	public class SubscriptionTopicsTests
	{
		[Fact]
		public void NameParsesAndUnknownNameThrows()
		{
			Assert.Equal(SubscriptionTopics.Signals, SubscriptionTopicsHelper.ParseSubscriptionTopic("Signals"));
			Assert.Equal(SubscriptionTopics.States, SubscriptionTopics.AxisPositions.Parse("States"));
			Assert.Throws<ArgumentException>(() => SubscriptionTopicsHelper.ParseSubscriptionTopic("states"));
		}
	}
}
