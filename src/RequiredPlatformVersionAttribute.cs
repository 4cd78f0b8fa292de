using System;
using JetBrains.Annotations;

namespace Telbezo.Palplus.Base
{
	/// <summary>
	/// Place this attribute on your project assembly if platform version
	/// compatibility information needs to be encoded in the assembly.<example>
	/// <code>
	/// [assembly: RequiredPlatformVersion("0.1", "0.1")]
	/// </code></example>
	/// </summary>
	[UsedImplicitly]
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false, Inherited = false)]
	public sealed class RequiredPlatformVersionAttribute : Attribute
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="RequiredPlatformVersionAttribute"/> with the specified version strings.
		/// </summary>
		/// <param name="minVersion">Minimum platform version string.</param>
		/// <param name="maxVersion">Maximum platform version string.</param>
		/// <exception cref="ArgumentException">If <paramref name="minVersion"/> or <paramref name="maxVersion"/>
		/// are invalid version strings.</exception>
		public RequiredPlatformVersionAttribute(string minVersion, string maxVersion)
		{
			// Verify the syntax is correct - use version to perform the checking, but save as a string
			// since version is immutable.
			new Version(minVersion);
			// Version throws for null, malformed or non-numeric strings. A bad attribute therefore
			// fails when reflection constructs it. Only one instance is allowed per assembly.
			new Version(maxVersion);

			this.minVersion = minVersion;
			this.maxVersion = maxVersion;
		}

		/// <summary>
		/// Returns the latest platform version supported by this assembly.
		/// </summary>
		[UsedImplicitly]
		public Version MaxVersion
		{
			// Parsed again on every read. Both strings passed the constructor check, so this
			// cannot throw.
			get { return new Version(maxVersion); }
		}

		/// <summary>
		/// Returns the earliest platform version supported by this assembly. 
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
