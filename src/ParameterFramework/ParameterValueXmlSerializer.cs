/*
 * Reads and writes single parameter values as XML elements whose name gives the type: Quantity,
 * Vector, Double, Int, Float, String, Boolean or DateTime. ReadXml dispatches on the element at
 * the reader's current position and consumes the whole element. The WriteXml that takes a Type
 * writes the matching element with no namespace, while the typed overloads write the same element
 * names in a fixed API namespace. A Quantity is stored as its SI value with the display unit
 * symbol as an attribute, and ReadXml rescales it into that unit.
 */
using System;
using System.Xml;

using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.Base.ParameterFramework
{
    /// <summary>
    /// Xml serializer for parameter values.
    /// </summary>
    public class ParameterValueXmlSerializer
    {
        /// <summary>
        /// The logger is used only by the unsupported-type branch of WriteXml.
        /// </summary>
        private static readonly NLog.Logger logger
            = NLog.LogManager.GetLogger("Telbezo.Palplus.Base.ParameterFramework.ParameterValueXmlSerializer");

        /// <summary>
        /// Read an XML based data type value.
        /// </summary>
        /// <param name="reader">The xml reader instance used.</param>
        /// <returns>The od data type value.</returns>
        public static object ReadXml(XmlReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            } 
            
            // The reader must already be on the value's start element, because ReadXml neither
            // skips whitespace nor advances to find it.
            if (reader.NodeType != XmlNodeType.Element)
            {
                throw new XmlException("XmlReader is not positioned at a start element.");
            }

            if (reader.Name == "Quantity")
            {
                // The displayUnit attribute is required, and a missing one raises XmlException.
                // The symbol is resolved through UnitPool before the element content is read.
                reader.MoveToRequiredAttribute("displayUnit");
                Unit unit = UnitPool.GetUnit(reader.ReadContentAsString());
                // The reader has to return from the attribute to the element before its content
                // can be read. ReadElementContentAsDouble then also moves past the end tag.
                reader.MoveToElement();
                double valueSI = reader.ReadElementContentAsDouble();
                // The stored number is in SI. For example, with a display unit whose ConvertFromSI
                // divides by 1000, a stored 0.5 becomes a Quantity of 0.0005 in that unit.
                return new Quantity(unit.ConvertFromSI(valueSI), unit);
            }

            if (reader.Name == "Vector")
            {
                // All unit attributes are read while the reader is still on the start tag, because
                // they can no longer be reached once the subtree has been read.
                string displayUnit = reader.GetAttribute("displayUnit");
                string displayUnitX = reader.GetAttribute("displayUnitX");
                string displayUnitY = reader.GetAttribute("displayUnitY");
                string displayUnitZ = reader.GetAttribute("displayUnitZ");

                double x, y, z;
                // Reading through a subtree reader keeps the search for Value inside this Vector
                // element. Closing it leaves the outer reader on the Vector end tag, which
                // ReadEndElement then consumes.
                using (XmlReader subReader = reader.ReadSubtree())
                {
                    // The Value child must carry x, y and z attributes, and each one is required.
                    // A missing attribute raises XmlException.
                    subReader.ReadToDescendant("Value");
                    subReader.MoveToRequiredAttribute("x");
                    x = subReader.ReadContentAsDouble();
                    subReader.MoveToRequiredAttribute("y");
                    y = subReader.ReadContentAsDouble();
                    subReader.MoveToRequiredAttribute("z"); 
                    z = subReader.ReadContentAsDouble();
                    subReader.Close();
                }

                reader.ReadEndElement();

                // A single displayUnit takes precedence. The three per-axis units are used only
                // when displayUnit is absent and all three are present, and having neither raises
                // XmlException. The coordinates go to the constructor as read, without the SI
                // rescaling applied to Quantity.
                if (displayUnit != null)
                {
                    Unit unit = UnitPool.GetUnit(displayUnit);
                    return new Vector(x, y, z, unit);
                }
                else if (displayUnitX != null && displayUnitY != null && displayUnitZ != null)
                {
                    // Each axis unit is resolved on its own, so the resulting vector can mix
                    // units, which matches the per-axis branch of WriteXml.
                    Unit unitX = UnitPool.GetUnit(displayUnitX);
                    Unit unitY = UnitPool.GetUnit(displayUnitY);
                    Unit unitZ = UnitPool.GetUnit(displayUnitZ);
                    return new Vector(x, y, z, unitX, unitY, unitZ); 
                }
                else
                {
                    throw new XmlException("missing required attribute unit");
                }
            }
            
            // Simple types are read from the element content, which also consumes the end tag. For
            // example, an Int element with content 5 returns a boxed int 5.
            if (reader.Name == "Double") { return reader.ReadElementContentAsDouble(); }
            if (reader.Name == "Int") { return reader.ReadElementContentAsInt(); }
            if (reader.Name == "Float") { return reader.ReadElementContentAsFloat(); }
            if (reader.Name == "String") { return reader.ReadElementContentAsString(); }
            if (reader.Name == "Boolean") { return reader.ReadElementContentAsBoolean(); }
            if (reader.Name == "DateTime") { return reader.ReadElementContentAsDateTime(); }
            
            // Any other element name raises XmlException, and the reader is left on that start
            // element.
            throw new XmlException(String.Format("XmlReader is positioned at an unsupported start element {0}.", 
                reader.Name));
        }

        /// <summary>
        /// Write an XML based data type value.
        /// </summary>
        /// <param name="writer">The xml writer instance used.</param>
        /// <param name="type">Type of value to serialise.</param>
        /// <param name="value">Value to serialise.</param>
        public static void WriteXml(XmlWriter writer, Type type, object value)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }

            if (type == null)
            {
                throw new ArgumentNullException("type");
            }

            // The value is cast to the type given without a check, so the value must actually be
            // of that type. A Quantity is written as its SI value, which pairs with the rescaling
            // done in ReadXml.
            if (type == typeof(Quantity))
            {
                Quantity localValue = (Quantity)value;

                writer.WriteStartElement("Quantity");
                writer.WriteStartAttribute("displayUnit");
                // A null unit writes an empty symbol, and ReadXml later passes that empty symbol
                // to UnitPool.
                writer.WriteValue(localValue.Unit != null ? localValue.Unit.UnitSymbol : String.Empty);
                writer.WriteEndAttribute();
                // The SI value is written as the element content after the attribute, because
                // attributes must come before content.
                writer.WriteValue(localValue.ValueSI);
                writer.WriteEndElement();
            }
            else if (type == typeof(Vector))
            {
                Vector localValue = (Vector)value;

                writer.WriteStartElement("Vector");
                // A vector with one shared unit writes displayUnit. Otherwise three per-axis
                // attributes are written, matching the two branches that ReadXml accepts.
                if (!localValue.IsPromiscuous)
                {
                    writer.WriteStartAttribute("displayUnit");
                    writer.WriteValue(localValue.Unit != null ? localValue.Unit.UnitSymbol : String.Empty);
                    writer.WriteEndAttribute();
                }
                else
                {
                    writer.WriteStartAttribute("displayUnitX");
                    writer.WriteValue(localValue.UnitX != null ? localValue.UnitX.UnitSymbol : String.Empty);
                    writer.WriteEndAttribute();
                    writer.WriteStartAttribute("displayUnitY");
                    writer.WriteValue(localValue.UnitY != null ? localValue.UnitY.UnitSymbol : String.Empty);
                    writer.WriteEndAttribute();
                    writer.WriteStartAttribute("displayUnitZ");
                    writer.WriteValue(localValue.UnitZ != null ? localValue.UnitZ.UnitSymbol : String.Empty);
                    writer.WriteEndAttribute();
                }

                // The coordinates go into a nested Value element as attributes, which is the
                // layout ReadXml searches for in the subtree.
                writer.WriteStartElement("Value");
                writer.WriteStartAttribute("x");
                writer.WriteValue(localValue.X);
                writer.WriteEndAttribute();
                writer.WriteStartAttribute("y");
                writer.WriteValue(localValue.Y);
                writer.WriteEndAttribute();
                writer.WriteStartAttribute("z");
                writer.WriteValue(localValue.Z);
                writer.WriteEndAttribute();
                writer.WriteEndElement();

                // This closes the Vector element that was opened above the unit attributes.
                writer.WriteEndElement();
            }
            else if (type == typeof(double))
            {
                writer.WriteStartElement("Double");
                writer.WriteValue(value);
                writer.WriteEndElement();
            }
            else if (type == typeof(int))
            {
                writer.WriteStartElement("Int");
                writer.WriteValue(value);
                writer.WriteEndElement(); 
            }
            else if (type == typeof(float))
            {
                writer.WriteStartElement("Float");
                writer.WriteValue(value);
                writer.WriteEndElement(); 
            }
            else if (type == typeof(string))
            {
                writer.WriteStartElement("String");
                // A null string is written as empty content, so reading it back gives an empty
                // string, not null.
                writer.WriteValue(value == null ? String.Empty : value);
                writer.WriteEndElement(); 
            }
            else if (type == typeof(bool))
            {
                writer.WriteStartElement("Boolean");
                writer.WriteValue(value);
                writer.WriteEndElement(); 
            }
            else if (type == typeof(DateTime))
            {
                writer.WriteStartElement("DateTime");
                writer.WriteValue(value);
                writer.WriteEndElement(); 
            }
            else
            {
                // The exception raised inside this try is caught by the handler below, so an
                // unsupported type does not reach the caller. The output gets an empty String
                // element, two error entries are logged, and the method returns normally.
                try
                {
                    logger.Error("The type {0} is not supported by this serializer.", type);
                    writer.WriteStartElement("String");
                    writer.WriteValue(String.Empty);
                    writer.WriteEndElement();
                    throw new XmlException(String.Format("The type {0} is not supported by this serializer.", type));
                }
                catch (Exception e)
                {
                    // The log message repeats the type, and the caught exception is attached to
                    // the entry.
                    logger.ErrorException(String.Format("The type {0} is not supported by this serializer.", type), 
                        e);
                }
            }
        }

        #region webapi writer

        /// <summary>
        /// Write a value inside an XML.
        /// </summary>
        /// <param name="writer">XmlWriter.</param>
        /// <param name="value">Value to write.</param>

        public static void WriteXml(XmlWriter writer, double value)
        {
            // These overloads write the same element names as the Type-based WriteXml, but in the
            // API namespace. The overload is chosen by the static type of the value at compile
            // time, not by a Type argument.
            writer.WriteStartElement("Double", "http://instrument.example/pal3/api/v1/");
            writer.WriteValue(value);
            writer.WriteEndElement();
        }

        public static void WriteXml(XmlWriter writer, int value)
        {
            writer.WriteStartElement("Int", "http://instrument.example/pal3/api/v1/");
            writer.WriteValue(value);
            writer.WriteEndElement();
        }

        public static void WriteXml(XmlWriter writer, float value)
        {
            writer.WriteStartElement("Float", "http://instrument.example/pal3/api/v1/");
            writer.WriteValue(value);
            writer.WriteEndElement();
        }

        public static void WriteXml(XmlWriter writer, DateTime value)
        {
            writer.WriteStartElement("DateTime", "http://instrument.example/pal3/api/v1/");
            writer.WriteValue(value);
            writer.WriteEndElement();
        }

        public static void WriteXml(XmlWriter writer, bool value)
        {
            writer.WriteStartElement("Boolean", "http://instrument.example/pal3/api/v1/");
            writer.WriteValue(value);
            writer.WriteEndElement();
        }

        public static void WriteXml(XmlWriter writer, string value)
        {
            writer.WriteStartElement("String", "http://instrument.example/pal3/api/v1/");
            writer.WriteValue(value);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Like the Type-based branch, this writes the SI value with the display unit symbol, and a
        /// null unit writes an empty symbol.
        /// </summary>
        public static void WriteXml(XmlWriter writer, Quantity value)
        {
            writer.WriteStartElement("Quantity", "http://instrument.example/pal3/api/v1/");
            writer.WriteStartAttribute("displayUnit");
            writer.WriteValue(value.Unit != null ? value.Unit.UnitSymbol : String.Empty);
            writer.WriteEndAttribute();
            writer.WriteValue(value.ValueSI);
            writer.WriteEndElement();
        }

        #endregion
    }
}
