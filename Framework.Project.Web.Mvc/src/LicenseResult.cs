/*
 * Holds the outcome of a license check; its defaults report an incorrect, expired license with
 * count 0.
 */
using System;

namespace Framework.Project.Web.Mvc
{
    public  class LicenseResult
    {
        public DateTime ExpireDate;
        public bool IsCorrectLicence = false;
        public int LicenceCount = 0;
        public bool IsExpireLicence = true;
    }
}
