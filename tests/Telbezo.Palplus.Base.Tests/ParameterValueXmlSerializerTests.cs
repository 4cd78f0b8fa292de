/*
 * Checks that ParameterValueXmlSerializer writes each value as its own element and reads the
 * values back in order. The Write helper wraps the values in a Values element and passes each
 * value's runtime type to WriteXml. The Read helper steps past that wrapper and calls ReadXml
 * while the reader sits on an element, so each ReadXml call must move past the element it reads.
 * The tests cover plain values, quantities stored in SI units with their display unit, vectors
 * with units per axis, and malformed input that must raise XmlException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;
using Xunit;

namespace Telbezo.Palplus.Base.Tests
{
	public class ParameterValueXmlSerializerTests
	{
		private static string Write(params object[] values)
		{
			var builder = new StringBuilder();
			using (XmlWriter writer = XmlWriter.Create(builder, new XmlWriterSettings { OmitXmlDeclaration = true }))
			{
				writer.WriteStartElement("Values");
				foreach (object value in values)
				{
					ParameterValueXmlSerializer.WriteXml(writer, value.GetType(), value);
				}
				writer.WriteEndElement();
			}
			return builder.ToString();
		}

		private static List<object> Read(string xml)
		{
			var values = new List<object>();
			using (XmlReader reader = XmlReader.Create(new StringReader(xml)))
			{
				reader.MoveToContent();
				reader.ReadStartElement("Values");
				// The loop ends when the reader reaches the closing Values tag; if ReadXml stayed
				// on the element it had read, this loop would never end.
				while (reader.NodeType == XmlNodeType.Element)
				{
					values.Add(ParameterValueXmlSerializer.ReadXml(reader));
				}
			}
			return values;
		}

		[Fact]
		public void PrimitiveValuesRoundTrip()
		{
			var time = new DateTime(2026, 1, 2, 3, 4, 5, DateTimeKind.Utc);
			var values = new object[] { 1.25, 42, 0.5f, "text", false, time };

			Assert.Equal(values, Read(Write(values)));
		}

		[Fact]
		public void QuantityIsWrittenInSIAndReadBackInDisplayUnit()
		{
			string xml = Write(new Quantity(2, UnitPool.GetUnit("km")));
			// 2 km is stored as 2000, the SI value, and km is kept only as the displayUnit
			// attribute; reading it back converts the value to 2 in km.
			Assert.Equal("<Values><Quantity displayUnit=\"km\">2000</Quantity></Values>", xml);

			var quantity = (Quantity)Read(xml)[0];
			Assert.Equal(2, quantity.Value);
			Assert.Same(UnitPool.GetUnit("km"), quantity.Unit);
		}

		[Fact]
		public void VectorsRoundTrip()
		{
			Unit mm = UnitPool.GetUnit("mm");
			var vector = new Vector(1, -2.5, 3, mm);
			// Each axis can carry its own unit, here mm, m and s, and the round trip must keep all
			// three.
			var promiscuous = new Vector(1, 2, 3, mm, UnitPool.GetUnit("m"), UnitPool.GetUnit("s"));

			Assert.Equal(new object[] { vector, promiscuous }, Read(Write(vector, promiscuous)));
		}

		[Theory]
		[InlineData("<Values><Long>1</Long></Values>")]
		[InlineData("<Values><Quantity>1</Quantity></Values>")]
		[InlineData("<Values><Vector displayUnitX=\"mm\"><Value x=\"1\" y=\"2\" z=\"3\" /></Vector></Values>")]
		public void UnsupportedOrIncompleteElementThrows(string xml)
		{
			// The cases are a Long element, which is not a supported type, a Quantity without
			// displayUnit, and a Vector that has a unit for X only.
			Assert.Throws<XmlException>(() => Read(xml));
		}
	}
}
