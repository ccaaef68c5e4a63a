/*
 * Extension methods that read a child element's text or an attribute's value, returning a
 * caller-given default, empty unless given, when the element or attribute is absent.
 */
using System.Xml.Linq;

namespace XRE.Utils
{
	public static class XMLExtensions
	{
		/// <summary>
		/// Only the first child with this name is read, and an element present but empty gives an
		/// empty string rather than the default.
		/// </summary>
		public static string GetElementValue(this XElement xElement, XName name, string defaultValue = "")
		{
			XElement xelement = xElement.Element(name);
			string result;
			if (xelement != null)
			{
				result = xelement.Value;
			}
			else
			{
				result = defaultValue;
			}
			return result;
		}

		public static string GetAttributeValue(this XElement xElement, XName name, string defaultValue = "")
		{
			XAttribute xattribute = xElement.Attribute(name);
			string result;
			if (xattribute != null)
			{
				result = xattribute.Value;
			}
			else
			{
				result = defaultValue;
			}
			return result;
		}
	}
}
