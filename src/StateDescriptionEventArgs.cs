using System;
using System.Xml;
using System.Xml.Serialization;
using JetBrains.Annotations;

namespace Telbezo.Palplus.Base
{
	/// <summary>
	/// Eventargs containing information about a machine state description.
	/// 
	/// <remarks>
	/// Generic read-only EventArgs class used for transferring StateDescription. Typically used together with System.EventHandler.
	/// 
	/// Thread safety: This type is immutable but not entirely thread safe. Instances need to be confined to a single thread.
	/// </remarks>
	/// </summary>
	public class StateDescriptionEventArgs : EventArgs
	{
		private readonly StateDescription stateDescription;

		/// <summary>
		/// Create new instance.
		/// </summary>
		/// <param name="stateDescription">The machine state object</param>
		public StateDescriptionEventArgs(StateDescription stateDescription)
		{
			// Null is accepted here, and ToXml then fails when it writes the state description.
			this.stateDescription = stateDescription;
		}

		/// <summary>
		/// Description of a machine state
		/// </summary>
		public StateDescription StateDescription
		{
			get { return this.stateDescription; }
		}

		/// <summary>
		/// Write Args/StateDescription xml snippet to writer.
		/// </summary>
		/// <param name="writer">XmlWriter to write xml to.</param>
		/// <param name="args">Args with Statedescription to write to writer.</param>
		[UsedImplicitly]
		[CLSCompliant(false)]
		public static void ToXml(XmlWriter writer, StateDescriptionEventArgs args)
		{
			if (writer == null)
			{
				throw new ArgumentNullException("writer");
			}

			if (args == null)
			{
				throw new ArgumentNullException("args");
			}

			writer.WriteStartElement("Args", "http://telbezo.ch/pal3/api/v1/");
			// xsi:type names the schema type of Args, so a reader can tell which event args
			// follow.
			writer.WriteStartAttribute("type", "http://www.w3.org/2001/XMLSchema-instance");
			writer.WriteValue("StateDescriptionEventArgsType");
			writer.WriteEndAttribute();

			// No namespace is given, so this element takes the default namespace set on Args.
			// StateDescription.WriteXml writes its attributes and children into it, and closing it
			// is left to this method.
			writer.WriteStartElement("StateDescription");
			((IXmlSerializable)args.StateDescription).WriteXml(writer);
			writer.WriteEndElement();
			writer.WriteEndElement();
		}
	}
}
