/*
 * Holds the serializable license data that CLicenseGenerator encrypts into a file and later checks
 * against a domain and the current time.
 */
using System;

namespace Framework.Project.Web.Mvc
{
    [Serializable]
    public class CLicenseInfo
    {
        public string CompanyName;
        public string DomainName;
        public string ProductCode;
        public int LicenseCount;
        public DateTime ExpireDate;
    }
}
