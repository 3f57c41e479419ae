/*
 * Converts objects to and from XML with XmlSerializer, keyed on the object's runtime type or a
 * given Type. Output has no XML declaration and no xsi/xsd namespace attributes, and its leading
 * UTF-8 byte order mark is cut off. All string and file overloads route through the two stream
 * methods. Deserialization failures either throw or become null, and the InitialObject overloads
 * turn null into a fallback plus a Valid flag.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Framework.Serialization
{
    public class CXmlSerializer : CSerializerBase
    {
        public static byte[] SerializeToByteArray(object Object, Stream Stream)
        {
            XmlSerializer Serializer = new XmlSerializer(Object.GetType());
            XmlSerializerNamespaces NameSpaces = new XmlSerializerNamespaces();
            // Mapping the empty prefix to the empty namespace stops XmlSerializer from adding its
            // default xsi and xsd namespace declarations to the root element.
            NameSpaces.Add("", "");
            // CXmlTextWriter ignores WriteStartDocument, so no XML declaration is written.
            CXmlTextWriter XmlWriter = new CXmlTextWriter(Stream, Encoding);

            Serializer.Serialize(XmlWriter, Object, NameSpaces);
            // Skips the 3-byte preamble that XmlTextWriter writes for UTF-8, so the offset relies
            // on the shared Encoding keeping that preamble and on the stream starting empty. For
            // example, a 100-byte stream yields a 97-byte buffer that starts at the root element.
            Stream.Position = 3;
            byte[] Buffer = new byte[Stream.Length - 3];
            Stream.Read(Buffer, 0, Buffer.Length);
            return Buffer;
        }

        public static string Serialize(object Object, Stream Stream)
        {
            return Encoding.GetString(SerializeToByteArray(Object, Stream));
        }

        public static string SerializeToFile(object Object, string FileName)
        {
            using (FileStream Stream = new FileStream(FileName, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
            {
                return Serialize(Object, Stream);
            }
        }


        public static byte[] SerializeToByteArray(object Object)
        {
            using (MemoryStream Stream = new MemoryStream())
            {
                return SerializeToByteArray(Object, Stream);
            }
        }

        public static string Serialize(object Object)
        {
            using (MemoryStream Stream = new MemoryStream())
            {
                return Serialize(Object, Stream);
            }
        }
        public static object DeSerialize(Type Type, Stream Stream, bool ThrowException)
        {
            XmlSerializer Serializer = new XmlSerializer(Type);
            try
            {
                Stream.Position = 0;
                using (XmlTextReader Reader = new XmlTextReader(Stream))
                {
                    // A null XmlResolver stops the reader from fetching any external resource the
                    // document references.
                    Reader.XmlResolver = null;
                    return Serializer.Deserialize(Reader);
                }
            }
            catch (Exception Ex)
            {
                // ThrowException chooses between rethrowing the failure and logging it to the
                // console with a null result. The two-argument overloads pass false.
                if (!ThrowException)
                {
                    Console.WriteLine(Ex.ToString());
                    return null;
                }
                else
                {
                    throw Ex;
                }
            }
        }

        public static object DeSerialize(Type Type, Stream Stream)
        {
            return DeSerialize(Type, Stream, false);
        }


        public static object DeSerialize(object InitialObject, Stream Stream, ref bool Valid)
        {
            // InitialObject must be non-null because its runtime type selects the XmlSerializer,
            // so a valid result has the same type.
            object Result = DeSerialize(InitialObject.GetType(), Stream);
            Valid = !(Result == null);
            if (Valid)
                return Result;
            else
                return InitialObject;
        }

        public static object DeSerialize(object InitialObject, Stream Stream)
        {
            bool Valid = false;
            return DeSerialize(InitialObject, Stream, ref Valid);
        }

        public static object DeSerialize(Type Type, string Value, bool ThrowException)
        {
            // The text is encoded with the shared UTF-8 encoding before parsing, matching how
            // Serialize decodes it.
            using (MemoryStream Stream = new MemoryStream(Encoding.GetBytes(Value)))
            {
                return DeSerialize(Type, Stream, ThrowException);
            }
        }

        public static object DeSerialize(Type Type, string Value)
        {
            return DeSerialize(Type, Value, false);
        }

        public static object DeSerialize(object InitialObject, string Value, ref bool Valid)
        {
            object Result = DeSerialize(InitialObject.GetType(), Value);
            Valid = !(Result == null);
            if (Valid)
                return Result;
            else
                return InitialObject;
        }

        public static object DeSerialize(object InitialObject, string Value)
        {
            bool Valid = false;
            return DeSerialize(InitialObject, Value, ref Valid);
        }
        public static object DeSerializeFromFile(Type Type, string FileName)
        {
            // A missing file gives null, which the InitialObject overloads treat like a failed
            // parse.
            if (!File.Exists(FileName)) return null;
            using (FileStream Stream = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                return DeSerialize(Type, Stream);
            }
        }

        public static object DeSerializeFromFile(object InitialObject, string FileName, ref bool Valid)
        {
            object Result = DeSerializeFromFile(InitialObject.GetType(), FileName);
            Valid = !(Result == null);
            if (Valid)
                return Result;
            else
                return InitialObject;
        }

        public static object DeSerializeFromFile(object InitialObject, string FileName)
        {
            bool Valid = false;
            return DeSerializeFromFile(InitialObject, FileName, ref Valid);
        }


    }
}
