/*
 * Checks how VisibilityLevels map to VisibilityComponents flags, and the flag check on values
 * typed as Enum. Internal maps to Machine together with Terminal. HasComponent is true only when
 * every bit of the given mask is set, so Machine with Driver fails.
 */
using System;
using Xunit;

namespace Telbezo.Palplus.Base.Tests
{
	public class VisibilityTests
	{
		[Fact]
		public void LevelsMapToComponents()
		{
			Assert.Equal(VisibilityComponents.Machine | VisibilityComponents.Terminal, VisibilityLevels.Internal.GetComponentsFlags());
			Assert.True(VisibilityLevels.Internal.HasComponent(VisibilityComponents.Terminal));
			Assert.False(VisibilityLevels.Internal.HasComponent(VisibilityComponents.Machine | VisibilityComponents.Driver));
		}

		[Fact]
		public void HasFlagNeedsAllBitsOfTheSameType()
		{
			// Typed as Enum so that the VisibilityEnumFlagExtension overload is called. Internal
			// includes the Private bits but not Public, a null value gives false, and a flag of
			// another enum type throws ArgumentException.
			Enum level = VisibilityLevels.Internal;
			Assert.True(VisibilityEnumFlagExtension.HasFlag(level, VisibilityLevels.Private));
			Assert.False(VisibilityEnumFlagExtension.HasFlag(level, VisibilityLevels.Public));
			Assert.False(VisibilityEnumFlagExtension.HasFlag(null, VisibilityLevels.Public));
			Assert.Throws<ArgumentException>(() => VisibilityEnumFlagExtension.HasFlag(level, VisibilityComponents.Machine));
		}
	}
}
