/*
 * Maps a file name to a MIME content type string by looking only at its extension. A single static
 * method runs a switch over a fixed table and falls back to a default when nothing matches. It
 * keeps no state, so calls can come in any order.
 */
using System.IO;

namespace ZalraDor.Staff.MailParser.Library
{
    public static class CFileContentHelper
    {
        /// <summary>
        /// Path.GetExtension returns the last dot and what follows it. So "a.tar.gz" yields ".gz"
        /// and "photo.JPG" yields ".JPG". Neither matches a case here, because the string switch
        /// compares exactly and is case-sensitive, so both get the default.
        /// </summary>
        public static string GetContentType(string FileName)
        {
            // This value is returned unchanged in three cases: an extension the switch does not
            // list, a name with no extension (where GetExtension gives an empty string), and a
            // null name (where GetExtension returns null and no case matches).
            string contentType = "application/octetstream";

            switch (Path.GetExtension(FileName))
            {
                // Some extensions share one result but are still written as separate cases. For
                // example, .htm and .html both give text/html, and .jpg and .jpeg both give
                // image/jpeg.
                case ".htm":
                    contentType = "text/html";
                    break;
                case ".html":
                    contentType = "text/html";
                    break;
                case ".css":
                    contentType = "text/css";
                    break;
                case ".js":
                    contentType = "text/javascript";
                    break;
                case ".jpg":
                    contentType = "image/jpeg";
                    break;
                case ".png":
                    contentType = "image/png";
                    break;
                case ".gif":
                    contentType = "image/gif";
                    break;
                case ".bmp":
                    contentType = "image/bmp";
                    break;
                case ".tif":
                    contentType = "image/tiff";
                    break;
                case ".pdf":
                    contentType = "application/pdf";
                    break;
                case ".xls":
                    contentType = "application/vnd.ms-excel";
                    break;
                case ".doc":
                    contentType = "application/msword";
                    break;
                case ".rtf":
                    contentType = "application/msword";
                    break;
                case ".ppt":
                    contentType = "application/vnd.ms-powerpoint";
                    break;
                case ".mdb":
                    contentType = "application/msaccess";
                    break;
                case ".zip":
                    contentType = "application/zip";
                    break;
                case ".rar":
                    contentType = "application/x-rar-compressed";
                    break;
                case ".7z":
                    contentType = "application/x-7z-compressed";
                    break;
                case ".gzip":
                    contentType = "application/x-gzip";
                    break;
                case ".ttf":
                    contentType = "application/octet-stream";
                    break;
                case ".dll":
                    contentType = "application/octet-stream";
                    break;
                case ".ico":
                    contentType = "image/x-icon";
                    break;
                case ".jpeg":
                    contentType = "image/jpeg";
                    break;
                case ".mpeg":
                    contentType = "video/mpeg";
                    break;
                case ".mpg":
                    contentType = "video/mpeg";
                    break;
                case ".pic":
                    contentType = "image/pict";
                    break;
                case ".qt":
                    contentType = "video/quicktime";
                    break;
                case ".xml":
                    contentType = "application/xml";
                    break;
                case ".docx":
                    contentType = "application/vnd.openxmlformats-officedocument.wordprocessingml.document";
                    break;
                case ".pptx":
                    contentType = "application/vnd.openxmlformats-officedocument.presentationml.presentation";
                    break;
                case ".xlsx":
                    contentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                    break;
                // A stored mail file (.eml) maps to message/rfc822, the standard type for a
                // complete mail message.
                case ".eml":
                    contentType = "message/rfc822";
                    break;
            }

            return contentType;
        }
    }
}
