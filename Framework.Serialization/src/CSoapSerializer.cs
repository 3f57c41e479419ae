/*
 * Turns any object graph into SOAP-formatted bytes or text with SoapFormatter and rebuilds objects
 * from streams, strings or files. Every overload funnels into the stream-based
 * SerializeToByteArray or DeSerialize; the string and file forms only wrap the data in a
 * MemoryStream or FileStream first. Deserialization failures are swallowed into a null result,
 * which the InitialObject overloads turn into a fallback value plus a Valid flag.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Soap;

namespace Framework.Serialization
{
    public class CSoapSerializer : CSerializerBase
    {

        /// <summary>
        /// The stream must be seekable and readable, because after writing it is rewound and read
        /// from position 0 to its full Length, so any bytes already in the stream before the call
        /// end up in the result too.
        /// </summary>
        public static byte[] SerializeToByteArray(object Object, Stream Stream)
        {
            SoapFormatter Formatter = new SoapFormatter();
            Formatter.Serialize(Stream, Object);
            Stream.Position = 0;
            byte[] Buffer = new byte[Stream.Length];
            Stream.Read(Buffer, 0, Buffer.Length);
            return Buffer;
        }

        /// <summary>
        /// Decodes the SOAP bytes with the shared UTF-8 encoding.
        /// </summary>
        public static string Serialize(object Object, Stream Stream)
        {
            return Encoding.GetString(SerializeToByteArray(Object, Stream));
        }

        public static string SerializeToFile(object Object, string FileName)
        {
            // FileMode.Create truncates an existing file, and ReadWrite access is needed because
            // the bytes are read back after writing.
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

        public static object DeSerialize(Stream Stream)
        {
            SoapFormatter Formatter = new SoapFormatter();
            try
            {
                // Rewinding lets a stream that was just written be read from its start.
                Stream.Position = 0;
                return Formatter.Deserialize(Stream);
            }
            catch (Exception Ex)
            {
                // Any failure, including malformed input, is reported on the console and turned
                // into null rather than thrown.
                Console.WriteLine(Ex.ToString());
                return null;
            }
        }


        public static object DeSerialize(object InitialObject, Stream Stream, ref bool Valid)
        {
            object Result = DeSerialize(Stream);
            // A null result marks the input as unusable, so the caller's InitialObject comes back
            // unchanged.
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

        public static object DeSerialize(string Value)
        {
            using (MemoryStream Stream = new MemoryStream(Encoding.GetBytes(Value)))
            {
                return DeSerialize(Stream);
            }
        }

        public static object DeSerialize(object InitialObject, string Value, ref bool Valid)
        {
            object Result = DeSerialize(Value);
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

        public static object DeSerializeFromFile(string FileName)
        {
            // A missing file gives null without an exception, and FileShare.ReadWrite lets other
            // handles keep the file open for writing meanwhile.
            if (!File.Exists(FileName)) return null;
            using (FileStream Stream = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                return DeSerialize(Stream);
            }
        }

        public static object DeSerializeFromFile(object InitialObject, string FileName, ref bool Valid)
        {
            object Result = DeSerializeFromFile(FileName);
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
