using System.Text;
using Framework.Project.Web.Mvc;
using Xunit;

namespace Framework.Project.Web.Tests
{
    public class LicenceTests
    {
        // The licence check of CPageBase.ProcessRequest (CLicenseGenerator.LicenseKeyControl) refuses
        // a key that was not encrypted with the licence passwords, though it names the domain.
        [Fact]
        public void LicenceCheckRefusesAMadeUpKey()
        {
            byte[] MadeUp = Encoding.UTF8.GetBytes("<CLicenseInfo><DomainName>127.0.0.1</DomainName><LicenseCount>5</LicenseCount></CLicenseInfo>");
            LicenseResult Result = CLicenseGenerator.LicenseKeyControl(MadeUp, "127.0.0.1");
            Assert.False(Result.IsCorrectLicence);
            Assert.True(Result.IsExpireLicence);
            Assert.Equal(0, Result.LicenceCount);
        }
    }
}
