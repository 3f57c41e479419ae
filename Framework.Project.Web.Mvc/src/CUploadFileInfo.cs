/*
 * Carries one uploaded file's name, MIME type, content stream and byte length.
 */
using System.Web;

namespace Framework.Project.Web.Mvc
{
    public class CUploadFileInfo
    {
        public string FileName;
        public string ContentType;
        public CCustomMemoryStream FileContent;
        public int ContentLength;
    }
}
