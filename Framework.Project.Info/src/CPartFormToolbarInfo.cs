/*
 * Toolbar description bound to a part form, using an arrival tree over part item object types.
 * FormInfo is optional. When it is set, InternalToString joins the form's string in front of the
 * toolbar's through CProjectInfoHelper.JoinObjectNames; otherwise only the base string is
 * returned.
 */
using System;
using Framework;
using Framework.Utils;
using Framework.Data;

namespace Framework.Project.Info
{
/*
' Class CPartFormToolbarInfo
'
' Created: 08.08.2011
*/

public class CPartFormToolbarInfo : CToolbarInfo<CArrivalTreeInfo<CPartArrivalTreeItemObjectType>, CPartArrivalTreeItemObjectType>
{
	#region Properties
public CPartFormInfo FormInfo
{
	get { return FFormInfo; }
	set { FFormInfo = value; }
}
	#endregion Properties

	#region Methods
public override String InternalToString()
{
	if (FormInfo != null)
		return
			CProjectInfoHelper.JoinObjectNames(
				FormInfo.InternalToString(),
				base.InternalToString());
	else
		return base.InternalToString();
}
	#endregion Methods

	#region Members
protected CPartFormInfo FFormInfo = null;
	#endregion Members

	#region Constructors
public CPartFormToolbarInfo() : base() { }
	#endregion Constructors

	#region Standard Methods
	#endregion Standard Methods

	#region Clear Methods
	#endregion Clear Methods
}

}
