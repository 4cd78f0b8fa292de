/*
 * Checks that both version attributes parse their minimum and maximum strings into System.Version
 * values. A non-numeric part such as "six", or a single component such as "1", throws
 * ArgumentException.
 */
using System;
using Xunit;

namespace Telbezo.Palplus.Base.Tests
{
	public class VersionAttributeTests
	{
		[Fact]
		public void VersionsParseAndMalformedOnesThrow()
		{
			var os = new RequiredOsVersionAttribute("4.1", "6.0.2");
			var platform = new RequiredPlatformVersionAttribute("0.1", "2.3");

			Assert.Equal(new Version(4, 1), os.MinVersion);
			Assert.Equal(new Version(6, 0, 2), os.MaxVersion);
			Assert.Equal(new Version(0, 1), platform.MinVersion);
			Assert.Equal(new Version(2, 3), platform.MaxVersion);
			Assert.Throws<ArgumentException>(() => new RequiredOsVersionAttribute("4.1", "six"));
			Assert.Throws<ArgumentException>(() => new RequiredPlatformVersionAttribute("1", "2.0"));
		}
	}
}
