/*
 * Describes one field assignment inside a record update. It has a target field, a source given by
 * a field or a value, and an opposite source with its own field or value. Each side carries its
 * own value type and assignment type. By default both sides take their values from fields, with a
 * decrease on the main side and an increase on the opposite side. Copy rebinds the assignment to
 * another update by field name.
 */
using System;
using Framework;
using Framework.Utils;

namespace Framework.Project.Info
{
/*
' Class CRecordUpdateFieldAssignmentInfo
'
' Last Updated: 28.08.2007
*/

public class CRecordUpdateFieldAssignmentInfo : CFieldAssignmentInfo<CRecordUpdateInfo>
{
#region Members
protected CValueType FSourceValueType = CValueType.Field;
protected Object FSourceValue = null;
protected CValueType FOppositeSourceValueType = CValueType.Field;
protected CFieldInfo FOppositeSourceFieldInfo = null;
protected Object FOppositeSourceValue = null;
protected CFieldAssignmentType FAssignmentType = CFieldAssignmentType.Decrease;
protected CFieldAssignmentType FOppositeAssignmentType = CFieldAssignmentType.Increase;
#endregion Members

#region Constructors
public CRecordUpdateFieldAssignmentInfo() : base() { }
public CRecordUpdateFieldAssignmentInfo(CRecordUpdateInfo ObjectInfo) : base(ObjectInfo) { }
#endregion Constructors

#region Properties
public CValueType SourceValueType
{
	get { return FSourceValueType; }
	set { FSourceValueType = value; }
}

public Object SourceValue
{
	get { return FSourceValue; }
	set { FSourceValue = value; }
}

public CValueType OppositeSourceValueType
{
	get { return FOppositeSourceValueType; }
	set { FOppositeSourceValueType = value; }
}

public CFieldInfo OppositeSourceFieldInfo
{
	get { return FOppositeSourceFieldInfo; }
	set { FOppositeSourceFieldInfo = value; }
}

public Object OppositeSourceValue
{
	get { return FOppositeSourceValue; }
	set { FOppositeSourceValue = value; }
}

public CFieldAssignmentType AssignmentType
{
	get { return FAssignmentType; }
	set { FAssignmentType = value; }
}

public CFieldAssignmentType OppositeAssignmentType
{
	get { return FOppositeAssignmentType; }
	set { FOppositeAssignmentType = value; }
}
#endregion Properties

#region Methods
/// <summary>
/// Without a source field, the text shows the target and the constant. For example, if the target's
/// InternalToString is "Qty" and SourceValue is 5, the result is "Qty -&gt; 5". A null SourceValue
/// becomes an empty string in the join.
/// </summary>
public override String InternalToString()
{
	if ((TargetFieldInfo != null) && (SourceFieldInfo == null))
		return string.Join(" -> ", TargetFieldInfo.InternalToString(), SourceValue);
	else
		return base.InternalToString();
}

/// <summary>
/// Builds the same assignment for the given update. Constant values and types are copied as they
/// are, while field infos are looked up by name: sources in ObjectInfo.TableInfo and the target in
/// ObjectInfo.UpdateTableInfo. TargetFieldInfo must be set, since its Name is read without a check;
/// null source fields stay null.
/// </summary>
public CRecordUpdateFieldAssignmentInfo Copy(CRecordUpdateInfo ObjectInfo)
{
	CRecordUpdateFieldAssignmentInfo RecordUpdateFieldAssignmentInfo = new CRecordUpdateFieldAssignmentInfo(ObjectInfo);
	RecordUpdateFieldAssignmentInfo.SourceValueType = SourceValueType;
	RecordUpdateFieldAssignmentInfo.SourceValue = SourceValue;
	if (SourceFieldInfo != null)
		RecordUpdateFieldAssignmentInfo.SourceFieldInfo = ObjectInfo.TableInfo[SourceFieldInfo.Name];
	RecordUpdateFieldAssignmentInfo.OppositeSourceValueType = OppositeSourceValueType;
	RecordUpdateFieldAssignmentInfo.OppositeSourceValue = OppositeSourceValue;
	if (OppositeSourceFieldInfo != null)
		RecordUpdateFieldAssignmentInfo.OppositeSourceFieldInfo = ObjectInfo.TableInfo[OppositeSourceFieldInfo.Name];
	RecordUpdateFieldAssignmentInfo.TargetFieldInfo = ObjectInfo.UpdateTableInfo[TargetFieldInfo.Name];
	RecordUpdateFieldAssignmentInfo.AssignmentType = AssignmentType;
	RecordUpdateFieldAssignmentInfo.OppositeAssignmentType = OppositeAssignmentType;
	return RecordUpdateFieldAssignmentInfo;
}
#endregion Methods
}

}
