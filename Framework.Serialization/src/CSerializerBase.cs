/*
 * Provides an XML writer that omits the XML declaration and one shared UTF-8 encoding, which the
 * serializer classes use to turn bytes into text.
 */
using System.IO;
using System.Xml;

namespace Framework.Serialization
{
    public class CXmlTextWriter : XmlTextWriter
    {
        public CXmlTextWriter(Stream Stream, System.Text.Encoding Encoding)
            : base(Stream, Encoding)
        {
        }

        public override void WriteStartDocument()
        {
        }
    }

    public class CSerializerBase
    {
        public static System.Text.Encoding Encoding = System.Text.Encoding.UTF8;
    }
}
