/*
 * Builds a part manager through the shared server data object factory and exposes its object info
 * as part manager info.
 */
using Framework;
using Framework.Data;
using Framework.Project.Common;
using Framework.Project.Info;
using Framework.Utils;

namespace Framework			
{                		
    namespace Project		
	{	            		
	    namespace Adapter
	    {
	        namespace Native
	        {
                public class CServerPartManager: CServerPartHandler
                {
                    /// <summary>
                    /// Passes the manager info's own record list fields as the field list; the as
                    /// cast yields null when the factory produces an object that is not a
                    /// CServerPartManager.
                    /// </summary>
                    public static CServerPartManager Create(CProjectAdapterBase ProjectAdapter, CPartManagerInfo ManagerInfo, CConditionInfo InitialFilter)
                    {
                        return CServerDataObject.Create(ProjectAdapter, ManagerInfo, ManagerInfo.RecordListFields, InitialFilter) as CServerPartManager;
                    }

                    /// <summary>
                    /// Hides the base ObjectInfo with a typed view; the getter returns null if the
                    /// stored info is not a CPartManagerInfo.
                    /// </summary>
                    public CPartManagerInfo ObjectInfo
                    {
                        get { return base.ObjectInfo as CPartManagerInfo; }
                        set { base.ObjectInfo = value; }
                    }
                }
	        }
	    }
    }
}
