/*
 * Builds JavaScript text that carries server-side field changes of a part's tables over to the
 * DevExpress-based page. The text covers editor values and properties, editor callbacks, layout
 * item enabled state and captions, button enabled state, the window caption and the part's
 * modified flag. GetModifiedFieldsInteractionScript is the entry point. It first joins the editor
 * script and the grid callback script, and adds the button, layout, child form and menu scripts
 * only when that text is more than Prefix plus UpdatePanelUpdateScript. Each helper returns ""
 * when it has nothing to emit, so results join by plain concatenation. Every emitted call starts
 * with Prefix. The helpers read each table's ModifiedFields and ActiveRowView, so these must
 * reflect the change before the call.
 */
using System;
using System.Web;
using System.Data;
using System.Drawing;
using System.Web.SessionState;
using DevExpress.Data;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxGridView;
using DevExpress.Web.ASPxTreeList;
using Framework.Data;
using Framework.Drawing;
using Framework.Utils;
using Framework.Serialization;
using Framework.IO;
using Framework.Project.Adapter.Native;
using Framework.Project.Common;
using Framework.Project.Data;
using Framework.Project.Info;
using Framework.Project.Web.Extension;
using Framework.Project.Web.Mvc.Html;

namespace Framework.Project.Web.Mvc
{
	public partial class CPartPage : CDataEditorPage
	{
     #region Methods
     #region Script
     #region GetModified
     /// <summary>
     /// Returns the whole script for one change. FieldInfo is the edited field, or null when the
     /// change is not tied to a single field. PreviousValue and Value are that field's old and new
     /// values. PreviousModified is the part's modified flag before the change.
     /// </summary>
     public static string GetModifiedFieldsInteractionScript(string ObjectID, CServerPart Part, CPartFormInfo FormInfo, CPartFormInfo ParentFormInfo, CServerPartTable Table, CPartFormTableControlInfo ControlInfo, CPartFieldInfo FieldInfo, object PreviousValue, object Value, bool PreviousModified, string Prefix)
		{
      // The cached object supplies setPageTitle and recordOpenType for the caption step below.
      CPartCacheObject CacheObject = Application.GetCache<CPartCacheObject>(ObjectID);
      string Result = GetModifiedFieldsSetEditorValuesAndPropertiesScript(ObjectID, Part, FormInfo, ParentFormInfo, Table, ControlInfo, FieldInfo, PreviousValue, Value, Prefix) +
                      GetModifiedFieldsGridPerformCallbackScript(Part, FormInfo, Prefix);
      // When the editor and grid steps produced nothing beyond Prefix plus
      // UpdatePanelUpdateScript, the button, layout, child form and menu scripts are skipped.
      if (Result != Prefix + UpdatePanelUpdateScript)
      {
        Result += GetModifiedInteractiveCommandSetButtonEnabledScript(FormInfo, Table, Prefix);
        // A table contributes when FieldInfo is null or the table has modified fields. Expressions
        // are always evaluated against the form's own table, found by
        // FormInfo.PartTableInfo.TableIndex. TableItem supplies only the list of changed fields
        // that decides which items are affected.
        foreach (CServerPartTable TableItem in Part.Tables)
          if ((FieldInfo == null) || (TableItem.ModifiedFields.Count > 0))
            Result += GetModifiedFieldsSetLayoutItemPropertiesScript(FormInfo, Part.Tables[FormInfo.PartTableInfo.TableIndex], TableItem.ModifiedFields, Prefix) +
                      GetModifiedFieldsSetButtonPropertiesScript(FormInfo, Part.Tables[FormInfo.PartTableInfo.TableIndex], TableItem.ModifiedFields, Prefix) +
                      GetModifiedFieldsSetChildFormPropertiesScript(FormInfo, Part.Tables[FormInfo.PartTableInfo.TableIndex], TableItem.ModifiedFields, Prefix) +
                      GetModifiedFieldsSetMenuItemPropertiesScript(FormInfo, Part.Tables[FormInfo.PartTableInfo.TableIndex], TableItem.ModifiedFields, Prefix);
      }
      // The caption is refreshed when setPageTitle is set and either the modified flag flipped or
      // the edited field is an identity field of the form's own table.
      bool IsFound = CacheObject.setPageTitle && 
                     ((Part.Modified != PreviousModified) || ((Table.ObjectInfo == FormInfo.PartTableInfo) && (FieldInfo != null) && 
                                                              (FieldInfo.Owner == FormInfo.PartTableInfo) && (FieldInfo.Identity)));
      // This fallback runs whenever IsFound is false, including when setPageTitle is false. Any
      // identity field among the table's modified fields then forces the caption update.
      if (!IsFound)
        foreach (CFieldInfo FieldInfoItem in Table.ModifiedFields)
          if (FieldInfoItem.Identity)
          {
            IsFound = true;
            break;
          }
      if (IsFound)
        Result += SetWindowCaptionScript(GetPageTitle(FormInfo, Part, Table, CacheObject.recordOpenType));
      // A flip of the modified flag also resends the flag and the menu item state.
      if (Part.Modified != PreviousModified)
        Result += GetSetPartModifiedScript(Prefix, Part.Modified) +                  
                  GetMenuItemsStateScript(FormInfo, Table);
      return Result;
		}

		/// <summary>
		/// Joins the visible, enabled and caption scripts for the layout items, in that order.
		/// </summary>
		public static string GetModifiedFieldsSetLayoutItemPropertiesScript(CPartFormInfo FormInfo, CServerPartTable Table, CFieldInfoList Fields, string Prefix)
		{
      return GetModifiedFieldsSetLayoutItemVisibleScript(FormInfo, Table, Fields, Prefix) + 
             GetModifiedFieldsSetLayoutItemEnabledScript(FormInfo, Table, Fields, Prefix) + 
             GetModifiedFieldsSetLayoutItemCaptionScript(FormInfo, Table, Fields, Prefix);
		}

		/// <summary>
		/// Emits SetButtonEnabled calls for accessible standard command buttons that are not bound
		/// to an object and whose command type counts as modified-interactive. Nothing is emitted
		/// unless the project flag is on and the table has an active row. Enabled is written as 0
		/// or 1, for example "PageMethods.DevEx.SetButtonEnabled('attr', 1);".
		/// </summary>
		public static string GetModifiedInteractiveCommandSetButtonEnabledScript(CPartFormInfo FormInfo, CServerPartTable Table, string Prefix)
		{
      if (!CProjectHelper.CheckPartModifiedForModifiedInteractiveButtons)
        return "";
      if (Table.ActiveRowView == null)
        return "";
      string Result = "";
      foreach (CPartFormButtonInfo ButtonInfo in FormInfo.Buttons)
        if ((ButtonInfo.ObjectInfo == null) && 
            CProjectInfoHelper.IsModifiedInteractivePartFormStandardCommand(ButtonInfo.CommandType) &&
            ProjectAdapter.IsAccessible(ButtonInfo, true))
        {
          bool Enabled = GetPartFormStandardCommandEnabled(ButtonInfo.CommandType, Table, Table.RowExists, Table.IsNewActiveRowView());
          Result += String.Format("{0}PageMethods.DevEx.SetButtonEnabled('{1}', {2});", 
                                  Prefix, Helper.GetButtonInfoAttribute(ButtonInfo), Convert.ToInt32(Enabled));
        }
      return Result;
    }

		/// <summary>
		/// Visits every table control of the form. Table is reassigned to the table that control
		/// shows, so each control is handled against its own table's modified fields. Tables
		/// without modified fields add nothing.
		/// </summary>
		public static string GetModifiedFieldsSetEditorValuesAndPropertiesScript(string ObjectID, CServerPart Part, CPartFormInfo FormInfo, CPartFormInfo ParentFormInfo, CServerPartTable Table, CPartFormTableControlInfo ControlInfo, CPartFieldInfo FieldInfo, object PreviousValue, object Value, string Prefix)
		{
      string Result = "";
      foreach (CPartFormTableControlInfo FormControlInfoItem in FormInfo.AllTableControls)
      {
        Table = Part.Tables[FormControlInfoItem.PartTableInfo.TableIndex]; 
        if (Table.ModifiedFields.Count > 0)
          Result += GetModifiedFieldsSetEditorValueScript(ObjectID, Part, FormInfo, ParentFormInfo, Table, FormControlInfoItem, FieldInfo, PreviousValue, Value, Prefix) + 
                    GetModifiedFieldsSetEditorPropertiesScript(FormInfo, ParentFormInfo, Table, FormControlInfoItem, Table.ModifiedFields, Prefix);
      }  
      return Result;
		}

		/// <summary>
		/// Works in two passes. The first emits editor callbacks for choosable list-form lookup
		/// fields whose relation depends on a modified field. The second emits a set-value call for
		/// each modified field the form uses.
		/// </summary>
		public static string GetModifiedFieldsSetEditorValueScript(string ObjectID, CServerPart Part, CPartFormInfo FormInfo, CPartFormInfo ParentFormInfo, CServerPartTable Table, CPartFormTableControlInfo ControlInfo, CPartFieldInfo FieldInfo, object PreviousValue, object Value, string Prefix)
		{
      string Result = ""; 
      foreach (CFieldInfo FieldInfoItem in Table.ModifiedFields)
      {
        foreach (CPartFieldInfo PartFieldInfoItem in FormInfo.UsedFields)
          if (PartFieldInfoItem.ConstantInfo == null)
          {
            // The source relation is preferred, and the field's own relation is the fallback.
            CObjectRelationInfo ObjectRelation = PartFieldInfoItem.SourceObjectRelation;
            if (ObjectRelation == null)
              ObjectRelation = PartFieldInfoItem.ObjectRelation;
            // && binds tighter than ||, so the test reads: list-form selection, and CanChoose, and
            // any one of five dependencies. The five are the condition expression, the selection
            // filter, the relationed fields not excluded from the filter, the selection-filter
            // targets and the field-relation targets.
            if (ObjectRelation != null)
              foreach (CObjectRelationItemInfo ObjectRelationItem in ObjectRelation.Items)
                if ((ObjectRelationItem.SelectionMethod == CRelationSelectionMethod.ListForm) &&
                    PartFieldInfoItem.CanChoose && (ObjectRelationItem.HasCondition && 
                                                    CUtils.IsInExpression(ObjectRelationItem.Condition.Expression, FieldInfoItem.Name) ||
                                                    !String.IsNullOrEmpty(ObjectRelationItem.SelectionFilter) && 
                                                    CUtils.IsInExpression(ObjectRelationItem.SelectionFilter, FieldInfoItem.Name) ||
                                                    !ObjectRelationItem.NotUseForSelectionFilterRelationedFields.Contains(FieldInfoItem) &&
                                                    ObjectRelationItem.FieldRelations.RelationedFields.Contains(FieldInfoItem) ||
                                                    ObjectRelationItem.FieldSelections.UseAsSelectionFilterTargetFields.Contains(FieldInfoItem) ||
                                                    ObjectRelationItem.FieldSelections.UseAsFieldRelationTargetFields.Contains(FieldInfoItem)))
                {
                  CPartFieldInfo TempFieldInfo = PartFieldInfoItem;
                  // A field placed on another control is swapped for the field with the same No in
                  // this control. When there is none, continue moves on to the next relation item.
                  if (PartFieldInfoItem.ControlInfo != ControlInfo)
                  {
                    TempFieldInfo = ControlInfo.Fields.GetByNo(PartFieldInfoItem.No) as CPartFieldInfo;
                    if (TempFieldInfo == null)
                      continue;
                  }
                  // Only default web editors that can create a popup editor get a callback.
                  if (TempFieldInfo.IsWebDefaultEditor && TempFieldInfo.CanCreatePopupEditor())
                    Result += GetCallEditorPerformCallbackScript(Prefix, Helper.GetEditorFieldInfoAttribute(FormInfo, ParentFormInfo, TempFieldInfo));
                }
          }
      }
      // The foreach casts each ModifiedFields entry to CPartFieldInfo, so every entry must be of
      // that type or the cast throws.
      foreach (CPartFieldInfo PartFieldInfoItem in Table.ModifiedFields)
        if (FormInfo.UsedPartFields.Contains(PartFieldInfoItem))
        {
          // Every modified field is resent except one case. That case is the edited field itself,
          // in this same control, with equal serialized old and new values. Images are always
          // resent.
          if ((PartFieldInfoItem.DataType == CDataType.Image) || (PartFieldInfoItem != FieldInfo) || 
              ((PartFieldInfoItem == FieldInfo) && ((PartFieldInfoItem.ControlInfo != ControlInfo) || 
                                                    (Serializer.Serialize(PreviousValue) != Serializer.Serialize(Value)))))
          {
            CPartFieldInfo EditorFieldInfo = PartFieldInfoItem;
            CFieldInfoList NotUseForSelectionFilterFields = PartFieldInfoItem.GetNotUseForSelectionFilterFieldsForFixedList();
            // With exactly one such field, the editor shows that field's value as a single value.
            // The list is cleared so the branch below takes the single-value path. With two or
            // more fields, their values are serialized together.
            if ((NotUseForSelectionFilterFields != null) && (NotUseForSelectionFilterFields.Count == 1))
            {
              EditorFieldInfo = NotUseForSelectionFilterFields[0] as CPartFieldInfo;
              NotUseForSelectionFilterFields = null;
            }
            CPartFieldInfo TempFieldInfo = PartFieldInfoItem;
            if (PartFieldInfoItem.ControlInfo != ControlInfo)
            {
              TempFieldInfo = ControlInfo.Fields.GetByNo(PartFieldInfoItem.No) as CPartFieldInfo;
              if (TempFieldInfo == null)
                continue;
            }
            String FieldInfoAttribute = Helper.GetEditorFieldInfoAttribute(FormInfo, ParentFormInfo, TempFieldInfo);
            // The Value parameter is reused as the output for each field, so it starts at null for
            // every field.
            Value = null;
            if (PartFieldInfoItem.DataType == CDataType.Image)
            {
              // An image gets its handler URL only when the row holds data. Otherwise the value
              // stays null.
              if (!CUtils.IsNull(CDataHelper.GetData(Table.ActiveRowView, PartFieldInfoItem.Name)))
                Value = CPartImageHandler.GetUrl(ObjectID, Table.ObjectInfo.No, PartFieldInfoItem.No, Table.ActiveKeyValue);
            }
            else if (NotUseForSelectionFilterFields == null)
            {
              Value = CDataHelper.GetData(Table.ActiveRowView, EditorFieldInfo.Name);
              // A bool becomes 0 or 1 for the client.
              if (Value is bool)
                Value = Convert.ToInt32(Value);
              // A grid editor is built for the field and GetDisplayText is run on the args.
              // EditValue is read back afterwards, so the value goes through the editor's own
              // handling before it is sent.
              EditPropertiesBase EditPropertiesBase = Helper.CreateGridEditor(PartFieldInfoItem);
              DevExpress.Web.ASPxEditors.CreateDisplayControlArgs CreateDisplayControlArgs = new DevExpress.Web.ASPxEditors.CreateDisplayControlArgs(Value, EditorFieldInfo.SystemType, CUtils.GetNotNullStringValue(Value), null, null, null, null, false);
              EditPropertiesBase.GetDisplayText(CreateDisplayControlArgs);
              Value = CreateDisplayControlArgs.EditValue;
            }
            else
              Value = Serializer.Serialize((object[])CProjectDataHelper.GetFieldValues(NotUseForSelectionFilterFields.Fields, Table.ActiveRowView));
            // At this point Value is an image URL or null, the editor-processed value, or a
            // serialized array of the values.
            Result += SetEditorValueScript_DevEx(Prefix, FieldInfoAttribute, Value);
          }
        }
      return Result;
		}      

		/// <summary>
		/// For each layout item whose enabled expression names any of Fields, evaluates the
		/// expression on the active row and emits the matching enable call for the item's kind. A
		/// group without a parent tabbed group matches no branch and emits nothing.
		/// </summary>
		public static string GetModifiedFieldsSetLayoutItemEnabledScript(CPartFormInfo FormInfo, CServerPartTable Table, CFieldInfoList Fields, string Prefix)
		{ 
      if (Table.ActiveRowView == null)
        return "";
      string Result = "";
      foreach (CLayoutItemInfo LayoutItemInfo in FormInfo.LayoutControlInfo.EnabledExpressionItems)
      {
        bool Found = false;
        // One matching field name is enough, so the search stops at the first match.
        foreach (CFieldInfo FieldInfoItem in Fields)
          if (CUtils.IsInExpression(LayoutItemInfo.Extension.EnabledExpression.Expression, FieldInfoItem.Name))
          {
            Found = true;
            break;
          }
        if (Found)
        {
          // The (bool) cast requires the evaluation to return a bool.
          bool Enabled = (bool)Table.Evaluate(LayoutItemInfo.Extension.EnabledExpression, Table.ActiveRowView, typeof(bool));
          if ((LayoutItemInfo is CLayoutGroupInfo) && ((LayoutItemInfo as CLayoutGroupInfo).ParentTabbedGroup != null))
            Result += String.Format("{0}PageMethods.DevEx.SetTabbedLayoutItemEnabled('{1}', '{2}', {3});",
                                    Prefix, ((LayoutItemInfo as CLayoutGroupInfo).ParentTabbedGroup).Name, LayoutItemInfo.Name, Convert.ToInt32(Enabled));
          else if (LayoutItemInfo is CLayoutControlItemInfo)
          {
            // Control items are resolved by name to the form object they host, and the call
            // depends on that object's type.
            CNamedObject NamedObject = CProjectInfoHelper.GetPartFormNamedObject(FormInfo, LayoutItemInfo.Name);
            if (NamedObject is CPartFieldInfo)
            {
              String FieldInfoAttribute = Helper.GetEditorFieldInfoAttribute(FormInfo, NamedObject as CPartFieldInfo);
              Result += GetSetEditorEnabledScript(Prefix, FieldInfoAttribute, Enabled);
            }
            else if (NamedObject is CPartFormButtonInfo)
            {
              // Custom buttons are checked for access. Standard buttons in the next branch are
              // not.
              if (ProjectAdapter.IsAccessible(NamedObject as CPartFormButtonInfo, true))
              {
                String FieldInfoAttribute = Helper.GetButtonInfoAttribute(NamedObject as CPartFormButtonInfo);
                Result += GetSetButtonEnabledScript(Prefix, FieldInfoAttribute, Enabled);
              }
            }
            else if (NamedObject is CPartFormStandardButtonInfo)
            {
              String FieldInfoAttribute = Helper.GetStandardButtonInfoAttribute(NamedObject as CPartFormStandardButtonInfo);
              Result += GetSetStandardButtonEnabledScript(Prefix, FieldInfoAttribute, Enabled);
            }
            else if ((NamedObject is CPartTableInfo) && (NamedObject as CPartTableInfo).ControlInfo.IsEditorGridType)
            {
              // Editor-grid targets build the attribute from form, table and control numbers, with
              // 0 as the field part.
              String FieldInfoAttribute = Helper.GetEditorFieldInfoAttribute(FormInfo.No, (NamedObject as CPartTableInfo).No, (NamedObject as CPartTableInfo).ControlInfo.No, 0);
              Result += GetSetEditorEnabledScript(Prefix, FieldInfoAttribute, Enabled);
            }
            else if ((NamedObject is CPartFormTableControlInfo) && (NamedObject as CPartFormTableControlInfo).IsEditorGridType)
            {
              String FieldInfoAttribute = Helper.GetEditorFieldInfoAttribute(FormInfo.No, (NamedObject as CPartFormTableControlInfo).PartTableInfo.No, NamedObject.No, 0);
              Result += GetSetEditorEnabledScript(Prefix, FieldInfoAttribute, Enabled);
            }
          }
          else if (LayoutItemInfo is CLayoutLabelItemInfo)
            Result += String.Format("{0}PageMethods.DevEx.SetLayoutItemEnabled('{1}', {2});", Prefix, LayoutItemInfo.Name, Convert.ToInt32(Enabled));
        }
      }
      return Result;
		}

		/// <summary>
		/// Mirrors the enabled script, but evaluates caption expressions as strings. Plain groups
		/// get SetGroupLayoutItemText. For buttons, both the button text and the layout item text
		/// are set. Tables and grids get no caption call.
		/// </summary>
		public static string GetModifiedFieldsSetLayoutItemCaptionScript(CPartFormInfo FormInfo, CServerPartTable Table, CFieldInfoList Fields, string Prefix)
		{
      if (Table.ActiveRowView == null)
        return "";
      string Result = "";
      foreach (CLayoutItemInfo LayoutItemInfo in FormInfo.LayoutControlInfo.CaptionExpressionItems)
      {
        bool Found = false;
        foreach (CFieldInfo FieldInfoItem in Fields)
          if (CUtils.IsInExpression(LayoutItemInfo.Extension.CaptionExpression.Expression, FieldInfoItem.Name))
          {
            Found = true;
            break;
          }
        if (Found)
        {
          // The evaluated caption passes through CorrectEvaluationScript before it is embedded in
          // single-quoted script arguments.
          string Caption = Helper.CorrectEvaluationScript((string)Table.Evaluate(LayoutItemInfo.Extension.CaptionExpression, Table.ActiveRowView, typeof(string)));
          if ((LayoutItemInfo is CLayoutGroupInfo) && ((LayoutItemInfo as CLayoutGroupInfo).ParentTabbedGroup != null))
            Result += String.Format("{0}PageMethods.DevEx.SetTabbedLayoutItemText('{1}', '{2}', '{3}');",
                                    Prefix, ((LayoutItemInfo as CLayoutGroupInfo).ParentTabbedGroup).Name, 
                                    LayoutItemInfo.Name, Caption);
          else if (LayoutItemInfo is CLayoutGroupInfo)
            Result += String.Format("{0}PageMethods.DevEx.SetGroupLayoutItemText('{1}', '{2}');", Prefix, LayoutItemInfo.Name, Caption); 
          else if (LayoutItemInfo is CLayoutControlItemInfo)
          { 
            CNamedObject NamedObject = CProjectInfoHelper.GetPartFormNamedObject(FormInfo, LayoutItemInfo.Name);
            if (NamedObject is CPartFieldInfo)
            {
              String FieldInfoAttribute = Helper.GetEditorFieldInfoAttribute(FormInfo, NamedObject as CPartFieldInfo);
              Result += GetSetEditorLabelTextScript(Prefix, FieldInfoAttribute, Caption);
            }
            else if (NamedObject is CPartFormButtonInfo)
            {
              String FieldInfoAttribute = Helper.GetButtonInfoAttribute(NamedObject as CPartFormButtonInfo);
              Result += GetSetButtonTextScript(Prefix, FieldInfoAttribute, Caption) + 
                        GetSetLayoutItemTextScript(Prefix, LayoutItemInfo.Name, Caption);
            }
            else if (NamedObject is CPartFormStandardButtonInfo)
            {
              String FieldInfoAttribute = Helper.GetStandardButtonInfoAttribute(NamedObject as CPartFormStandardButtonInfo);
              Result += GetSetStandardButtonTextScript(Prefix, FieldInfoAttribute, Caption) + 
                        GetSetLayoutItemTextScript(Prefix, LayoutItemInfo.Name, Caption);
            }
          }
          else if (LayoutItemInfo is CLayoutLabelItemInfo)
            Result += GetSetLayoutItemTextScript(Prefix, LayoutItemInfo.Name, Caption);
        }
      }
      return Result;
		}

    /// <summary>
    /// Joins the read-only, visible and required editor scripts for the given control, in that
    /// order.
    /// </summary>
    public static string GetModifiedFieldsSetEditorPropertiesScript(CPartFormInfo FormInfo, CPartFormInfo ParentFormInfo, CServerPartTable Table, CPartFormTableControlInfo ControlInfo, CFieldInfoList Fields, string Prefix)
    {      
      return GetModifiedFieldsSetEditorReadOnlyScript(FormInfo, ParentFormInfo, Table, ControlInfo, Fields, Prefix) + 
             GetModifiedFieldsSetEditorVisibleScript(FormInfo, ParentFormInfo, Table, ControlInfo, Fields, Prefix) +
             GetModifiedFieldsSetEditorRequiredScript(FormInfo, ParentFormInfo, Table, ControlInfo, Fields, Prefix);
    }
     #endregion
     #endregion
     #endregion
  }
}
