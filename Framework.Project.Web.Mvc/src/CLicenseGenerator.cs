/*
 * Builds and checks license files. To create one, a CLicenseInfo is XML-serialized, encrypted with
 * Rijndael under Password, encrypted again with DES under Password2, and written to disk. To check
 * one, the two decryptions run in reverse order, the result is deserialized, and its domain and
 * expiry are compared. Files are written to the framework temp directory or c:\temp but read from
 * the License folder under the application base directory.
 */
using System;
using System.Text;
using Framework.Project.Data.Web.UI;
using System.IO;
using Framework.Project.Info;
using Framework.Project.Web.Extension;
using Framework.Serialization;
using Framework.Cryptography;
using System.Web;

namespace Framework.Project.Web.Mvc
{
    public static class CLicenseGenerator
    {
        #region Fields
        public static CSymmetricAlgorithmType CryptorType = CSymmetricAlgorithmType.Rijndael;
        public static CSymmetricAlgorithmType CryptorType2 = CSymmetricAlgorithmType.DES;
        public static string Password = "LICENSE_PASSWORD_PLACEHOLDER";
        public static string Password2 = "LICENSE_PASSWORD2_PLACEHOLDER";
        public static string LicenseFileName = "key";
        public static string LicenseFileExtension = "txt";
        public static string LicenseFolderPath = "License";
        #endregion
        #region Method

        public static string GetLicenceFileNameForManagePanel(CLicenseInfo licenseInfo)
        {
            // Dots in the domain become underscores: with the default name and extension, domain
            // "a.b.com" gives "a_b_com_key.txt".
            return licenseInfo.DomainName.Replace(".", "_") + "_" + LicenseFileName + "." + LicenseFileExtension;
        }

        public static string GetLicenceFileNameForCustomerPanel()
        {
            return LicenseFileName + "." + LicenseFileExtension;
        }



        public static void InitializeDefaultSecurity()
        {
            CCryptography.DefaultHashAlgorithmType = CHashAlgorithmType.MD5;
        }

        public static string GetLicencePathWithFileName(string FileName)
        {
            // Produces a URL for the file under the framework temp directory, which is where
            // CreateLicenceFile writes when IsTempDirectory is false.
            string virtualPath = CPageBase.GetUrlWithVirtualPath(CUrlRoutingModule.SLASH + CHttpApplication.FrameworkTempDirectoryName + CUrlRoutingModule.SLASH + FileName);
            string basePath = CPageBase.GetUrlBasePath();
            return CPageBase.GetJoiningUrl(basePath, virtualPath);
        }

        public static string CreateLicenceFile(CLicenseInfo licenceInfo, bool LicenceFromManagePanel = true, bool IsTempDirectory = false)
        {
            CLicenseGenerator.InitializeDefaultSecurity();
            byte[] objectBytes = CXmlSerializer.SerializeToByteArray(licenceInfo);
            byte[] alObjectBytes = CCryptor.Encrypt(CryptorType, Password, objectBytes);
            // The order matters, because LicenseKeyControl first decrypts DES with Password2 and
            // then Rijndael with Password.
            byte[] secureObjectBytes = CCryptor.Encrypt(CryptorType2, Password2, alObjectBytes);

            string path = "";
            // Path.Combine with a single argument returns it unchanged, so the base directory and
            // the temp directory name are simply concatenated.
            if (!IsTempDirectory) path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory + CHttpApplication.FrameworkTempDirectoryName);
            else path = @"c:\temp\";
            string licenceFileName = GetLicenceFileNameForManagePanel(licenceInfo);
            // Customer-panel files carry no domain prefix, so each folder holds only one of them.
            if (!LicenceFromManagePanel) licenceFileName = GetLicenceFileNameForCustomerPanel();
            string fileName = Path.Combine(path, licenceFileName);
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);
            // OpenOrCreate does not truncate, so deleting first keeps no trailing bytes of a
            // longer earlier file.
            if (File.Exists(fileName))
                File.Delete(fileName);

            FileStream fs = new FileStream(fileName, FileMode.OpenOrCreate);
            fs.Write(secureObjectBytes, 0, secureObjectBytes.Length);
            fs.Flush();
            fs.Close();

            string result = "";
            // Only manage-panel files return a URL; customer-panel creation returns an empty
            // string.
            if (LicenceFromManagePanel) result = GetLicencePathWithFileName(licenceFileName);
            return result;
        }

        public static bool LicenseFileExist()
        {
            bool result = false;
            string licenceFileName = GetLicenceFileNameForCustomerPanel();
            // Looks only for the customer-panel name, so a domain-prefixed manage-panel file is
            // not found here.
            string fileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, LicenseFolderPath, licenceFileName);
            if (File.Exists(fileName)) result = true;
            return result;
        }

        public static LicenseResult LicenseKeyControl(string domainName)
        {
            string licenceFileName = GetLicenceFileNameForCustomerPanel();
            string fileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, LicenseFolderPath, licenceFileName);
            // FileMode.Open throws if the file or the License folder is absent; LicenseFileExist
            // checks the same path.
            FileStream fs = new FileStream(fileName, FileMode.Open);
            byte[] licenceArr = new byte[fs.Length];
            fs.Read(licenceArr, 0, (int)fs.Length);
            fs.Close();

            return LicenseKeyControl(licenceArr, domainName);
        }

        public static LicenseResult LicenseKeyControl(byte[] licenceArr, string domainName)
        {
            LicenseResult result = new LicenseResult();
            try
            {
                byte[] unSecureObjectBytes = CCryptor.Decrypt(CryptorType2, Password2, licenceArr);
                byte[] objectBytes = CCryptor.Decrypt(CryptorType, Password, unSecureObjectBytes);

                CLicenseInfo licenceInfo = (CLicenseInfo)CXmlSerializer.DeSerialize(typeof(CLicenseInfo), Encoding.Default.GetString(objectBytes));

                if (licenceInfo != null)
                {
                    result.IsCorrectLicence = licenceInfo.DomainName == domainName;
                    // A license counts as expired once its ExpireDate is earlier than
                    // DateTime.Now.
                    result.IsExpireLicence = licenceInfo.ExpireDate < DateTime.Now;
                    result.LicenceCount = licenceInfo.LicenseCount;
                    result.ExpireDate = licenceInfo.ExpireDate;
                }
            }
            catch (Exception)
            {

            }
            // If decryption or deserialization throws, or the result is null, this returns the
            // defaults: not correct, expired, count 0.
            return result;
        }

        #endregion
    }
}
