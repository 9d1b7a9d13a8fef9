using System.Collections;
using System.Xml;

namespace Civilization.Lanuch.XML
{
    /// <summary>
    /// An element as a table: each attribute under "@Name", the text under "_text", and the child
    /// elements of one name, in order, under that name as an XMLNodeList.
    /// </summary>
    public class XMLNode : Hashtable
    {
        public XMLNodeList GetNodeList(string path)
        {
            return this[path] as XMLNodeList;
        }
    }

    public class XMLNodeList : ArrayList
    {
    }

    public class XMLParser
    {
        /// <summary>
        /// The returned node holds the document element under its name.
        /// </summary>
        public XMLNode Parse(string content)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(content);
            XMLNode root = new XMLNode();
            Add(root, doc.DocumentElement);
            return root;
        }

        private static void Add(XMLNode parent, XmlElement element)
        {
            XMLNode node = new XMLNode();
            foreach (XmlAttribute attribute in element.Attributes)
            {
                node["@" + attribute.Name] = attribute.Value;
            }
            foreach (XmlNode child in element.ChildNodes)
            {
                if (child is XmlElement)
                {
                    Add(node, (XmlElement)child);
                }
                else if (child is XmlText || child is XmlCDataSection)
                {
                    node["_text"] = child.Value;
                }
            }
            XMLNodeList list = parent[element.Name] as XMLNodeList;
            if (list == null)
            {
                list = new XMLNodeList();
                parent[element.Name] = list;
            }
            list.Add(node);
        }
    }
}
