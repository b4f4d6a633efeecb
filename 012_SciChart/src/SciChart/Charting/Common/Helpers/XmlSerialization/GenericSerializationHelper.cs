/*
 * Serializes WPF dependency objects of type T to and from XML by reflection. SerializeProperties
 * finds every public static DependencyProperty field up the type hierarchy and writes as
 * attributes those whose values do not come from styles or defaults, pairing each field with a
 * writable, non-interface CLR property of the same name. DeserializeProperties gathers the
 * element's attribute names first, then sets each matching property through XmlPropertyExtensions.
 * SerializeCollection wraps each item in an element carrying a "Type" attribute, which
 * DeserializeCollection resolves to create the item and let it read itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Xml;
using System.Xml.Serialization;
using SciChart.Charting.Common.Helpers.PropertyAttributes;
using SciChart.Core.Extensions;


namespace SciChart.Charting.Common.Helpers.XmlSerialization
{
    public static class GenericSerializationHelper<T>
        where T : System.Windows.DependencyObject, IXmlSerializable
    {
        public static Dictionary<Type, IList<PropertyInfo>> PropertiesDictionary;

        /// <summary>
        /// Recurses up the BaseType chain, so fields declared on ancestors are included. Union also
        /// drops duplicate fields.
        /// </summary>
        private static IList<FieldInfo> GetAllDependencyPropertyFields(Type type)
        {
            var properties = type.GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public)
                .Where(x => x.FieldType == typeof(System.Windows.DependencyProperty));

            if (TypeExtensions.BaseType(type) != null)
            {
                properties = properties.Union(GetAllDependencyPropertyFields(TypeExtensions.BaseType(type)));
            }

            // The Where/Union chain is a lazy query, not an IList, so it is normally materialized
            // here.
            return properties as IList<FieldInfo> ?? properties.ToList();
        }

        public static void SerializeProperties(T element, XmlWriter writer)
        {
            // Only these properties can be written. A dependency property without a matching entry
            // here is skipped below.
            var properties = element.GetType()
               .GetProperties()
               .Where(x => !x.IsDefined(typeof(ShouldNotSerializeAttribute)) &&
                           !x.IsDefined(typeof(XmlIgnoreAttribute)) &&
                           x.CanWrite && !x.PropertyType.IsInterface).ToList();

            var allDependencyPropertyFields = GetAllDependencyPropertyFields(element.GetType());
            foreach (var field in allDependencyPropertyFields)
            {
                var value = field.GetValue(null);

                var valueSource = DependencyPropertyHelper.GetValueSource(element, (DependencyProperty)value);
                // Values set by styles, triggers or defaults are skipped, so they are not written.
                // Other sources, such as Local or Inherited, go on to be written.
                if (valueSource.BaseValueSource == System.Windows.BaseValueSource.DefaultStyle ||
                    valueSource.BaseValueSource == System.Windows.BaseValueSource.Style ||
                    valueSource.BaseValueSource == System.Windows.BaseValueSource.DefaultStyleTrigger ||
                    valueSource.BaseValueSource == System.Windows.BaseValueSource.ImplicitStyleReference ||
                    valueSource.BaseValueSource == System.Windows.BaseValueSource.Default ||
                    valueSource.BaseValueSource == System.Windows.BaseValueSource.Unknown)
                {
                    continue;
                }

                // For example, a field named "FillProperty" maps to the CLR property "Fill".
                var propertyName = RemovePropertyPostfix(field.Name);

                if (valueSource.BaseValueSource == System.Windows.BaseValueSource.Local)
                {
                    // A Local source with no stored local value is skipped.
                    if (element.ReadLocalValue((DependencyProperty)value) == DependencyProperty.UnsetValue)
                        continue;

                    var property = properties.FirstOrDefault(x => x.Name == propertyName);
                    if (property == null)
                        continue;

                    //writing property to XML.
                    XmlWriterExtensions.WritePropertyAttribute(writer, element, property);
                }
                else
                {
                    var property = properties.FirstOrDefault(x => x.Name == propertyName);
                    if (property == null)
                        continue;

                    // For non-local sources, the current CLR value is read and written unless it
                    // is UnsetValue.
                    var propertyValue = property.GetValue(element, null);

                    //writing property to XML.
                    if (propertyValue != DependencyProperty.UnsetValue)
                    {
                        XmlWriterExtensions.WritePropertyAttribute(writer, element, property);
                    }
                }
            }
        }

        private static List<string> GetAttributeNames(XmlReader reader)
        {
            var result = new List<string>();
            if (reader.HasAttributes)
            {
                while (reader.MoveToNextAttribute())
                {
                    result.Add(reader.Name);
                }

                // Moving through the attributes leaves the reader on the last attribute. This
                // returns it to the element so that ReadAndSetProperty starts from the element.
                reader.MoveToElement();
            }

            return result;
        }

        public static void DeserializeProperties(T element, XmlReader reader)
        {
            var attributeNames = GetAttributeNames(reader);
            var properties = element.GetType().GetProperties();
            foreach (var attributeName in attributeNames)
            {
                var fieldName = attributeName;
                var property = properties.FirstOrDefault(x => x.Name.Equals(fieldName));
                // Names are compared case-sensitively. Attributes with no matching property, and
                // "id", are ignored.
                if (property == null || fieldName.Equals("id"))
                    continue;

                XmlPropertyExtensions.ReadAndSetProperty(reader, element, property);
            }
        }

        public static void SerializeCollection(IEnumerable<T> collection, XmlWriter writer)
        {
            foreach (var item in collection)
            {
                var type = item.GetType();
                // The element is named after the runtime type, not T. The "Type" attribute is what
                // DeserializeCollection uses to choose the class to create.
                writer.WriteStartElement(type.Name);
                writer.WriteAttributeString("Type", type.ToTypeString());
                (item as IXmlSerializable).WriteXml(writer);
                writer.WriteEndElement();
            }
        }

        public static IEnumerable<T> DeserializeCollection(XmlReader reader)
        {
            // A non-element or self-closing element yields an empty sequence.
            if (reader.MoveToContent() != XmlNodeType.Element || reader.IsEmptyElement)
                yield break;

            // Steps into the first child node.
            if (!reader.Read())
                yield break;

            while (reader.MoveToContent() == XmlNodeType.Element)
            {
                // Children whose Type cannot be resolved, or does not derive from T, are skipped
                // rather than failing.
                var type = TypeResolver.ResolveType(reader["Type"]);
                if (type != null && typeof(T).IsAssignableFrom(type))
                {
                    var element = (T)Activator.CreateInstance(type);
                    (element).ReadXml(reader);

                    yield return element;
                }
                else
                {
                    // Skip already moves to the next sibling, so the Read below must not run as
                    // well.
                    reader.Skip();
                    continue;
                }

                // Advances past the node where ReadXml stopped, so that MoveToContent can reach
                // the next sibling element.
                reader.Read();
            }
        }

        private static string RemovePropertyPostfix(string name)
        {
            // Only the first occurrence is removed. A name that does not contain "Property", or
            // starts with it (index 0), is returned unchanged.
            var index = name.IndexOf("Property", StringComparison.Ordinal);
            if (index <= 0)
                return name;

            return name.Remove(index, "Property".Length);
        }
    }
}
