// Stand-in for TinyBinaryXml's attribute type, of which the first commit holds only
// TbXmlNodeTemplate: the kinds of value an attribute of the binary XML format holds.
namespace TinyBinaryXml
{
    public enum TB_XML_ATTRIBUTE_TYPE
    {
        DOUBLE,
        STRING,
    }
}
