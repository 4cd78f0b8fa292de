using System;
using JetBrains.Annotations;

namespace Telbezo.Palplus.Base
{
	/// <summary>
	/// Place this attribute on your project assembly if operating system version
	/// compatibility information needs to be encoded in the assembly.<example>
	/// <code>
	/// [assembly: RequiredOsVersion("4.1", "6.0")]
	/// </code>
	/// </example>
	/// </summary>
	[UsedImplicitly]
	public sealed class RequiredOsVersionAttribute : Attribute
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="RequiredOsVersionAttribute"/> with the specified version strings.
		/// </summary>
		/// <param name="minVersion">Minimum OS version string.</param>
		/// <param name="maxVersion">Maximum OS version string.</param>
		/// <exception cref="ArgumentException">If <paramref name="minVersion"/> or <paramref name="maxVersion"/>
		/// are invalid version strings.</exception>
		public RequiredOsVersionAttribute(string minVersion, string maxVersion)
		{
			// Verify the syntax is correct - use version to perform the checking, but save as a string
			// since version is immutable.
			new Version(minVersion);
			// Version throws for null, malformed or non-numeric strings. A bad attribute therefore
			// fails when reflection constructs it, not at compile time.
			new Version(maxVersion);

			this.minVersion = minVersion;
			this.maxVersion = maxVersion;
		}

		/// <summary>
		/// Returns the latest OS version supported by this assembly.
		/// </summary>
		[UsedImplicitly]
		public Version MaxVersion
		{
			// Parsed again on every read. Both strings passed the constructor check, so this
			// cannot throw.
			get { return new Version(maxVersion); }
		}

		/// <summary>
		/// Returns the earliest OS version supported by this assembly. 
		/// </summary>
		[UsedImplicitly]
		public Version MinVersion
		{
			get { return new Version(minVersion); }
		}

		private readonly string maxVersion;
		private readonly string minVersion;
	}
}
