/*
 * Rebuilds Uri values by editing the path while keeping the query: appending text, trimming
 * trailing characters, cutting out a virtual path segment, or dropping the last segment. Append
 * and TrimPathEnd both use GetAbsoluteUriWithoutQuery.
 */
using System;

namespace Framework.Project.Web.Extension
{
    public static class UriExtensions
    {
        public static string SLASH = "/";
        public static string DOT = ".";
        public static string UrlWithoutVirtualPath = "";

        public static Uri Append(this Uri uri, string value)
        {
            return new Uri(GetAbsoluteUriWithoutQuery(uri) + value + uri.Query);
        }

        private static string GetAbsoluteUriWithoutQuery(Uri uri)
        {
            string absoluteUri = uri.AbsoluteUri;

            // Query includes the leading '?', so cutting its length from the end leaves the
            // address up to the path.
            if (uri.Query.Length > 0)
                absoluteUri = absoluteUri.Substring(0, absoluteUri.Length - uri.Query.Length);

            return absoluteUri;
        }

        public static Uri TrimPathEnd(this Uri uri, params char[] trimChars)
        {
            return new Uri(GetAbsoluteUriWithoutQuery(uri).TrimEnd(trimChars) + uri.Query);
        }

        public static Uri GetUrlWithoutVirtualPath(this Uri uri, string virtualPath)
        {
            String url = "";

            if (String.IsNullOrEmpty(virtualPath) || !uri.AbsolutePath.Contains(virtualPath))
                return uri;

            if (!virtualPath.EndsWith(SLASH))
                virtualPath += SLASH;

            if (virtualPath.StartsWith(SLASH))
                virtualPath = virtualPath.Remove(0, SLASH.Length);

            string path = uri.AbsolutePath;
            // The virtual path is normalised to "app/" and searched as "/app/" in the path plus a
            // slash, so a path of exactly "/app" matches as well. For "/app/page.aspx" the index
            // is 0 and the removal leaves "/page.aspx". For "/app", Math.Min limits the removal to
            // 3 characters and leaves "/".
            int index = (path + SLASH).IndexOf(SLASH + virtualPath);

            if (index < 0)
                return uri;

            // Removes the first occurrence of the virtual path that starts a segment of the path.
            url = uri.GetLeftPart(UriPartial.Authority)
                + path.Remove(index + SLASH.Length, Math.Min(virtualPath.Length, path.Length - index - SLASH.Length))
                + uri.Query + uri.Fragment;

            if (String.IsNullOrEmpty(url))
                url = SLASH;

            return new Uri(url);
        }

        public static string GetUrlWithoutFile(this Uri url)
        {
            string requestPath = url.AbsolutePath;
            string partialUrl = "";

            // Any dot anywhere in the path triggers this, and the path is rebuilt from every
            // segment but the last, so "/a/b/file.aspx" gives "/a/b/". Only the path is returned,
            // without host or query.
            if (url.AbsolutePath.Contains(DOT))
            {
                int segmentCount = url.Segments.Length - 1;

                for (int seg = 0; seg < segmentCount; seg++)
                    partialUrl += url.Segments[seg];

                requestPath = partialUrl;
            }

            return requestPath;
        }
    }
}
