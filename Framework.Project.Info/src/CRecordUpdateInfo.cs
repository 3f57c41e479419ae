/*
 * Describes a record update tied to a table: which table or part gets updated, a filter and an
 * optional script condition, how the existence of target records is checked, and the field
 * relations and assignments to apply. Both lists are created on first access; Load loads both,
 * while Clear clears only those already created. GetScript turns the condition into a method
 * script for the owning project, under the name built by ConditionMethodName. Copy rebuilds the
 * whole setup under another table.
 */
namespace Framework.Project.Info
{
    public class CRecordUpdateInfo : CExplanationedObject, IFieldRelatedObject, ILoadableObject
    {
        public const string ConditionName = "Condition";

        protected CTableInfo FTableInfo = null;
        protected CRecordUpdateType FUpdateType = CRecordUpdateType.Field;
        protected CTableInfo FUpdateTableInfo = null;
        protected CPartInfo FUpdatePartInfo = null;
        protected string FFilter = "";
        protected CExpressionInfo FCondition = CExpressionInfo.Empty;
        protected CRecordUpdateControlType FControlType = CRecordUpdateControlType.MustExist;
        protected CFieldRelationInfoList<CRecordUpdateFieldRelationInfo> FFieldRelations = null;
        protected CFieldAssignmentInfoList<CRecordUpdateFieldAssignmentInfo> FFieldAssignments = null;

        public CRecordUpdateInfo() : base() { }

        public CRecordUpdateInfo(CTableInfo TableInfo) : this() { this.TableInfo = TableInfo; }

        public CTableInfo TableInfo
        {
            get { return FTableInfo; }
            set { FTableInfo = value; }
        }

        public CRecordUpdateType UpdateType
        {
            get { return FUpdateType; }
            set { FUpdateType = value; }
        }

        public CTableInfo UpdateTableInfo
        {
            get { return FUpdateTableInfo; }
            set { FUpdateTableInfo = value; }
        }

        public CPartInfo UpdatePartInfo
        {
            get { return FUpdatePartInfo; }
            set { FUpdatePartInfo = value; }
        }

        public string Filter
        {
            get { return FFilter; }
            set { FFilter = value; }
        }

        public CExpressionInfo Condition
        {
            get { return FCondition; }
            set { FCondition = value; }
        }
        public bool HasCondition { get { return CExpressionInfo.HasExpression(Condition); } }

        public CRecordUpdateControlType ControlType
        {
            get { return FControlType; }
            set { FControlType = value; }
        }

        public CFieldRelationInfoList<CRecordUpdateFieldRelationInfo> FieldRelations
        {
            get
            {
                if (FFieldRelations == null) FFieldRelations = new CFieldRelationInfoList<CRecordUpdateFieldRelationInfo>();
                return FFieldRelations;
            }
        }

        public CFieldAssignmentInfoList<CRecordUpdateFieldAssignmentInfo> FieldAssignments
        {
            get
            {
                if (FFieldAssignments == null) FFieldAssignments = new CFieldAssignmentInfoList<CRecordUpdateFieldAssignmentInfo>();
                return FFieldAssignments;
            }
        }

        /// <summary>
        /// The name joins class name, table name, number and the Condition suffix; e.g. for table
        /// Orders and No 3 the raw text is CRecordUpdateInfo_Orders_3_Condition before
        /// CorrectMethodName adjusts it. TableInfo must be set.
        /// </summary>
        public string ConditionMethodName { get { return CScriptHelper.CorrectMethodName(GetType().Name + "_" + TableInfo.Name + "_" + No + "_" + ConditionName); } }

        public string GetScript()
        {
            // Without a condition the result is an empty string. Otherwise the expression is
            // converted as a record update condition, wrapped in a method of the owning project,
            // and followed by a newline.
            if (HasCondition) return TableInfo.ProjectInfo.GetMethodScript(ConditionMethodName, CScriptHelper.ConvertScript(TableInfo.ProjectInfo, this, CScriptType.RecordUpdateCondition, Condition.Expression)) + System.Environment.NewLine;
            else return "";
        }

        /// <summary>
        /// Field relations and assignments are resolved against the owning table's fields.
        /// </summary>
        public CFieldInfoList GetFields() { return TableInfo.Fields; }

        public void Load()
        {
            FieldRelations.Load();
            FieldAssignments.Load();
        }

        /// <summary>
        /// Only lists that already exist are cleared, so clearing never creates the lazy lists.
        /// </summary>
        public void ClearFieldRelations() { if (FFieldRelations != null) FFieldRelations.Clear(); }

        public void ClearFieldAssignments() { if (FFieldAssignments != null) FFieldAssignments.Clear(); }

        public void Clear() { ClearFieldRelations(); ClearFieldAssignments(); }

        public CRecordUpdateInfo Copy(CTableInfo TableInfo)
        {
            CRecordUpdateInfo Result = new CRecordUpdateInfo(TableInfo);
            // No is copied, so the copy's ConditionMethodName keeps the same number together with
            // the new table's name.
            Result.No = No;
            Result.CulturalExplanations.Value = CulturalExplanations.Value;
            Result.UpdateType = UpdateType;
            Result.UpdateTableInfo = UpdateTableInfo;
            Result.UpdatePartInfo = UpdatePartInfo;
            Result.Filter = Filter;
            Result.Condition = CExpressionInfo.CopyIfNotNullOrEmpty(Condition, null);
            Result.ControlType = ControlType;
            // Each target list is flagged Loaded before the copied items are added, so it counts
            // as already filled rather than being loaded from its source. Every item is copied
            // with the new record update as its owner.
            Result.FieldRelations.Loaded = true;
            foreach (CRecordUpdateFieldRelationInfo Item in FieldRelations) Result.FieldRelations.Add(Item.Copy(Result));
            Result.FieldAssignments.Loaded = true;
            foreach (CRecordUpdateFieldAssignmentInfo Item in FieldAssignments) Result.FieldAssignments.Add(Item.Copy(Result));
            return Result;
        }
    }
}
