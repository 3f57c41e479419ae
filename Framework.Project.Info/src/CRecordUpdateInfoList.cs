/*
 * Numbered list of record updates for one table. Copy produces a list for another table that
 * reuses this list's OnLoadItems handler and holds, in the same order, a copy of each update made
 * against that table. Load runs the base load and then loads each update.
 */
using System;
using Framework;
using Framework.Utils;

namespace Framework.Project.Info
{
/*
' Class CRecordUpdateInfoList
'
' Last Updated: 28.08.2007
*/

public class CRecordUpdateInfoList : CNumberedObjectList<CRecordUpdateInfo>
{
#region Members
protected CTableInfo FTableInfo = null;
#endregion Members

#region Constructors
public CRecordUpdateInfoList() : base() { }
public CRecordUpdateInfoList(CTableInfo TableInfo, EventHandler OnLoadItems) : base(OnLoadItems) { this.TableInfo = TableInfo; }
#endregion Constructors

#region Properties
public CTableInfo TableInfo
{
	get { return FTableInfo; }
	set { FTableInfo = value; }
}
#endregion Properties

#region Methods
public new CRecordUpdateInfo this[Int32 Index]
{
	get { return base[Index]; }
	set { base[Index] = value; }
}

public CRecordUpdateInfoList Copy(CTableInfo TableInfo)
{
	CRecordUpdateInfoList RecordUpdateInfoList = new CRecordUpdateInfoList(TableInfo, OnLoadItems);
	foreach (CRecordUpdateInfo RecordUpdateInfo in this)
		RecordUpdateInfoList.Add(RecordUpdateInfo.Copy(TableInfo));
	return RecordUpdateInfoList;
}
#endregion Methods

#region Standard Methods
public override void Load()
{
	base.Load();
	foreach (CRecordUpdateInfo RecordUpdateInfo in this)
		RecordUpdateInfo.Load();
}
#endregion Standard Methods
}

}
