/*
 * Names each script expression or condition slot: 27 members numbered implicitly from 0 to 26 and
 * grouped by owner, from ArrivalTreeItem through to Table. Because the values are implicit,
 * inserting a member shifts every later number; as it stands, FieldExpression is 5 and
 * TableExpression is 26.
 */
namespace Framework.Project.Info {
    public enum CScriptType {
        ArrivalTreeItemEnabledExpression, ArrivalTreeItemVisibleExpression, 
        ChildObjectCondition, 
        FieldDefaultValueExpression, FieldEmptyValueExpression,
        FieldExpression, FieldLimitedExpression, FieldMaxValueExpression, FieldMinValueExpression, 
        FieldReadOnlyExpression, FieldRequiredExpression, FieldVisibleExpression,
        FieldSummaryCondition,
        LayoutItemCaptionExpression, LayoutItemEnabledExpression, 
        LayoutItemVisibleExpression, LayoutItemCaptionVisibleExpression,
        ObjectRelationItemCondition, 
        PartFormButtonEnabledExpression, PartFormButtonVisibleExpression, 
        PartFormChildFormEnabledExpression, PartFormChildFormVisibleExpression,
        PartTableReadOnlyExpression, PartTableParentTableReadOnlyExpression, 
        PartManagerPartCondition,
        RecordUpdateCondition,
        TableExpression
    }
}
