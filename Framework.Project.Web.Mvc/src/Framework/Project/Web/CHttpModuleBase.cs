/*
 * Base for HTTP modules, with static helpers that edit the site's web.config. One helper removes
 * the DevExpress ASPxHttpHandlerModule entry from system.webServer and keeps its text in
 * DevExHandlerStr, another inserts that text back before </modules>, and InstallModule registers a
 * module type in both system.web httpModules and system.webServer. DeleteDevExHandlerModule has to
 * run before InstallDevExHandlerModule, which does nothing while DevExHandlerStr is empty. Each
 * helper opens the root configuration when none is passed in. With IsSave it saves and returns
 * null; without it, it returns the unsaved configuration, so several edits can share one save.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Configuration;
using System.IO;

namespace Framework.Project.Web
{
	public abstract class CHttpModuleBase : IHttpModule
	{

		/// <summary>
		/// Text removed by the last DeleteDevExHandlerModule call; static, so it is shared across
		/// the application domain.
		/// </summary>
		public static string DevExHandlerStr;
		public abstract void Init(HttpApplication HttpApp);

		/// <summary>
		/// 删除掉config中有关Module的部分，如：
		///  <system.web>    
		///    <httpModules>  
		///      <add type="DevExpress.Web.ASPxClasses.ASPxHttpHandlerModule, DevExpress.Web.v10.1, Version=10.1.5.0, Culture=neutral, PublicKeyToken=b88d1754d700e49a" name="ASPxHttpHandlerModule" />  
		///    </httpModules>  
		///  </system.web>
		/// </summary>
		public static Configuration DeleteDevExHandlerModule(Configuration config = null, bool IsSave = true)
		{
			// Reset first, so a configuration without the entry leaves nothing to reinstall.
			DevExHandlerStr = "";
			var stTypeName = "<add type=\"DevExpress.Web.ASPxClasses.ASPxHttpHandlerModule";
			var stEndFlage = "name=\"ASPxHttpHandlerModule\" />";
			Configuration cfg = null;
			if (config == null)
				cfg = WebConfigurationManager.OpenWebConfiguration("~");
			else
				cfg = config;
			var sec = cfg.GetSection("system.webServer");
			if (sec != null)
			{
				// Works on the raw XML text of system.webServer; the entry is located by its type
				// prefix and ends after the name attribute marker.
				var stRaw = sec.SectionInformation.GetRawXml() ?? "";
				var ptStart = stRaw.IndexOf(stTypeName);
				if (ptStart != -1)
				{
					var ptEnd = stRaw.IndexOf(stEndFlage) + stEndFlage.Length;
					DevExHandlerStr = stRaw.Substring(ptStart, ptEnd - ptStart + 1);
					var newXmlStr = stRaw.Remove(ptStart, ptEnd - ptStart + 1);
					sec.SectionInformation.SetRawXml(newXmlStr);
				}

			}
			if (IsSave)
				cfg.Save();
			return IsSave ? null : cfg;
		}

		public static Configuration InstallDevExHandlerModule(Configuration config = null, bool IsSave =  true)
		{
			Configuration cfg = null;
			if (config == null)
				cfg = WebConfigurationManager.OpenWebConfiguration("~");
			else
				cfg = config;
			var sec = cfg.GetSection("system.webServer");
			if (sec != null && !string.IsNullOrEmpty(DevExHandlerStr))
			{
				var stRaw = sec.SectionInformation.GetRawXml() ?? "";
				var ptStart = stRaw.IndexOf("</modules>");
				if (ptStart != -1)
				{
					var newXmlStr = stRaw.Insert(ptStart, DevExHandlerStr);
					sec.SectionInformation.SetRawXml(newXmlStr);
				}

			}
			if (IsSave)
				cfg.Save();
			return IsSave ? null : cfg;
		}

		public static Configuration InstallModule(Type Type, Configuration config = null, bool IsSave  =true)
        {
			// Type name plus module file name without extension; for example, MyApp.MyModule in
			// MyApp.dll gives "MyApp.MyModule, MyApp".
			string moduleTypeName = Type.FullName + ", " + Path.GetFileNameWithoutExtension(Type.Module.Name);
			Configuration cfg = null;
			if (config == null)
				cfg = WebConfigurationManager.OpenWebConfiguration("~");
			else
				cfg = config;
			SystemWebSectionGroup sectionGroup = cfg.GetSectionGroup("system.web") as SystemWebSectionGroup;
			if (sectionGroup != null && sectionGroup.HttpModules != null)
			{
				bool bOld = false;
				// Duplicates are detected by module name only.
				foreach (HttpModuleAction act in sectionGroup.HttpModules.Modules)
				{
					if (act.Name == Type.Name)
					{
						bOld = true;
						break;
					}
				}
				if (!bOld)
					sectionGroup.HttpModules.Modules.Add(new HttpModuleAction(Type.Name, moduleTypeName));
			}

			//处理IIS7的情况,处理iis7的情况
			var sec = cfg.GetSection("system.webServer");
			if (sec != null)
			{
				var stRaw = sec.SectionInformation.GetRawXml() ?? "";
				// The system.webServer entry is added only when the type's full name appears
				// nowhere in the raw section text and a </modules> tag exists.
				var ptStart = stRaw.IndexOf(Type.FullName);
				if (ptStart == -1)
				{
					ptStart = stRaw.IndexOf("</modules>");
					if (ptStart != -1)
						sec.SectionInformation.SetRawXml(stRaw.Insert(ptStart, string.Format("<add name=\"{0}\" type=\"{1}\" />\r\n", Type.Name, moduleTypeName)));
				}
			}
			if (IsSave)
				cfg.Save(ConfigurationSaveMode.Full);
			return IsSave ? null : cfg;
		}

		public virtual void Dispose()
		{
		}
	}
}
