/*
 * Named list of part form table controls. Load runs the base load and then reads each control's
 * TableFormInfo, passing it to CProjectInfoHelper.DoNothing, so that property's getter is
 * evaluated for every item while the list loads.
 */
using System;
using System.Collections.Generic;
using Framework.Utils;

namespace Framework.Project.Info
{
/*
' Class CPartFormTableControlInfoList
'
' Last Updated: 26.12.2005
*/

public class CPartFormTableControlInfoList : CNamedObjectList<CPartFormTableControlInfo>
{
	#region Constructors
	public CPartFormTableControlInfoList() : base() { }
	public CPartFormTableControlInfoList(IEnumerable<CPartFormTableControlInfo> collection) : base(collection) { }
	public CPartFormTableControlInfoList(EventHandler OnLoadItems) : base(OnLoadItems) { }
	public CPartFormTableControlInfoList(CNoParamDelegate OwnerCallOnLoadItems) : base(OwnerCallOnLoadItems) { }
	public CPartFormTableControlInfoList(params CPartFormTableControlInfo[] Items) : base(Items) { }
	#endregion Constructors

	#region Standard Methods
	public override void Load()
	{
		base.Load();
		foreach (CPartFormTableControlInfo IPartFormTableControlInfo in this)
			CProjectInfoHelper.DoNothing(IPartFormTableControlInfo.TableFormInfo);
	}
	#endregion Standard Methods
}

}
