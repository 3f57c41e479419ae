using System.IO;

namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// Memory stream that holds an uploaded file; ReadFrom appends a given number of bytes read
    /// from another stream.
    /// </summary>
    public class CCustomMemoryStream : MemoryStream
    {
        /// <summary>
        /// Appends up to Length bytes from Source, stopping early when Source ends.
        /// </summary>
        public void ReadFrom(Stream Source, long Length)
        {
            byte[] buffer = new byte[81920];
            long remaining = Length;
            while (remaining > 0)
            {
                int read = Source.Read(buffer, 0, (int)System.Math.Min(buffer.Length, remaining));
                if (read <= 0)
                    break;
                Write(buffer, 0, read);
                remaining -= read;
            }
        }
    }
}
