using System;
using System.Xml;
using System.Xml.Serialization;
using JetBrains.Annotations;

namespace Telbezo.Palplus.Base
{
	/// <summary>
	/// Generic read-only EventArgs class used for transferring a machine status message.
	/// Typically used together with System.EventHandler.
	/// 
	/// Thread safety: This type is immutable but not entirely thread safe. Instances need to be confined to a single thread.
	/// </summary>
	public class StatusEventArgs : EventArgs
	{
		private readonly StatusMessage statusMessage;


		/// <summary>
		/// Initializes a new instance of the <see cref="StatusEventArgs"/> class. 
		/// </summary>
		/// <param name="message">Status message containing machine state or activity change information.</param>
		public StatusEventArgs([NotNull] StatusMessage message)
		{
			if (message == null)
			{
				throw new ArgumentNullException("message");
			}
			this.statusMessage = message;
		}


		/// <summary>
		/// Status message containing machine state or activity change information.
		/// </summary>
		public StatusMessage StatusMessage
		{
			get { return this.statusMessage; }
		}

		/// <summary>
		/// Write Args xml snippet to writer.
		/// </summary>
		/// <param name="writer">XmlWriter to write xml to.</param>
		/// <param name="args">Args with StatusMessage to write to writer.</param>
		[CLSCompliant(false)]
		public static void ToXml(XmlWriter writer, StatusEventArgs args)
		{
			// Neither argument is checked, so null throws NullReferenceException. The message
			// attributes land on Args itself.
			writer.WriteStartElement("Args", "http://telbezo.ch/pal3/api/v1/");
			writer.WriteStartAttribute("type", "http://www.w3.org/2001/XMLSchema-instance");
			writer.WriteValue("StatusMessageEventArgsType");
			writer.WriteEndAttribute();
			((IXmlSerializable)args.StatusMessage).WriteXml(writer);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Read Args xml snippet from xmlReader and write to args.
		/// </summary>
		/// <param name="xmlReader">XmlReader to read Args xml from.</param>
		/// <param name="args">StatusEventsArgs to write ReadXml into.</param>
		public static void FromXml([NotNull] XmlReader xmlReader, [NotNull] StatusEventArgs args)
		{
			// Reads into the message already held by args, so fields absent from the xml keep
			// their previous values. The reader stays on Args, whose attributes hold the message.
			xmlReader.MoveToElement();
			xmlReader.MoveToContent();
			((IXmlSerializable)args.StatusMessage).ReadXml(xmlReader);
		}

	}
}
