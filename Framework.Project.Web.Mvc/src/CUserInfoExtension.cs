using System;
using Framework.Project.Info.Security;

namespace Framework.Project.Web.Mvc
{
    public static class CUserInfoExtension
    {
        public static string IpAddress(this CUserInfo userInfo)
        {
            String ipAddress = "";
            // REMOTE_ADDR, the address the request came from, is used first. The forwarded header,
            // which the client writes, is used only when REMOTE_ADDR is empty or "unknown".
            ipAddress = CHttpApplication.Current.Request.ServerVariables["REMOTE_ADDR"];
            if ((string.IsNullOrEmpty(ipAddress)) || (ipAddress.Equals("unknown")))
                ipAddress = CHttpApplication.Current.Request.ServerVariables["HTTP_X_FORWARDED_FOR"];
            return ipAddress;
        }
    }
}
