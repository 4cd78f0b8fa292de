/*
 * Checks how StatusMessage is carried in XML: the ToXml and FromXml pair of StatusEventArgs,
 * XmlSerializer in both directions, and schema generation. Arguments of several value types,
 * including a Quantity, are written and read back with their types kept. FromXml fills an existing
 * StatusEventArgs, and the reader ends up past the message element, ready for the next one.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Telbezo.Palplus.Base.Units;
using Xunit;

namespace Telbezo.Palplus.Base.Tests
{
	public class StatusMessageTests
	{
		[Fact]
		public void EventArgsFromXmlReadsWhatToXmlWrote()
		{
			var context = Guid.NewGuid();
			var time = new DateTime(2026, 12, 13, 10, 30, 0, DateTimeKind.Utc);
			// Arguments are the context, the localization key, the message text, the message
			// arguments and the display duration in milliseconds.
			var sent = new StatusMessage(context, "Key.Moved", "Moved {0}", new object[] { 1.5, 7, 2.5f, "text", true, time, new Quantity(12, UnitPool.GetUnit("mm")) }, 5000);
			var builder = new StringBuilder();
			using (XmlWriter writer = XmlWriter.Create(builder))
			{
				writer.WriteStartElement("Event");
				StatusEventArgs.ToXml(writer, new StatusEventArgs(sent));
				StatusEventArgs.ToXml(writer, new StatusEventArgs(new StatusMessage("Key.Empty", "Empty")));
				writer.WriteEndElement();
			}

			// FromXml writes into an existing args object, so both targets start with placeholder
			// messages.
			var received = new StatusEventArgs(new StatusMessage("", ""));
			var empty = new StatusEventArgs(new StatusMessage("", "", "old"));
			using (XmlReader reader = XmlReader.Create(new StringReader(builder.ToString())))
			{
				reader.MoveToContent();
				// Moves from the Event start tag onto the first message element, where FromXml
				// expects to start.
				reader.Read();
				StatusEventArgs.FromXml(reader, received);
				// A message without arguments is an empty element; reading it stops at Event's end.
				StatusEventArgs.FromXml(reader, empty);
				Assert.Equal(XmlNodeType.EndElement, reader.NodeType);
			}
			Assert.Equal("Key.Empty", empty.StatusMessage.LocalizationKey);
			Assert.Empty(empty.StatusMessage.Arguments);

			StatusMessage message = received.StatusMessage;
			Assert.Equal("Key.Moved", message.LocalizationKey);
			Assert.Equal("Moved {0}", message.Message);
			Assert.Equal(context, message.Context);
			Assert.Equal(5000, message.DisplayDurationMs);
			object[] arguments = message.Arguments.ToArray();
			Assert.Equal(new object[] { 1.5, 7, 2.5f, "text", true, time }, arguments.Take(6));
			var quantity = Assert.IsType<Quantity>(arguments[6]);
			// The quantity passes through its SI value and back, so its value is compared to nine
			// decimal places.
			Assert.Equal(12, quantity.Value, 9);
			Assert.Same(UnitPool.GetUnit("mm"), quantity.Unit);
		}

		[Fact]
		public void XmlSerializerWritesMessageItReadsBack()
		{
			var serializer = new XmlSerializer(typeof(StatusMessage));
			var xml = new StringWriter();
			serializer.Serialize(xml, new StatusMessage("k", "m", new object[] { 3, "s" }));

			var message = (StatusMessage)serializer.Deserialize(new StringReader(xml.ToString()));

			Assert.Equal("k", message.LocalizationKey);
			Assert.Equal(new object[] { 3, "s" }, message.Arguments);
		}

		[Fact]
		public void XmlSerializerReadsMessageWithArguments()
		{
			// The key, message and display duration are attributes, and each argument is a child
			// element named after its type, all in the api namespace.
			const string xml = "<StatusMessage xmlns=\"http://telbezo.ch/pal3/api/v1/\" key=\"k\" message=\"m\" displaydurationms=\"10\">"
				+ "<Int>3</Int><String>s</String></StatusMessage>";

			var message = (StatusMessage)new XmlSerializer(typeof(StatusMessage)).Deserialize(new StringReader(xml));

			Assert.Equal("k", message.LocalizationKey);
			Assert.Equal("m", message.Message);
			Assert.Equal(10, message.DisplayDurationMs);
			Assert.Equal(new object[] { 3, "s" }, message.Arguments);
		}

		[Fact]
		public void GeneratedSchemaSetCompilesAndHoldsTheType()
		{
			var schemas = new XmlSchemaSet();
			XmlQualifiedName statusType = StatusMessage.GenerateSchema(schemas);
			XmlQualifiedName stateType = StateDescription.GenerateSchema(schemas);
			// Compile checks that the types generated by both calls resolve together; the set then
			// holds two schemas.
			schemas.Compile();

			Assert.NotNull(schemas.GlobalTypes[statusType]);
			Assert.NotNull(schemas.GlobalTypes[stateType]);
			Assert.Equal(2, schemas.Count);
		}
	}
}
