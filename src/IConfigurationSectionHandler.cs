/*
 * Contract that builds a configuration object from an XML section node, given a parent object and
 * a context.
 */
using System.Xml;


namespace Telbezo.Palplus.Base {
	public interface IConfigurationSectionHandler {
		object Create(object parent, object configContext, XmlNode section);
	}
}
