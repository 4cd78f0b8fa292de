/*
 * Tests that MessageAction equality and hashing follow the action string, not the displayed text.
 */
using Telbezo.Palplus.Base.Messaging;
using Xunit;

namespace Telbezo.Palplus.Base.Tests
{
	public class MessageActionTests
	{
		[Fact]
		public void ActionsCompareByActionString()
		{
			var localizedYes = new MessageAction("Ja", "Yes");

			Assert.Equal(MessageAction.Yes, localizedYes);
			Assert.Equal(MessageAction.Yes.GetHashCode(), localizedYes.GetHashCode());
			Assert.NotEqual(MessageAction.No, localizedYes);
			Assert.False(localizedYes.Equals(null));
			// The expected string holds Yes, the second constructor argument, not Ja.
			Assert.Equal("Text: Yes", localizedYes.ToString());
		}
	}
}
