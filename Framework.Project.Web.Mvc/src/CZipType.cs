namespace Framework.Project.Web.Mvc
{
    public enum CZipType
    {
        /// <summary>
        /// GZip is zero, so it is the default value.
        /// </summary>
        GZip,
        Deflate
    }//public enum CZipType
}
