/*
 * Reads attribute values and direct child element text from an XElement in two styles: the Try
 * variants return null when the name is absent, while the others throw InvalidOperationException
 * with a resource message naming the missing attribute or element.
 */
using System.Xml.Linq;

internal static class XmlExtensions
{
    internal static string TryGetAttributeValue(this XElement element, string attributeName)
    {
        var attribute = element.Attribute(attributeName);
        return attribute != null ? attribute.Value : null;
    }

    internal static string GetAttributeValue(this XElement element, string attributeName)
    {
        var attribute = element.Attribute(attributeName);
        if (attribute == null)
        {
            throw new System.InvalidOperationException(string.Format(StringResources.GetString(232581), attributeName));
        }

        return attribute.Value;
    }

    internal static string GetElementValue(this XElement element, string elementName)
    {
        // Element matches only the first direct child with this name, not deeper descendants, and
        // its Value joins all text nested inside it.
        var subElement = element.Element(elementName);
        if (subElement == null)
        {
            throw new System.InvalidOperationException(string.Format(StringResources.GetString(232607), elementName));
        }

        return subElement.Value;
    }

    internal static string TryGetElementValue(this XElement element, string elementName)
    {
        var subElement = element.Element(elementName);
        return subElement != null ? subElement.Value : null;
    }
}
