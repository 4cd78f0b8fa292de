/*
 * Writes a status message with a Quantity and a Vector argument as XML and reads it back, writes a
 * Vector parameter through the api serializer, and formats a SI length, printing each result.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.ParameterFramework.Formatters;
using Telbezo.Palplus.Base.Units;

// The pool hands out one instance per symbol, so the vector below uses the same unit for all three
// components and is not promiscuous.
Unit mm = UnitPool.GetUnit("mm");
var settings = new XmlWriterSettings { OmitXmlDeclaration = true };

// A status message with a quantity and a vector argument, written and read back.
var message = new StatusMessage("Tray.Moved", "Tray moved by {0} to {1}",
	new object[] { new Quantity(12.5, mm), new Vector(10, 20, 30, mm) });
var xml = new StringBuilder();
// Disposing the writer flushes it into xml before xml is printed.
using (XmlWriter writer = XmlWriter.Create(xml, settings))
{
	writer.WriteStartElement("Event");
	StatusEventArgs.ToXml(writer, new StatusEventArgs(message));
	writer.WriteEndElement();
}
Console.WriteLine(xml);

var received = new StatusEventArgs(new StatusMessage("", ""));
using (XmlReader reader = XmlReader.Create(new StringReader(xml.ToString())))
{
	// Moves the reader to the first Args element in the api namespace, where FromXml takes over.
	reader.ReadToFollowing("Args", "http://telbezo.ch/pal3/api/v1/");
	StatusEventArgs.FromXml(reader, received);
}
// The casts rely on the argument order written above: quantity first, vector last.
var quantity = (Quantity)received.StatusMessage.Arguments.First();
var vector = (Vector)received.StatusMessage.Arguments.Last();
Console.WriteLine("read back: {0} {1} {2}, vector ({3}, {4}, {5}) {6}", received.StatusMessage.LocalizationKey,
	quantity.Value, quantity.Unit.UnitSymbol, vector.X, vector.Y, vector.Z, vector.Unit.UnitSymbol);

// A position parameter written for the api.
var parameterXml = new StringBuilder();
using (XmlWriter writer = XmlWriter.Create(parameterXml, settings))
{
	new ParameterXmlSerializerApi().WriteXml(writer, new Parameter<Vector>("HomePosition", new Vector(1.5, 2, 0, mm)));
}
Console.WriteLine(parameterXml);

// A SI value of 0.0123 m, shown in its engineering unit.
string number, unit;
new RelativePrecisionNumberFormatter().Format(0.0123, 0, 1, 0.001, UnitPool.GetUnit("m"), out number, out unit);
Console.WriteLine("formatted: {0} {1}", number, unit);
