using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using JetBrains.Annotations;

namespace Telbezo.Palplus.Base
{
	/// <summary>
	/// A machine status message.
	/// </summary>
	[XmlSchemaProvider("GenerateSchema")]
	[XmlRoot("StatusMessage", Namespace = "http://telbezo.ch/pal3/api/v1/")]
	public class StatusMessage : IXmlSerializable
	{
		/// <summary>
		/// 60000 ms is one minute. Every constructor without a duration argument uses it.
		/// </summary>
		private const int DefaultDisplayDurationMs = 60000;

		private string localizationKey;
		private string message;
		private Guid context;
		private IEnumerable<object> arguments;
		private int displayDurationMs;

		/// <summary>
		/// Leaves the key and message null and the duration at 0. ReadXml fills in only the
		/// attributes that are present.
		/// </summary>
		[UsedImplicitly]
		internal StatusMessage()
		{
			// parameterless constructor needed for XSD generation
		}
		/// <summary>
		/// Creates a new StatusMessage instance without arguments.
		/// </summary>
		/// <param name="localizationKey">Key for this message, to be used for later localization.</param>
		/// <param name="message">Actual message text in clear text.</param>
		public StatusMessage([NotNull] string localizationKey, [NotNull] string message)
			: this(Guid.Empty, localizationKey ?? string.Empty, message ?? string.Empty, new object[0], DefaultDisplayDurationMs)
		{
		}
		/// <summary>
		/// Creates a new StatusMessage instance.
		/// </summary>
		/// <param name="localizationKey">Key for this message, to be used for later localization.</param>
		/// <param name="message">Actual message text in clear text.</param>
		/// <param name="argument">Argument in case of a localized message.</param>
		public StatusMessage([NotNull] string localizationKey, [NotNull] string message, [NotNull] string argument)
			: this(Guid.Empty, localizationKey ?? string.Empty, message ?? string.Empty, new object []{argument ?? string.Empty}, DefaultDisplayDurationMs)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="StatusMessage"/> class. 
		/// </summary>
		/// <param name="localizationKey">Key for this message, to be used for later localization.</param>
		/// <param name="message">Actual message text in clear text.</param>
		/// <param name="arguments">Arguments in case of a localized message.</param>
		public StatusMessage([NotNull] string localizationKey, [NotNull] string message, [NotNull] object[] arguments)
			: this(Guid.Empty, localizationKey ?? string.Empty, message ?? string.Empty, arguments, DefaultDisplayDurationMs)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="StatusMessage"/> class. 
		/// </summary>
		/// <param name="context">Context of this message.
		/// This will be typically be the Activity ID of the current activity.</param>
		/// <param name="localizationKey">Key for this message, to be used for later localization.</param>
		/// <param name="message">Actual message text in clear text.</param>
		/// <param name="arguments">Arguments in case of a localized message.</param>
		public StatusMessage(Guid context, [NotNull] string localizationKey, [NotNull] string message, [NotNull] object[] arguments)
			: this(context, localizationKey, message, arguments, DefaultDisplayDurationMs)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="StatusMessage"/> class. 
		/// </summary>
		/// <param name="context">Context of this message.
		/// This will be typically be the Activity ID of the current activity.</param>
		/// <param name="localizationKey">Key for this message, to be used for later localization.</param>
		/// <param name="message">Actual message text in clear text.</param>
		/// <param name="arguments">Arguments in case of a localized message.</param>
		/// <param name="displayDurationMs">Display time in ms.</param>
		public StatusMessage(Guid context, [NotNull] string localizationKey, [NotNull] string message, [NotNull] object[] arguments, int displayDurationMs)
		{
			this.context = context;
			// Null becomes empty, so instances built through this constructor never have a null
			// key or message.
			this.localizationKey = localizationKey ?? string.Empty;
			this.message = message ?? string.Empty;
			// Stored as given, null included; WriteXml skips a null list. The caller's array is
			// kept, not copied.
			this.arguments = arguments;
			this.displayDurationMs = displayDurationMs;
		}

		/// <summary>
		/// Generates XSD scheme.
		/// </summary>
		/// <param name="schemaSet">The schema set to add the schemas to.</param>
		/// <returns>Qualified name of the schema type.</returns>
		[UsedImplicitly]
		public static XmlQualifiedName GenerateSchema([NotNull] XmlSchemaSet schemaSet)
		{
			schemaSet.Add(XmlSerialization.PalPlusApiSchema);
			if (schemaSet.Schemas("http://telbezo.ch/pal3/base/v1/").Count == 0)
			{
				schemaSet.Add(XmlSerialization.PalPlusApiBaseSchema);
			}
			return new XmlQualifiedName("StatusMessageType", "http://telbezo.ch/pal3/api/v1/");
		}

		/// <summary>
		/// Key for the localization. When not given, the Message will be used too.
		/// </summary>
		[CanBeNull]
		public string LocalizationKey
		{
			get { return this.localizationKey; }
		}

		/// <summary>
		/// Context of the status message. If not specified, the context will be <see cref="Guid.Empty"/>
		/// </summary>
		public Guid Context
		{
			get { return this.context; }
		}

		/// <summary>
		/// Message to be sent. Will be displayed if no localization key was provided.
		/// </summary>
		[CanBeNull]
		public string Message
		{
			get { return this.message; }
		}

		/// <summary>
		/// Argument array for localized messages containing at least one %2 tag.
		/// </summary>
		[CanBeNull]
		public IEnumerable<object> Arguments
		{
			get { return this.arguments; }
		}

		/// <summary>
		/// Display time of the message in ms.
		/// </summary>
		public int DisplayDurationMs
		{
			get { return this.displayDurationMs; }
		}	

		/// <summary>
		/// Gets schema. The schema is provided by <see cref="GenerateSchema"/> instead.
		/// </summary>
		/// <returns>Always null.</returns>
		public XmlSchema GetSchema()
		{
			return null;
		}

		/// <summary>
		/// Reads the message attributes and its arguments from xml.
		/// </summary>
		/// <param name="reader">Xml reader positioned on the message element.</param>
		void IXmlSerializable.ReadXml(XmlReader reader)
		{
			// A missing attribute leaves its field unchanged, so reading into an existing message
			// keeps the old value. An instance from the internal constructor keeps a duration of
			// 0, not 60000.
			if (reader.MoveToAttribute("key"))
			{
				this.localizationKey = reader.ReadContentAsString();
			}
			if (reader.MoveToAttribute("message"))
			{
				this.message = reader.ReadContentAsString();
			}
			if (reader.MoveToAttribute("context"))
			{
				// Guid(string) throws FormatException for a malformed context.
				this.context = new Guid(reader.ReadContentAsString());
			}
			if (reader.MoveToAttribute("displaydurationms"))
			{
				this.displayDurationMs = reader.ReadContentAsInt();
			}

			// Moves back from the attribute nodes to the element, so the next Read steps to its
			// first child.
			reader.MoveToElement();

			IList<object> arguments = new List<object>();
			// A message without arguments is written as an empty element, which has no end tag.
			bool isEmptyElement = reader.IsEmptyElement;
			reader.Read();

			// Each ParameterValueXmlSerializer.ReadXml call must advance the reader, or this loop
			// never ends.
			while (!isEmptyElement && reader.NodeType != XmlNodeType.EndElement && reader.NodeType != XmlNodeType.None)
			{
				object argument = ParameterValueXmlSerializer.ReadXml(reader);
			    arguments.Add(argument);
			}

			// Consumes the end tag, leaving the reader after the message element.
			if (!isEmptyElement)
			{
				reader.Skip();
			}

			// Replaces any earlier arguments. With no child elements this is an empty array.
			this.arguments = arguments.ToArray();
		}

		/// <summary>
		/// Implements inherited method.
		/// </summary>
		/// <param name="writer">Xml writer to write into, must not be null</param>
		void IXmlSerializable.WriteXml(XmlWriter writer)
		{
			// An empty key is still written. Only a null key, possible after the internal
			// constructor, is omitted.
			if (localizationKey != null)
			{
				writer.WriteStartAttribute("key");
				writer.WriteValue(LocalizationKey);
				writer.WriteEndAttribute();
			}

			if (!string.IsNullOrEmpty(message))
			{
				writer.WriteStartAttribute("message");
				writer.WriteValue(message);
				writer.WriteEndAttribute();
			}

			// Guid.Empty is omitted, and reading then keeps whatever context the target already
			// had.
			if (!context.Equals(Guid.Empty))
			{
				writer.WriteStartAttribute("context");
				writer.WriteValue(context.ToString());
				writer.WriteEndAttribute();
			}

			// Zero is omitted, so a zero duration reads back as whatever value the target already
			// holds.
			if (displayDurationMs != 0)
			{
				writer.WriteStartAttribute("displaydurationms");
				writer.WriteValue(displayDurationMs);
				writer.WriteEndAttribute();
			}

			if (arguments != null)
			{
				foreach (object arg in this.arguments)
				{
					// A null argument is typed as string so the serializer still has a type to
					// write.
					ParameterValueXmlSerializer.WriteXml(writer, arg != null ? arg.GetType() : typeof(string), arg);
				}
			}
		}
	}
}
