/*
 * Loads the active-users records for a project through a native adapter and runs the part's
 * DeleteRecord on them, returning its bool result. DeleteAllActiveUsers builds and initializes the
 * adapter, then calls the extension loader, which filters by the project number and, when present,
 * the virtual path.
 */
using System.Web.Mvc;
using Framework.Project.Adapter.Native;
using Framework.Project.Common;
using Framework.Project.Info;
using Framework.Project.Web.Mvc;
using Framework.Project.Web.Mvc.Html;
using Framework.Utils;

namespace Framework.Project.Web.Mvc
{
	public static class CProjectAdapterExtension
	{
		public static bool DeleteAllActiveUsers(CApplicationVariables appVariables)
		{
			var adapter = CNativeProjectAdapter.Create(appVariables.ProjectApplication, CHttpApplication.Configuration.AdapterConfiguration);
			// VirtualPath is set before Initialize and the load, because the loader's filter reads
			// it.
			adapter.VirtualPath = appVariables.VirtualPath;
			adapter.Initialize();
			var activeUsersPart = CreateAndLoadActiveUsersPart_ByAllUsers(adapter);
			// An empty main table leads to a save and dispose of the part and a false result.
			// Otherwise the part is not disposed here.
			if (!activeUsersPart.MainTable.IsEmpty)
			{
				return (bool)adapter.RunWithAllAccessible(new CNoParamBoolDelegate(activeUsersPart.DeleteRecord));
			}
			else
			{
				activeUsersPart.SaveRecord();
				activeUsersPart.Dispose();
				activeUsersPart = null;
				return false;
			}
		}
		public static CServerPart CreateAndLoadActiveUsersPart_ByAllUsers(this CNativeProjectAdapter ext)
		{
			CConditionInfo condition = null;
			// With no virtual path, only the project number filters, so rows from every virtual
			// path of the project are loaded.
			if (!CUtils.IsNullOrEmptyString(ext.VirtualPath))
			{
				condition = new CConditionInfo(
						ext.Projects.ActiveUsersPart.MainTableInfo.Fields,
						new CConditionItemInfo(ext.Projects.ActiveUsersPart.MainTableInfo["ProjectNo"], ext.ProjectInfo.No),
						new CConditionItemInfo(ext.Projects.ActiveUsersPart.MainTableInfo["VirtualPath"], ext.VirtualPath)
				);
			}
			else
			{
				condition = new CConditionInfo(
				   ext.Projects.ActiveUsersPart.MainTableInfo.Fields,
				   new CConditionItemInfo(ext.Projects.ActiveUsersPart.MainTableInfo["ProjectNo"], ext.ProjectInfo.No)
			   );
			}
			var activeUsersPart = CServerPart.Create(ext, ext.Projects.ActiveUsersPart, condition);
			// The caller owns the returned part.
			ext.RunWithAllAccessible(new CNoParamDelegate(activeUsersPart.LoadRecords));
			return activeUsersPart;
		}
	}
}
