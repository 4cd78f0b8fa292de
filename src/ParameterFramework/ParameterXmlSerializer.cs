/*
 * Writes and reads whole parameters as XML elements named after the value type, such as
 * IntParameter or PositionParameter, each carrying the parameter name as an attribute. WriteXml
 * picks the element from the description's value type. Simple values go into a value attribute,
 * while Vector, Cuboid and reference values are written as child elements by their own ToXml
 * methods. ReadXml picks the branch from the current element name and returns a new Parameter<T>
 * built only from the name and the value. The two subclasses fix the namespace used for writing.
 */
using System;
using System.Xml;

using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.Base.ParameterFramework
{
    /// <summary>
    /// This class implements an xml serializer for parameter.
    /// </summary>
    public class ParameterXmlSerializer 
    {
        /// <summary>
        /// The namespaceUri applies only to the parameter element, and its attributes carry no
        /// namespace. A value type outside the branches below raises InvalidOperationException
        /// before anything is written.
        /// </summary>
        public virtual void WriteXml(XmlWriter writer, IParameter parameter, string namespaceUri)
        {
            if (writer == null) { throw new ArgumentNullException("writer"); }
            if (parameter == null) { throw new ArgumentNullException("parameter"); }
            
            if (parameter.ParameterDescription.ValueType == typeof(int))
            {
                writer.WriteStartElement("IntParameter", namespaceUri);
                WriteBase(writer, parameter);
                // The parameter must really be a Parameter<int> here, because WriteNumeric reads
                // its Value directly.
                WriteNumeric(writer, parameter as Parameter<int>);
                writer.WriteEndElement();
            }
            else if (parameter.ParameterDescription.ValueType == typeof(float))
            {
                writer.WriteStartElement("FloatParameter", namespaceUri);
                WriteBase(writer, parameter);
                WriteNumeric(writer, parameter as Parameter<float>);
                writer.WriteEndElement();
            }
            else if (parameter.ParameterDescription.ValueType == typeof(double))
            {
                writer.WriteStartElement("DoubleParameter", namespaceUri);
                WriteBase(writer, parameter);
                WriteNumeric(writer, parameter as Parameter<double>);
                writer.WriteEndElement();
            }
            else if (parameter.ParameterDescription.ValueType == typeof(bool))
            {
                writer.WriteStartElement("BooleanParameter", namespaceUri);
                WriteBase(writer, parameter);
                writer.WriteStartAttribute("value");
                // Bool and string values are read through the untyped IParameter.Value and cast,
                // so the value must match the description's type.
                writer.WriteValue((bool)parameter.Value);
                writer.WriteEndAttribute();
                writer.WriteEndElement();
            }
            else if (parameter.ParameterDescription.ValueType == typeof(string))
            {
                writer.WriteStartElement("StringParameter", namespaceUri);
                WriteBase(writer, parameter);
                writer.WriteStartAttribute("value");
                writer.WriteValue((string)parameter.Value);
                writer.WriteEndAttribute();
                writer.WriteEndElement();
            }
            else if (parameter.ParameterDescription.ValueType == typeof(Vector))
            {
                // The direct cast requires a Parameter<Vector>. The vector is written as a nested
                // element by Vector.ToXml, and ReadXml finds it again by searching for a Vector
                // descendant.
                Parameter<Vector> localParameter = (Parameter<Vector>)parameter;

                writer.WriteStartElement("PositionParameter", namespaceUri);
                WriteBase(writer, parameter);
                Vector.ToXml(writer, localParameter.Value, namespaceUri);
                writer.WriteEndElement();
            }
			else if (parameter.ParameterDescription.ValueType == typeof(Cuboid))
			{
				// The direct cast requires a Parameter<Cuboid>. Its content is written by
				// Cuboid.ToXml, and ReadXml finds it again as a Cuboid descendant.
				Parameter<Cuboid> localParameter = (Parameter<Cuboid>)parameter;

				writer.WriteStartElement("CuboidParameter", namespaceUri);
				WriteBase(writer, parameter);
				Cuboid.ToXml(writer, localParameter.Value, namespaceUri);
				writer.WriteEndElement();
			}
            else if (parameter.ParameterDescription.ValueType == typeof(MachineObjectReference))
            {
                writer.WriteStartElement("ReferenceParameter", namespaceUri);
                WriteBase(writer, parameter);
                // A null reference writes an element with only the name attribute, which ReadXml
                // turns back into a null value.
                if (parameter.Value != null)
                {
                    MachineObjectReference.ToXml((MachineObjectReference)parameter.Value, writer, namespaceUri);
                }
                writer.WriteEndElement();
            }
            else if (parameter.ParameterDescription.ValueType == typeof(DateTime))
            {
                writer.WriteStartElement("DateTimeParameter", namespaceUri);
                WriteBase(writer, parameter);
                // DateTime uses the same value-attribute layout as the numeric types and is read
                // back with ReadContentAsDateTime.
                WriteNumeric(writer, parameter as Parameter<DateTime>);
                writer.WriteEndElement();
            }
            else
            {
                throw new InvalidOperationException("Parameter type " + 
                    parameter.ParameterDescription.ValueType + " not supported.");
            }                        
        }

        /// <summary>
        /// The name attribute is the only part shared by every parameter element, and ReadXml
        /// requires it for every type.
        /// </summary>
        private static void WriteBase(XmlWriter writer, IParameter parameter)
        {
            writer.WriteStartAttribute("name");
            writer.WriteValue(parameter.ParameterDescription.Name);
            writer.WriteEndAttribute();
        }

        /// <summary>
        /// The typed Value goes through XmlWriter.WriteValue, which writes it in XML schema form,
        /// the form the ReadContentAs methods parse back.
        /// </summary>
        private static void WriteNumeric<T>(XmlWriter writer, Parameter<T> parameter) 
            where T : IComparable<T>, IEquatable<T>
        {
            writer.WriteStartAttribute("value");
            writer.WriteValue(parameter.Value);
            writer.WriteEndAttribute();
        }

        /// <summary>
        /// The reader must be on a parameter start element. Elements are matched by reader.Name,
        /// which includes any prefix, and their namespace is not checked. Each branch consumes the
        /// whole element so that the reader ends after it.
        /// </summary>
        public virtual IParameter ReadXml(XmlReader reader)
        {
            if (reader == null) { throw new ArgumentNullException("reader"); }

            if (reader.Name == "IntParameter")
            {
                // MoveToAttribute puts the reader on the attribute so that ReadContentAsString
                // returns its value. A missing name raises XmlException.
                if (!reader.MoveToAttribute("name")) 
                { 
                    throw new XmlException("missing name attribute"); 
                }
                string name = reader.ReadContentAsString();
                if (!reader.MoveToAttribute("value")) 
                { 
                    throw new XmlException("missing value attribute"); 
                }
                int value = reader.ReadContentAsInt();
                // The reader returns from the value attribute to the element, because Skip must
                // start on the element node.
                reader.MoveToElement();
                // Skip moves past the element and anything inside it, leaving the reader on the
                // next node.
                reader.Skip();
                return new Parameter<int>(name, value);
            }
            
            if (reader.Name == "FloatParameter")
            {
                if (!reader.MoveToAttribute("name")) 
                { 
                    throw new XmlException("missing name attribute"); 
                }
                string name = reader.ReadContentAsString();
                if (!reader.MoveToAttribute("value")) 
                { 
                    throw new XmlException("missing value attribute"); 
                }
                float value = reader.ReadContentAsFloat();
                reader.MoveToElement();
                reader.Skip();
                return new Parameter<float>(name, value);
            }

            if (reader.Name == "DoubleParameter")
            {
                if (!reader.MoveToAttribute("name")) 
                { 
                    throw new XmlException("missing name attribute"); 
                }
                string name = reader.ReadContentAsString();
                if (!reader.MoveToAttribute("value")) 
                { 
                    throw new XmlException("missing value attribute"); 
                }
                double value = reader.ReadContentAsDouble();
                reader.MoveToElement();
                reader.Skip();
                return new Parameter<double>(name, value);
            }

            if (reader.Name == "BooleanParameter")
            {
                if (!reader.MoveToAttribute("name")) 
                { 
                    throw new XmlException("missing name attribute"); 
                }
                string name = reader.ReadContentAsString();
                if (!reader.MoveToAttribute("value")) 
                { 
                    throw new XmlException("missing value attribute"); 
                }
                bool value = reader.ReadContentAsBoolean();
                reader.MoveToElement();
                reader.Skip();
                return new Parameter<bool>(name, value);
            }

            if (reader.Name == "StringParameter")
            {
                if (!reader.MoveToAttribute("name")) 
                { 
                    throw new XmlException("missing name attribute");
                }
                string name = reader.ReadContentAsString();

                // Unlike the other simple types, a missing value attribute is accepted here and
                // yields a null string.
                string value = null;
                if (reader.MoveToAttribute("value")) 
                { 
                    value = reader.ReadContentAsString();
                }

                reader.MoveToElement();
                reader.Skip();

                return new Parameter<string>(name, value);
            }

            if (reader.Name == "PositionParameter")
            {
                if (!reader.MoveToAttribute("name")) 
                { 
                    throw new XmlException("missing name attribute");
                }
                string name = reader.ReadContentAsString();
                // The reader goes back to the start tag before the search. If the element has no
                // Vector descendant, XmlException is raised.
                reader.MoveToElement();
                if (!reader.ReadToDescendant("Vector"))
                {
                    throw new XmlException("missing mandatory element Vector");
                }
                Vector value = Vector.FromXml(reader);
                // ReadEndElement expects Vector.FromXml to leave the reader on the
                // PositionParameter end tag, and it consumes that tag.
                reader.ReadEndElement();
                return new Parameter<Vector>(name, value);
            }

            if (reader.Name == "CuboidParameter")
            {
                if (!reader.MoveToAttribute("name"))
                {
                    throw new XmlException("missing name attribute");
                }
                string name = reader.ReadContentAsString();
                reader.MoveToElement();
                if (!reader.ReadToDescendant("Cuboid"))
                {
                    throw new XmlException("missing mandatory element Cuboid");
                }
                Cuboid value = Cuboid.FromXml(reader);
                // As with vectors, Cuboid.FromXml must leave the reader on the CuboidParameter end
                // tag before ReadEndElement consumes it.
                reader.ReadEndElement();
                return new Parameter<Cuboid>(name, value);
            }

            if (reader.Name == "ReferenceParameter")
            {
                if (!reader.MoveToAttribute("name")) 
                { 
                    throw new XmlException("missing name attribute");
                }
                string name = reader.ReadContentAsString();
                reader.MoveToElement();
                MachineObjectReference value = null;
                // The Reference child is optional, and without it the value is null, matching what
                // WriteXml produces for a null reference.
                if (reader.ReadToDescendant("Reference"))
                {
                    value = MachineObjectReference.FromXml(reader);
                }
                // Read advances one node from wherever ReadToDescendant or FromXml left the
                // reader.
                reader.Read();
                return new Parameter<MachineObjectReference>(name, value);
            }

            if (reader.Name == "DateTimeParameter")
            {
                if (!reader.MoveToAttribute("name")) 
                { 
                    throw new XmlException("missing name attribute"); 
                }
                string name = reader.ReadContentAsString();
                if (!reader.MoveToAttribute("value")) 
                { 
                    throw new XmlException("missing value attribute"); 
                }
                DateTime value = reader.ReadContentAsDateTime();
                reader.MoveToElement();
                reader.Skip();
                return new Parameter<DateTime>(name, value);
            }

            // Any other element name raises XmlException without moving the reader.
            throw new XmlException("unsupported element: " + reader.Name); 
        }
    }

    /// <summary>
    /// A ParameterXmlSerializer for the ObjectStore.
    /// </summary>
    public class ParameterXmlSerializerObjectStore 
        : ParameterXmlSerializer
    {
        /// <summary>
        /// Writes a parameter with the specified object into a xml entity.
        /// </summary>
        /// <param name="writer">The xml writer to write into.</param>
        /// <param name="parameter">The parameter to write.</param>
        public void WriteXml(XmlWriter writer, IParameter parameter)
        {
            // Writes in the object store namespace. Because the base ReadXml checks names and not
            // namespaces, it reads unprefixed elements from either subclass.
            WriteXml(writer, parameter, "http://instrument.example/pal3/objectstore/v1/");
        }
    }

    /// <summary>
    /// A ParameterXmlSerializer for the API.
    /// </summary>
    public class ParameterXmlSerializerApi
        : ParameterXmlSerializer
    {
        /// <summary>
        /// Writes a parameter with the specified object into a xml entity.
        /// </summary>
        /// <param name="writer">The xml writer to write into.</param>
        /// <param name="parameter">The parameter to write.</param>
        public void WriteXml(XmlWriter writer, IParameter parameter)
        {
            // Writes in the same API namespace that the typed overloads of
            // ParameterValueXmlSerializer use.
            WriteXml(writer, parameter, "http://instrument.example/pal3/api/v1/");
        }
    }
}
