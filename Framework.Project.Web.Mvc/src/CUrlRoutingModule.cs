/*
 * Runs on every BeginRequest: a request whose path neither ends in "/" nor contains "." is
 * permanently redirected to the same URL with a slash appended. For requests that are not
 * redirected, the URL without the application's virtual path is stored in HttpContext.Items under
 * "newReqUrl". The static helpers count and cut leading path segments, treating "/" as one
 * segment.
 */
using System.Web;
using System.Web.Routing;
using Framework.Project.Web.Extension;
using System;

namespace Framework.Project.Web.Mvc
{
    public class CUrlRoutingModule : CHttpModuleBase
    {
        public static string SLASH = "/";
        public static string DOT = ".";
        public static string newReqUrl = "newReqUrl";
        /// <summary>
        /// Stays null until first read; the getter then falls back to RouteTable.Routes unless a
        /// collection was assigned.
        /// </summary>
        private RouteCollection _routeCollection = null;

        public RouteCollection RouteCollection
        {
            get
            {
                if (_routeCollection == null)
                    _routeCollection = RouteTable.Routes;
                return _routeCollection;
            }
            set { _routeCollection = value; }
        }

        public override void Init(System.Web.HttpApplication HttpApp)
        {

            HttpApp.BeginRequest += BeginRequest;
        }

        public void BeginRequest(object sender, EventArgs e)
        {
            Uri requestedUri = HttpContext.Current.Request.Url;
            // The dot test looks at the whole path, not just the last segment. So "/home/index" is
            // redirected to "/home/index/", while "/v1.2/list" and "/site.css" pass through
            // unchanged.
            if (!requestedUri.AbsolutePath.EndsWith(SLASH) && !requestedUri.AbsolutePath.Contains(DOT))
            {
                Uri newUri = AppendSlashToUri(HttpContext.Current.Request.Url);
                // RedirectPermanent with only a URL sends a 301 and ends the response, so the
                // Items assignment below is reached only by requests that were not redirected.
                if (newUri != null)
                   HttpContext.Current.Response.RedirectPermanent(newUri.ToString());
            }
            HttpContext.Current.Items[newReqUrl] = HttpContext.Current.Request.Url.GetUrlWithoutVirtualPath(CHttpApplication.Current.VirtualPath);
        }

        private static Uri AppendSlashToUri(Uri requestedUri)
        {
            return requestedUri.Append(SLASH);
        }

        /// <summary>
        /// "/" counts as 1 even though it has no segment text; empty parts are dropped, so "/a//b/"
        /// counts 2 and "" counts 0.
        /// </summary>
        public static int GetSegmentCount(string path)
        {
            int segmentCount = 0;
            if (path == SLASH)
                segmentCount = 1;
            else
                segmentCount = path.Split(SLASH.ToCharArray(), StringSplitOptions.RemoveEmptyEntries).Length;
            return segmentCount;
        }

        /// <summary>
        /// Returns the first segmentCount segments wrapped in slashes, or "" if the path has fewer;
        /// for example, "/a/b/c" with 2 gives "/a/b/".
        /// </summary>
        public static string GetSegment(string path, int segmentCount)
        {
            string result = "";
            if (GetSegmentCount(path) >= segmentCount)
            {
                if (path == SLASH)
                    result = SLASH;
                else
                {
                    string[] tmpList;
                    tmpList = path.Split(SLASH.ToCharArray(),StringSplitOptions.RemoveEmptyEntries);
                    result = SLASH + string.Join(SLASH, tmpList, 0, segmentCount) + SLASH;
                }
            }
            return result;
        }

        /// <summary>
        /// Same selection without the outer slashes: "/a/b/c" with 2 gives "a/b"; "/" still returns
        /// "/".
        /// </summary>
        public static string GetSegmentWithOutStartEndSlash(string path, int segmentCount)
        {
            string result = "";
            if (GetSegmentCount(path) >= segmentCount)
            {
                if (path == SLASH)
                    result = SLASH;
                else
                {
                    string[] tmpList;
                    tmpList = path.Split(SLASH.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    result = string.Join(SLASH, tmpList, 0, segmentCount);
                }
            }
            return result;
        }

        /// <summary>
        /// Skips the first byPassFirstSegmentCount segments and keeps those up to position
        /// segmentCount; for example, "/a/b/c" with 3 and 1 gives "b/c". The length check compares
        /// the total count with segmentCount only.
        /// </summary>
        public static string GetSegmentWithOutStartEndSlash(string path, int segmentCount,int byPassFirstSegmentCount)
        {
            string result = "";
            if (GetSegmentCount(path) >= segmentCount)
            {
                if (path == SLASH)
                    result = SLASH;
                else
                {
                    string[] tmpList;
                    tmpList = path.Split(SLASH.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    result = string.Join(SLASH, tmpList, byPassFirstSegmentCount, segmentCount - byPassFirstSegmentCount);
                }
            }
            return result;
        }
    }
}
