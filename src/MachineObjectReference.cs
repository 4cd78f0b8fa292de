using System;
using System.Xml;

namespace Telbezo.Palplus.Base
{
	/// <summary>
	/// A reference to a machine object by its path.
	/// </summary>
	public sealed class MachineObjectReference : IEquatable<MachineObjectReference>, IComparable<MachineObjectReference>
	{
		private readonly string path;

		/// <summary>
		/// Create new instance.
		/// </summary>
		/// <param name="path">Path of the machine object.</param>
		public MachineObjectReference(string path)
		{
			this.path = path;
		}

		/// <summary>
		/// Path of the machine object.
		/// </summary>
		public string Path
		{
			get { return this.path; }
		}

		/// <summary>
		/// Equal when the paths are, compared ordinally.
		/// </summary>
		public bool Equals(MachineObjectReference other)
		{
			return other != null && string.Equals(this.path, other.path, StringComparison.Ordinal);
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as MachineObjectReference);
		}

		public override int GetHashCode()
		{
			return this.path == null ? 0 : this.path.GetHashCode();
		}

		/// <summary>
		/// Orders by path, compared ordinally.
		/// </summary>
		public int CompareTo(MachineObjectReference other)
		{
			return other == null ? 1 : string.CompareOrdinal(this.path, other.path);
		}

		/// <summary>
		/// Writes a Reference element holding the path.
		/// </summary>
		/// <param name="reference">The reference to write.</param>
		/// <param name="writer">The xml writer to write into.</param>
		/// <param name="namespaceUri">Namespace of the element.</param>
		public static void ToXml(MachineObjectReference reference, XmlWriter writer, string namespaceUri)
		{
			writer.WriteElementString("Reference", namespaceUri, reference.Path);
		}

		/// <summary>
		/// Reads a Reference element. The reader must be on the element and is left after it.
		/// </summary>
		/// <param name="reader">The xml reader.</param>
		/// <returns>The reference read.</returns>
		public static MachineObjectReference FromXml(XmlReader reader)
		{
			return new MachineObjectReference(reader.ReadElementContentAsString());
		}
	}
}
