using System;
using System.Xml;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.Base.Mathematics
{
	/// <summary>
	/// A position of three components, each in its own unit.
	/// </summary>
	public sealed class Vector : IEquatable<Vector>, IComparable<Vector>
	{
		private readonly double x;
		private readonly double y;
		private readonly double z;
		private readonly Unit unitX;
		private readonly Unit unitY;
		private readonly Unit unitZ;

		/// <summary>
		/// Create new instance with one unit for all components.
		/// </summary>
		public Vector(double x, double y, double z, Unit unit)
			: this(x, y, z, unit, unit, unit)
		{
		}

		/// <summary>
		/// Create new instance with a unit for each component.
		/// </summary>
		public Vector(double x, double y, double z, Unit unitX, Unit unitY, Unit unitZ)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.unitX = unitX;
			this.unitY = unitY;
			this.unitZ = unitZ;
		}

		/// <summary>
		/// X component, in <see cref="UnitX"/>.
		/// </summary>
		public double X
		{
			get { return this.x; }
		}

		/// <summary>
		/// Y component, in <see cref="UnitY"/>.
		/// </summary>
		public double Y
		{
			get { return this.y; }
		}

		/// <summary>
		/// Z component, in <see cref="UnitZ"/>.
		/// </summary>
		public double Z
		{
			get { return this.z; }
		}

		/// <summary>
		/// Unit of the X component.
		/// </summary>
		public Unit UnitX
		{
			get { return this.unitX; }
		}

		/// <summary>
		/// Unit of the Y component.
		/// </summary>
		public Unit UnitY
		{
			get { return this.unitY; }
		}

		/// <summary>
		/// Unit of the Z component.
		/// </summary>
		public Unit UnitZ
		{
			get { return this.unitZ; }
		}

		/// <summary>
		/// The unit that all three components share. For a promiscuous vector this is the unit of X.
		/// </summary>
		public Unit Unit
		{
			get { return this.unitX; }
		}

		/// <summary>
		/// True if the components are not all in one unit.
		/// </summary>
		public bool IsPromiscuous
		{
			get { return this.unitX != this.unitY || this.unitY != this.unitZ; }
		}

		/// <summary>
		/// X component as a quantity.
		/// </summary>
		public Quantity QuantityX
		{
			get { return new Quantity(this.x, this.unitX); }
		}

		/// <summary>
		/// Y component as a quantity.
		/// </summary>
		public Quantity QuantityY
		{
			get { return new Quantity(this.y, this.unitY); }
		}

		/// <summary>
		/// Z component as a quantity.
		/// </summary>
		public Quantity QuantityZ
		{
			get { return new Quantity(this.z, this.unitZ); }
		}

		/// <summary>
		/// Equal when components and units are.
		/// </summary>
		public bool Equals(Vector other)
		{
			return other != null && this.x == other.x && this.y == other.y && this.z == other.z
				&& this.unitX == other.unitX && this.unitY == other.unitY && this.unitZ == other.unitZ;
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as Vector);
		}

		public override int GetHashCode()
		{
			return HashCode.Combine(this.x, this.y, this.z, this.unitX, this.unitY, this.unitZ);
		}

		/// <summary>
		/// Orders by the SI values of X, then Y, then Z.
		/// </summary>
		public int CompareTo(Vector other)
		{
			if (other == null)
			{
				return 1;
			}
			int result = QuantityX.ValueSI.CompareTo(other.QuantityX.ValueSI);
			if (result == 0)
			{
				result = QuantityY.ValueSI.CompareTo(other.QuantityY.ValueSI);
			}
			return result != 0 ? result : QuantityZ.ValueSI.CompareTo(other.QuantityZ.ValueSI);
		}

		/// <summary>
		/// Writes the vector as a Vector element in the layout of <see cref="ParameterValueXmlSerializer"/>.
		/// </summary>
		/// <param name="writer">The xml writer to write into.</param>
		/// <param name="vector">The vector to write.</param>
		/// <param name="namespaceUri">Namespace of the elements.</param>
		public static void ToXml(XmlWriter writer, Vector vector, string namespaceUri)
		{
			writer.WriteStartElement("Vector", namespaceUri);
			if (!vector.IsPromiscuous)
			{
				writer.WriteAttributeString("displayUnit", vector.Unit.UnitSymbol);
			}
			else
			{
				writer.WriteAttributeString("displayUnitX", vector.UnitX.UnitSymbol);
				writer.WriteAttributeString("displayUnitY", vector.UnitY.UnitSymbol);
				writer.WriteAttributeString("displayUnitZ", vector.UnitZ.UnitSymbol);
			}
			writer.WriteStartElement("Value", namespaceUri);
			writer.WriteAttributeString("x", XmlConvert.ToString(vector.X));
			writer.WriteAttributeString("y", XmlConvert.ToString(vector.Y));
			writer.WriteAttributeString("z", XmlConvert.ToString(vector.Z));
			writer.WriteEndElement();
			writer.WriteEndElement();
		}

		/// <summary>
		/// Reads a Vector element. The reader must be on the element and is left after its end tag.
		/// </summary>
		/// <param name="reader">The xml reader.</param>
		/// <returns>The vector read.</returns>
		public static Vector FromXml(XmlReader reader)
		{
			return (Vector)ParameterValueXmlSerializer.ReadXml(reader);
		}
	}
}
