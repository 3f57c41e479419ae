using System;
using Framework.Project.Info.Security;

namespace Framework.Project.Web.Mvc
{
    public static class CUserInfoExtension
    {
        public static string IpAddress(this CUserInfo userInfo)
        {
            String ipAddress = "";
            // The forwarded header is used first. REMOTE_ADDR is used when that header is empty or
            // "unknown".
            ipAddress = CHttpApplication.Current.Request.ServerVariables["HTTP_X_FORWARDED_FOR"];
            if ((string.IsNullOrEmpty(ipAddress)) || (ipAddress.Equals("unknown")))
                ipAddress = CHttpApplication.Current.Request.ServerVariables["REMOTE_ADDR"];
            return ipAddress;
        }
    }
}
