/*
 * Helpers that read and adjust the application's web.config. Each method works on the
 * Configuration it is given, or opens the root web.config ("~") when given null. The methods that
 * take an IsSave flag save and return null when it is true. When it is false they return the
 * edited Configuration unsaved, so a caller can chain several edits and save once.
 * LoadServerConnectionInformation and LoadWebConfig_ConfiguredInformation copy appSettings values
 * into static state on CHttpApplication. SaveWebConfig_ConfiguredInformation marks the file as
 * configured.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Configuration;
using System.Web.SessionState;
using System.Xml;


namespace Framework.Project.Web.Mvc
{
    #region CWebConfigConfirmedInformation
    /// <summary>
    /// Holds one flag, set to false until a caller sets it.
    /// </summary>
    public class CWebConfigConfirmedInformation
    {
        public bool Confirmed = false;
    }
    #endregion CWebConfigConfirmedInformation

    public class CWebConfigHelper
    {
        /// <summary>
        /// Raises the JSON serializer's MaxJsonLength to Int32.MaxValue unless it is already there.
        /// If the jsonSerialization section is missing nothing is changed, but Save still runs when
        /// IsSave is true.
        /// </summary>
        public static Configuration MaxJavascriptSize_Control_And_Write(Configuration config, bool IsSave = true)
        {
            Configuration result = null;

            if (config == null)
                result = WebConfigurationManager.OpenWebConfiguration("~");
            else
                result = config;

            ScriptingJsonSerializationSection section = result.GetSection("system.web.extensions/scripting/webServices/jsonSerialization")
                as ScriptingJsonSerializationSection;

            if (section != null && section.MaxJsonLength != Int32.MaxValue)
            {
                section.MaxJsonLength = Int32.MaxValue;
            }

            if (IsSave) result.Save();

            // With IsSave false the caller gets the edited Configuration back and owns saving it.
            return IsSave ? null : result;
        }

        /// <summary>
        /// Makes sure system.webServer contains a validation element with
        /// validateIntegratedModeConfiguration="false", editing the section's raw XML directly.
        /// </summary>
        public static Configuration ValidateIntegrationMode_Control_And_Write(Configuration config, bool IsSave = true)
        {
            bool bchanged = false;
            Configuration result = null;

            if (config == null)
                result = WebConfigurationManager.OpenWebConfiguration("~");
            else
                result = config;

            ConfigurationSection webserversection = result.GetSection("system.webServer");

            if (webserversection != null)
            {
                XmlDocument doc = new XmlDocument();
                // Clearing the resolver means loading the raw section XML resolves no external
                // entities or DTDs.
                doc.XmlResolver = null;
                // A section with no raw XML is treated as an empty system.webServer element, so a
                // validation element can still be added to it.
                doc.LoadXml(webserversection.SectionInformation.GetRawXml() ?? "<system.webServer />");

                // The indexer returns the first child element named validation, or null if there
                // is none.
                XmlElement validationele = doc.DocumentElement["validation"];

                if (validationele == null)
                {
                    validationele = doc.CreateElement("validation");
                    doc.DocumentElement.AppendChild(validationele);

                    bchanged = true;
                }

                XmlAttribute attribute = validationele.Attributes["validateIntegratedModeConfiguration"];
                // Any value other than the exact string "false" is overwritten, including a
                // missing attribute.
                if (attribute == null || attribute.Value != "false")
                {
                    validationele.SetAttribute("validateIntegratedModeConfiguration", "false");

                    bchanged = true;
                }

                // The raw XML is written back only when something changed, so a file that already
                // conforms keeps its section text as it was.
                if (bchanged)
                    webserversection.SectionInformation.SetRawXml(doc.OuterXml);
            }

            if (IsSave) result.Save();

            return IsSave ? null : result;
        }

        /// <summary>
        /// Sets the session state to a 20-minute timeout, in-process mode and compression on. It
        /// does this whenever the system.web group exists, without comparing against the current
        /// values.
        /// </summary>
        public static Configuration CheckSessionValues(Configuration config, bool IsSave = true)
        {
            Configuration result = null;

            if (config == null)
                result = WebConfigurationManager.OpenWebConfiguration("~");
            else
                result = config;

            SystemWebSectionGroup systemWeb = (SystemWebSectionGroup)result.GetSectionGroup("system.web");
            if (systemWeb != null)
            {
                systemWeb.SessionState.Timeout = TimeSpan.FromMinutes(20);
                systemWeb.SessionState.Mode = SessionStateMode.InProc;
                systemWeb.SessionState.CompressionEnabled = true;
            }

            if (IsSave) result.Save();

            return IsSave ? null : result;
        }

        /// <summary>
        /// Copies seven appSettings keys into CHttpApplication.srvConnInformation. Any key that is
        /// missing is added to the configuration with a default value, and that default is also
        /// used. The method never saves, so the added keys persist only if the caller saves the
        /// Configuration it passed in.
        /// </summary>
        public static void LoadServerConnectionInformation(Configuration config)
        {
            string strinfo = "";
            Configuration result = null;

            if (config == null)
                result = WebConfigurationManager.OpenWebConfiguration("~");
            else
                result = config;

            if (result.AppSettings.Settings["ServerAddress"] != null)
                CHttpApplication.srvConnInformation.ServerAddress = result.AppSettings.Settings["ServerAddress"].Value;
            else
            {
                strinfo = ".";
                result.AppSettings.Settings.Add("ServerAddress", strinfo);
                CHttpApplication.srvConnInformation.ServerAddress = strinfo;
            }

            if (result.AppSettings.Settings["TrustedConnection"] != null)
                CHttpApplication.srvConnInformation.TrustedConnection = Convert.ToBoolean(result.AppSettings.Settings["TrustedConnection"].Value);
            else
            {
                strinfo = Convert.ToString(false);
                result.AppSettings.Settings.Add("TrustedConnection", strinfo);
                CHttpApplication.srvConnInformation.TrustedConnection = false;
            }

            if (result.AppSettings.Settings["UserName"] != null)
                CHttpApplication.srvConnInformation.UserName = result.AppSettings.Settings["UserName"].Value;
            else
            {
                strinfo = "sa";
                result.AppSettings.Settings.Add("UserName", strinfo);
                CHttpApplication.srvConnInformation.UserName = strinfo;
            }

            if (result.AppSettings.Settings["Password"] != null)
                CHttpApplication.srvConnInformation.Password = result.AppSettings.Settings["Password"].Value;
            else
            {
                strinfo = "";
                result.AppSettings.Settings.Add("Password", strinfo);
                CHttpApplication.srvConnInformation.Password = strinfo;
            }

            if (result.AppSettings.Settings["DbNameSuffix"] != null)
                CHttpApplication.srvConnInformation.DbNameSuffix = result.AppSettings.Settings["DbNameSuffix"].Value;
            else
            {
                strinfo = "";
                result.AppSettings.Settings.Add("DbNameSuffix", strinfo);
                CHttpApplication.srvConnInformation.DbNameSuffix = strinfo;
            }

            if (result.AppSettings.Settings["Database"] != null)
                CHttpApplication.srvConnInformation.Database = result.AppSettings.Settings["Database"].Value;
            else
            {
                strinfo = "";
                result.AppSettings.Settings.Add("Database", strinfo);
                CHttpApplication.srvConnInformation.Database = strinfo;
            }

            if (result.AppSettings.Settings["Port"] != null)
                CHttpApplication.srvConnInformation.Port = Convert.ToInt32(result.AppSettings.Settings["Port"].Value);
            else
            {
                strinfo = "0";
                result.AppSettings.Settings.Add("Port", strinfo);
                CHttpApplication.srvConnInformation.Port = Convert.ToInt32(strinfo);
            }
            
        }

        /// <summary>
        /// Reads the configured flag from appSettings into CHttpApplication.WebConfig_Configured
        /// and returns the configuration it used. If the key is absent, the static value is left as
        /// it was.
        /// </summary>
        public static Configuration LoadWebConfig_ConfiguredInformation(Configuration config)
        {
            Configuration result = null;

            if (config == null)
                result = WebConfigurationManager.OpenWebConfiguration("~");
            else
                result = config;

            if (result.AppSettings.Settings["WebConfig_ConfiguredByTORDAZA"] != null)
                CHttpApplication.WebConfig_Configured =  Convert.ToBoolean(result.AppSettings.Settings["WebConfig_ConfiguredByTORDAZA"].Value);

            return result;
        }

        /// <summary>
        /// Sets the configured flag to "True" (Convert.ToString(true)), updating the key if it
        /// exists and adding it otherwise. The value round-trips through Convert.ToBoolean in
        /// LoadWebConfig_ConfiguredInformation.
        /// </summary>
        public static void SaveWebConfig_ConfiguredInformation(Configuration config, bool isSave = true)
        {
            Configuration result = null;

            if (config == null)
                result = WebConfigurationManager.OpenWebConfiguration("~");
            else
                result = config;

            if (result.AppSettings.Settings["WebConfig_ConfiguredByTORDAZA"] != null)
                result.AppSettings.Settings["WebConfig_ConfiguredByTORDAZA"].Value = Convert.ToString(true);
            else
                result.AppSettings.Settings.Add("WebConfig_ConfiguredByTORDAZA", Convert.ToString(true));
  
            if (isSave)
                result.Save();

        }

    }
}
