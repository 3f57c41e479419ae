/*
 * Holds company branding and contact mail settings. Every string starts empty, the mail address id
 * starts at zero, and the logo is shown by default because the hide flag starts false.
 */
namespace ZalraDor.Common.Library {
    public class CZalraDorCompanySettings {
        public string CompanyName = "";
        public int EMailAddressId = 0;
        public string EMailAddress = "";
        public bool HideZalraDorLogo = false;
        public string BannerUrl = "";
        public string BannerWebLink = "";
    }
}
