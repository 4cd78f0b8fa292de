using System.IO;
using System.Xml;
using System.Xml.Schema;

namespace Telbezo.Palplus.Base
{
	/// <summary>
	/// The XML schemas of the api and helpers for reading XML.
	/// </summary>
	public static class XmlSerialization
	{
		private static readonly XmlSchema palPlusApiSchema = ReadSchema("PalPlusApi.xsd");
		private static readonly XmlSchema palPlusApiBaseSchema = ReadSchema("PalPlusApiBase.xsd");

		/// <summary>
		/// Schema of the api namespace http://telbezo.ch/pal3/api/v1/. It imports
		/// <see cref="PalPlusApiBaseSchema"/>.
		/// </summary>
		public static XmlSchema PalPlusApiSchema
		{
			get { return palPlusApiSchema; }
		}

		/// <summary>
		/// Schema of the base namespace http://telbezo.ch/pal3/base/v1/, holding the shared simple types.
		/// </summary>
		public static XmlSchema PalPlusApiBaseSchema
		{
			get { return palPlusApiBaseSchema; }
		}

		/// <summary>
		/// Moves the reader to the named attribute.
		/// </summary>
		/// <param name="reader">The xml reader, on an element.</param>
		/// <param name="name">Name of the attribute.</param>
		/// <exception cref="XmlException">The element has no such attribute.</exception>
		public static void MoveToRequiredAttribute(this XmlReader reader, string name)
		{
			if (!reader.MoveToAttribute(name))
			{
				throw new XmlException(string.Format("missing required attribute {0}", name));
			}
		}

		private static XmlSchema ReadSchema(string fileName)
		{
			using (Stream stream = typeof(XmlSerialization).Assembly.GetManifestResourceStream("Telbezo.Palplus.Base." + fileName))
			{
				return XmlSchema.Read(stream, null);
			}
		}
	}
}
