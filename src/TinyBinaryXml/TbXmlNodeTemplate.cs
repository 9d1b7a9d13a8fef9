/*
 * Plain data holder with public fields: a ushort id, a name that starts empty, and three attribute
 * collections left null until assigned.
 */
using System.Collections.Generic;

namespace TinyBinaryXml
{
    public class TbXmlNodeTemplate
    {
        public ushort id;
        public string name = string.Empty;
        public List<string> attributeNames;
        public Dictionary<string, int> attributeNameIndexMapping;
        public List<TB_XML_ATTRIBUTE_TYPE> attributeTypes;
    }
}
