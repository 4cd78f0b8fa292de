using System;
using System.Xml;

namespace Telbezo.Palplus.Base.Mathematics
{
	/// <summary>
	/// A box given by its origin and its extents.
	/// </summary>
	public sealed class Cuboid : IEquatable<Cuboid>, IComparable<Cuboid>
	{
		private readonly Vector origin;
		private readonly Vector extents;

		/// <summary>
		/// Create new instance.
		/// </summary>
		/// <param name="origin">The origin corner.</param>
		/// <param name="extents">The extents from the origin.</param>
		public Cuboid(Vector origin, Vector extents)
		{
			this.origin = origin;
			this.extents = extents;
		}

		/// <summary>
		/// The origin corner.
		/// </summary>
		public Vector Origin
		{
			get { return this.origin; }
		}

		/// <summary>
		/// The extents from the origin.
		/// </summary>
		public Vector Extents
		{
			get { return this.extents; }
		}

		/// <summary>
		/// Equal when origin and extents are.
		/// </summary>
		public bool Equals(Cuboid other)
		{
			return other != null && Equals(this.origin, other.origin) && Equals(this.extents, other.extents);
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as Cuboid);
		}

		public override int GetHashCode()
		{
			return HashCode.Combine(this.origin, this.extents);
		}

		/// <summary>
		/// Orders by origin, then by extents.
		/// </summary>
		public int CompareTo(Cuboid other)
		{
			if (other == null)
			{
				return 1;
			}
			int result = this.origin.CompareTo(other.origin);
			return result != 0 ? result : this.extents.CompareTo(other.extents);
		}

		/// <summary>
		/// Writes the cuboid as a Cuboid element holding the origin and then the extents vector.
		/// </summary>
		/// <param name="writer">The xml writer to write into.</param>
		/// <param name="cuboid">The cuboid to write.</param>
		/// <param name="namespaceUri">Namespace of the elements.</param>
		public static void ToXml(XmlWriter writer, Cuboid cuboid, string namespaceUri)
		{
			writer.WriteStartElement("Cuboid", namespaceUri);
			Vector.ToXml(writer, cuboid.Origin, namespaceUri);
			Vector.ToXml(writer, cuboid.Extents, namespaceUri);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Reads a Cuboid element. The reader must be on the element and is left after its end tag.
		/// </summary>
		/// <param name="reader">The xml reader.</param>
		/// <returns>The cuboid read.</returns>
		public static Cuboid FromXml(XmlReader reader)
		{
			reader.ReadStartElement();
			reader.MoveToContent();
			Vector origin = Vector.FromXml(reader);
			reader.MoveToContent();
			Vector extents = Vector.FromXml(reader);
			reader.ReadEndElement();
			return new Cuboid(origin, extents);
		}
	}
}
