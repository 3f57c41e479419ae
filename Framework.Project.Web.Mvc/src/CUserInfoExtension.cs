using System;
using Framework.Project.Info.Security;

namespace Framework.Project.Web.Mvc
{
    public static class CUserInfoExtension
    {
        public static string IpAddress(this CUserInfo userInfo)
        {
            String ipAddress = "";
            // REMOTE_ADDR is the address the request came from. A forwarded header is written by
            // the client or a proxy, may hold any address or a list of them, and is not used.
            ipAddress = CHttpApplication.Current.Request.ServerVariables["REMOTE_ADDR"];
            return ipAddress;
        }
    }
}
