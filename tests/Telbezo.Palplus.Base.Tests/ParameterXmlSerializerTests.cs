/*
 * Checks that parameters written by either ParameterXmlSerializerObjectStore or
 * ParameterXmlSerializerApi are read back by one ParameterXmlSerializer with the same name, value
 * type and value. AllTypes supplies one parameter for each supported value type, and it includes a
 * reference whose value is null. AssertRoundTrip writes the parameters under a Parameters element,
 * reads them back in the same order, and then expects the closing tag, which shows that each
 * ReadXml call consumes exactly one parameter. Other tests check that missing data raises
 * XmlException and that an unsupported value type raises InvalidOperationException on write.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;
using Xunit;

namespace Telbezo.Palplus.Base.Tests
{
	public class ParameterXmlSerializerTests
	{
		private static IParameter[] AllTypes()
		{
			Unit mm = UnitPool.GetUnit("mm");
			// Covers the vector with mixed units, the cuboid built from two vectors, and a null
			// reference, so the reader must bring back a null value with its declared type.
			return new IParameter[]
			{
				new Parameter<int>("int", -3),
				new Parameter<float>("float", 1.5f),
				new Parameter<double>("double", 0.125),
				new Parameter<bool>("bool", true),
				new Parameter<string>("string", "text"),
				new Parameter<DateTime>("time", new DateTime(2026, 12, 13, 8, 0, 0, DateTimeKind.Utc)),
				new Parameter<Vector>("position", new Vector(1, 2, 3, mm, mm, UnitPool.GetUnit("m"))),
				new Parameter<Cuboid>("box", new Cuboid(new Vector(1, 2, 3, mm), new Vector(4, 5, 6, mm))),
				new Parameter<MachineObjectReference>("reference", new MachineObjectReference("/Tray1/Vial2")),
				new Parameter<MachineObjectReference>("none", null),
			};
		}

		/// <summary>
		/// The writer comes in as a delegate so that the same data and the same reader check the
		/// output of both writer classes.
		/// </summary>
		private static void AssertRoundTrip(Action<XmlWriter, IParameter> write)
		{
			IParameter[] parameters = AllTypes();
			var builder = new StringBuilder();
			using (XmlWriter writer = XmlWriter.Create(builder))
			{
				writer.WriteStartElement("Parameters");
				foreach (IParameter parameter in parameters)
				{
					write(writer, parameter);
				}
				writer.WriteEndElement();
			}

			var serializer = new ParameterXmlSerializer();
			using (XmlReader reader = XmlReader.Create(new StringReader(builder.ToString())))
			{
				reader.MoveToContent();
				reader.ReadStartElement("Parameters");
				foreach (IParameter expected in parameters)
				{
					IParameter actual = serializer.ReadXml(reader);
					Assert.Equal(expected.ParameterDescription.Name, actual.ParameterDescription.Name);
					Assert.Equal(expected.ParameterDescription.ValueType, actual.ParameterDescription.ValueType);
					Assert.Equal(expected.Value, actual.Value);
				}
				// If any parameter left unread nodes behind, the reader would not be on the
				// Parameters end tag here.
				Assert.Equal(XmlNodeType.EndElement, reader.NodeType);
			}
		}

		[Fact]
		public void EachValueTypeRoundTrips()
		{
			AssertRoundTrip(new ParameterXmlSerializerObjectStore().WriteXml);
			AssertRoundTrip(new ParameterXmlSerializerApi().WriteXml);
		}

		[Theory]
		[InlineData("<IntParameter value=\"1\" />")]
		[InlineData("<DoubleParameter name=\"speed\" />")]
		[InlineData("<PositionParameter name=\"position\" />")]
		public void MissingAttributeOrElementThrows(string xml)
		{
			using (XmlReader reader = XmlReader.Create(new StringReader(xml)))
			{
				reader.MoveToContent();
				// The cases are an IntParameter without a name, a DoubleParameter without a value,
				// and a PositionParameter without its vector content.
				Assert.Throws<XmlException>(() => new ParameterXmlSerializer().ReadXml(reader));
			}
		}

		[Fact]
		public void WritingUnsupportedTypeThrows()
		{
			using (XmlWriter writer = XmlWriter.Create(new StringBuilder()))
			{
				// long is not one of the value types in AllTypes, so the Api writer rejects it
				// with InvalidOperationException rather than writing it.
				Assert.Throws<InvalidOperationException>(() => new ParameterXmlSerializerApi().WriteXml(writer, new Parameter<long>("count", 1)));
			}
		}
	}
}
