/*
 * Application configuration for a web project that adds a title and a logo URL to the base
 * configuration. CreateByDefaultSettings builds the native adapter configuration and the project,
 * company and period values from CApplicationSettings.Default. The Assembly constructor takes the
 * title from that assembly's AssemblyTitleAttribute.
 */
using System;
using System.Reflection;
using Framework.Utils;
using Framework.Project.Web;
using Framework.Project.Adapter.Native;
using Framework.Project.Common;
using Framework.Data;

namespace Framework.Project.Web
{
    public class CWebProjectApplicationConfiguration : CProjectApplicationConfigurationBase<CNativeProjectAdapterConfiguration>
    {
        public static CWebProjectApplicationConfiguration CreateByDefaultSettings(Assembly Assembly, string LogoUrl)
        {
            // The default project number serves both for the adapter configuration and as the
            // designer project number; the remaining adapter arguments are fixed at null and
            // false.
            return new CWebProjectApplicationConfiguration(Assembly, CNativeProjectAdapterConfiguration.Create(CApplicationSettings.Default.ProjectNo,
                CApplicationSettings.Default.ServerConnectionInfo, CApplicationSettings.Default.ConnectionInfo, CApplicationSettings.Default.DatabaseType,
                CApplicationSettings.Default.DatabaseName, null, null, false, false), CApplicationSettings.Default.ProjectNo, CApplicationSettings.Default.CompanyUsageEnabled,
                CApplicationSettings.Default.PeriodUsageEnabled, LogoUrl);
        }

        /// <summary>
        /// Both fields start empty and are set by the constructors through the properties.
        /// </summary>
        protected string FApplicationTitle = "";
        protected string FLogoUrl = "";

        public CWebProjectApplicationConfiguration(CNativeProjectAdapterConfiguration AdapterConfiguration, int DesignerProjectNo, bool CompanyUsageEnabled, bool PeriodUsageEnabled, string ApplicationTitle, string LogoUrl)
            : base(AdapterConfiguration, DesignerProjectNo, CompanyUsageEnabled, PeriodUsageEnabled)
        {
            this.ApplicationTitle = ApplicationTitle;
            this.LogoUrl = LogoUrl;
        }

        public CWebProjectApplicationConfiguration(Assembly Assembly, CNativeProjectAdapterConfiguration AdapterConfiguration, int DesignerProjectNo, bool CompanyUsageEnabled, bool PeriodUsageEnabled, string LogoUrl)
            : this(AdapterConfiguration, DesignerProjectNo, CompanyUsageEnabled, PeriodUsageEnabled, "", LogoUrl)
        {
			AssemblyTitleAttribute attribute1 = System.Attribute.GetCustomAttribute(Assembly, typeof(AssemblyTitleAttribute)) as AssemblyTitleAttribute;
			// Without an AssemblyTitleAttribute the title stays empty.
			if (attribute1 != null)
				ApplicationTitle = attribute1.Title;
            
        }

        public string ApplicationTitle
        {
            get
            {
                return FApplicationTitle;
            }
            set
            {
				FApplicationTitle = value;
            }
        }
        
        public string LogoUrl
        {
            get
            {
                return FLogoUrl;
            }
            set
            {
				FLogoUrl = value;
            }
        }
    }
}
