/*
 * Static helpers that write and read scalar values as XML child elements or attributes. Each Add
 * method creates its node or attribute through the parent's OwnerDocument and appends it. Each
 * Read method parses what its matching Add method writes: booleans as "1" or "0", doubles and
 * element integers in the invariant culture. Text that cannot be parsed reads as 0 or false
 * instead of throwing. A missing element throws ArgumentNullException in the plain readers and
 * yields the given default in the ReadOptional ones.
 */
using QuareTix.Drawing;
using System;
using System.Globalization;
using System.Xml;

namespace QuareTix.DiwaCalculations
{
    static class XmlHelper
    {
        /// <summary>
        /// The parent must belong to a document. An XmlDocument node has a null OwnerDocument, so
        /// passing the document itself instead of its root element throws.
        /// </summary>
        static public XmlNode AddNode(XmlNode parent, string name)
        {
            XmlElement node = parent.OwnerDocument.CreateElement(name);
            parent.AppendChild(node);
            return node;
        }

        /// <summary>
        /// Returns the attribute empty, for the caller to fill.
        /// </summary>
        static public XmlAttribute AddAttribute(XmlNode node, string name)
        {
            XmlAttribute attr = node.OwnerDocument.CreateAttribute(name);
            node.Attributes.Append(attr);
            return attr;
        }

        /// <summary>
        /// A missing attribute makes GetNamedItem return null, so the InnerText access throws
        /// NullReferenceException. Text that int.TryParse rejects in the current culture, such as
        /// "1.5" or "abc", gives 0.
        /// </summary>
        static public int ReadIntAttribute(XmlNode xmlNode, string attrName)
        {
            int tempval;
            bool result = int.TryParse(xmlNode.Attributes.GetNamedItem(attrName).InnerText, out tempval);
            if (result == false)
            {
                return 0;
            }
            else
            {
                return tempval;
            }
        }

        /// <summary>
        /// Only the exact text "1" reads as true; "true" or "0" read as false.
        /// </summary>
        static public bool ReadBoolAttribute(XmlNode xmlNode, string attrName)
        {
            return xmlNode.Attributes.GetNamedItem(attrName).InnerText == "1";
        }

        static public string ReadStringAttribute(XmlNode xmlNode, string attrName)
        {
            return xmlNode.Attributes.GetNamedItem(attrName).InnerText;
        }

        /// <summary>
        /// Follows the same missing-attribute rule as ReadIntAttribute. Parsing uses the invariant
        /// culture with NumberStyles.Float, so "1.5e3" gives 1500, while "1,5" fails and gives 0.
        /// </summary>
        static public double ReadDoubleAttribute(XmlNode xmlNode, string attrName)
        {
            double tempval;
            bool result = double.TryParse(xmlNode.Attributes.GetNamedItem(attrName).InnerText, NumberStyles.Float, CultureInfo.InvariantCulture, out tempval);
            if (result == false)
            {
                return 0;
            }
            else
            {
                return tempval;
            }
        }

        /// <summary>
        /// Formats with the current culture, whereas AddIntNode uses the invariant culture.
        /// </summary>
        static public void AddIntAttribute(XmlNode xmlNode, string attrName, int value)
        {
            AddStringAttribute(xmlNode, attrName, value.ToString());
        }

        /// <summary>
        /// Matches ReadBoolAttribute, which treats only "1" as true.
        /// </summary>
        static public void AddBoolAttribute(XmlNode xmlNode, string attrName, bool value)
        {
            AddStringAttribute(xmlNode, attrName, value ? "1" : "0");
        }

        static public void AddStringAttribute(XmlNode xmlNode, string attrName, string value)
        {
            XmlAttribute attr = xmlNode.OwnerDocument.CreateAttribute(attrName);
            attr.InnerText = value;
            xmlNode.Attributes.Append(attr);
        }

        static public void AddDoubleAttribute(XmlNode xmlNode, string attrName, double value)
        {
            AddStringAttribute(xmlNode, attrName, value.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Unlike the ReadOptional variants, a missing node is an error here. The parent overloads
        /// pass SelectSingleNode's result, which is null when no child matches.
        /// </summary>
        static public string ReadString(XmlNode xmlNode)
        {
            if (xmlNode == null)
            {
                throw new ArgumentNullException("xmlNode");
            }

            return xmlNode.InnerText;
        }

        /// <summary>
        /// nodeName is an XPath expression evaluated by SelectSingleNode, and a plain name matches
        /// a direct child element.
        /// </summary>
        static public string ReadString(XmlNode xmlParentNode, string nodeName)
        {
            return ReadString(xmlParentNode.SelectSingleNode(nodeName));
        }

        static public string ReadOptionalString(XmlNode xmlNode, string defaultValue)
        {
            if (xmlNode == null)
            {
                return defaultValue;
            }

            return xmlNode.InnerText;
        }

        static public string ReadOptionalString(XmlNode xmlParentNode, string nodeName, string defaultValue)
        {
            return ReadOptionalString(xmlParentNode.SelectSingleNode(nodeName), defaultValue);
        }

        static public void AddStringNode(XmlNode xmlParentNode, string nodeName, string value)
        {
            XmlElement node = xmlParentNode.OwnerDocument.CreateElement(nodeName);
            node.InnerText = value;
            xmlParentNode.AppendChild(node);
        }

        static public XmlNode AddBoolNode(XmlNode parent, string name, bool value)
        {
            XmlNode node = AddNode(parent, name);
            node.InnerText = (value ? "1" : "0");
            return node;
        }

        /// <summary>
        /// "0" gives false, "1" gives true, and any other text, such as "true", also gives false.
        /// </summary>
        static public bool ReadBool(XmlNode xmlNode)
        {
            if (xmlNode == null)
            {
                throw new ArgumentNullException("xmlNode");
            }

            if (xmlNode.InnerText == "0")
            {
                return false;
            }
            else if (xmlNode.InnerText == "1")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The default applies only when the node is absent. A node that is present but holds other
        /// text reads as false, not as the default.
        /// </summary>
        static public bool ReadOptionalBool(XmlNode xmlNode, bool defaultValue)
        {
            if (xmlNode == null)
            {
                return defaultValue;
            }

            return ReadBool(xmlNode);
        }

        static public bool ReadBool(XmlNode xmlParentNode, string nodeName)
        {
            return ReadBool(xmlParentNode.SelectSingleNode(nodeName));
        }

        static public bool ReadOptionalBool(XmlNode xmlParentNode, string nodeName, bool defaultValue)
        {
            return ReadOptionalBool(xmlParentNode.SelectSingleNode(nodeName), defaultValue);
        }

        static public XmlNode AddDoubleNode(XmlNode parent, string name, double value)
        {
            XmlNode node = AddNode(parent, name);
            node.InnerText = value.ToString(CultureInfo.InvariantCulture);
            return node;
        }

        /// <summary>
        /// Writes the value as element text in the invariant culture and adds one string attribute
        /// to that same element.
        /// </summary>
        static public XmlNode AddDoubleNodeWithAttribute(XmlNode parent, string nodeName, double nodeValue, string attrName, string attrText)
        {
            XmlNode node = AddNode(parent, nodeName);
            node.InnerText = nodeValue.ToString(CultureInfo.InvariantCulture);
            AddStringAttribute(node, attrName, attrText);
            return node;
        }

        /// <summary>
        /// NumberStyles.Float permits surrounding whitespace, a leading sign, a decimal point and
        /// an exponent, but no thousands separator. " -2.5E1 " gives -25, while "1,000" fails and
        /// gives 0.
        /// </summary>
        static public double ReadDouble(XmlNode xmlNode)
        {
            if (xmlNode == null)
            {
                throw new ArgumentNullException("xmlNode");
            }

            double tempval;
            bool result = double.TryParse(xmlNode.InnerText, NumberStyles.Float, CultureInfo.InvariantCulture, out tempval);
            if (result == false)
            {
                return 0;
            }
            else
            {
                return tempval;
            }
        }

        static public double ReadOptionalDouble(XmlNode xmlNode, double defaultValue)
        {
            if (xmlNode == null)
            {
                return defaultValue;
            }

            return ReadDouble(xmlNode);
        }

        static public double ReadDouble(XmlNode xmlParentNode, string nodeName)
        {
            return ReadDouble(xmlParentNode.SelectSingleNode(nodeName));
        }

        static public double ReadOptionalDouble(XmlNode xmlParentNode, string nodeName, double defaultValue)
        {
            return ReadOptionalDouble(xmlParentNode.SelectSingleNode(nodeName), defaultValue);
        }

        /// <summary>
        /// Parses with int.TryParse's default integer style and the current culture. An unparseable
        /// or out-of-range value, such as "3000000000", gives 0.
        /// </summary>
        static public int ReadInt(XmlNode xmlNode)
        {
            if (xmlNode == null)
            {
                throw new ArgumentNullException("xmlNode");
            }

            int tempval;
            bool result = int.TryParse(xmlNode.InnerText, out tempval);
            if (result == false)
            {
                return 0;
            }
            else
            {
                return tempval;
            }
        }

        static public int ReadInt(XmlNode xmlParentNode, string nodeName)
        {
            return ReadInt(xmlParentNode.SelectSingleNode(nodeName));
        }

        /// <summary>
        /// Invariant-culture text, read back by ReadInt.
        /// </summary>
        static public XmlNode AddIntNode(XmlNode parent, string name, int value)
        {
            XmlNode node = AddNode(parent, name);
            node.InnerText = value.ToString(CultureInfo.InvariantCulture);
            return node;
        }

        static public XmlNode AddIntNodeWithAttribute(XmlNode parent, string nodeName, int nodeValue, string attrName, string attrText)
        {
            XmlNode node = AddNode(parent, nodeName);
            node.InnerText = nodeValue.ToString(CultureInfo.InvariantCulture);
            AddStringAttribute(node, attrName, attrText);
            return node;
        }
    }
}
