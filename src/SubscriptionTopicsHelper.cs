using System;
using JetBrains.Annotations;

namespace Telbezo.Palplus.Base
{
	/// <summary>
	/// Static helper methods for SubscriptionTopics.
	/// </summary>
	public static class SubscriptionTopicsHelper
	{
		/// <summary>
		/// Parse subscription topic.
		/// </summary>
		/// <param name="subscriptionTopics">Subscriptiontopic to parse topicToParse to.</param>
		/// <param name="topicToParse">String to parse to SubscriptionTopics enum.</param>
		/// <returns>Subscription topic from string.</returns>
		[UsedImplicitly]
		public static SubscriptionTopics Parse(this SubscriptionTopics subscriptionTopics, string topicToParse)
		{
			// The receiver value is ignored; it only allows the extension-call syntax.
			return ParseSubscriptionTopic(topicToParse);
		}

		/// <summary>
		/// Parse subscription topic.
		/// </summary>
		/// <param name="topic">String to parse to SubscriptionTopics enum.</param>
		/// <returns>Subscription topic from string.</returns>
		public static SubscriptionTopics ParseSubscriptionTopic(string topic)
		{
			// Case-sensitive. Numeric strings and comma-separated names also parse. Null throws
			// ArgumentNullException, and an unknown name throws ArgumentException.
			return (SubscriptionTopics) Enum.Parse(typeof (SubscriptionTopics), topic, false);
		}
	}
}
