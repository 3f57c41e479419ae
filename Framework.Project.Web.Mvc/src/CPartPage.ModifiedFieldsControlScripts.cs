/*
 * Builds client-side JavaScript that, after fields change on the server, refreshes editors, layout
 * items, buttons, child forms and grids whose state depends on those fields. Most generators walk
 * the form metadata and use CUtils.IsInExpression to find items whose read-only, visible, required
 * or enabled expression names a field in the given list. Only those expressions are evaluated
 * against the table's active row view, and one PageMethods.DevEx call is appended per match. Every
 * emitted call starts with Prefix, and the results are plain strings, so callers can concatenate
 * several generators into one script. The grid callback generator works from each table's
 * ModifiedFields instead of a field list.
 */
using System;
using Framework.Utils;
using Framework.Logging;
using System.Web.Mvc;
using DevExpress.Web.Mvc;
using Framework.Web;
using DevExpress.Data;
using Framework.Project.Adapter;
using DevExpress.Web.ASPxGridView;
using Framework.Project.Data;
using System.Web;
using System.Web.SessionState;
using Framework.Project.Common;
using Framework.Project.Info;
using Framework.Project.Adapter.Native;
using DevExpress.Web.ASPxTreeList;

namespace Framework.Project.Web.Mvc {
    public partial class CPartPage : CDataEditorPage {
		/// <summary>
		/// Emits SetEditorEnabled calls for created editors that are visible, statically or by
		/// expression, and whose read-only expression mentions a field in Fields.
		/// </summary>
		static public string GetModifiedFieldsSetEditorReadOnlyScript(CPartFormInfo FormInfo, CPartFormInfo ParentFormInfo, CServerPartTable Table, CPartFormTableControlInfo ControlInfo, CFieldInfoList Fields, string Prefix) {
			// Expressions are evaluated against the active row, so without one there is nothing to
			// compute and no script is produced.
			if (Table.ActiveRowView == null)
				return "";
			String Result = "";
			foreach (CPartFieldInfo FieldInfo in ControlInfo.Fields) {
				if (((FieldInfo.Visible || FieldInfo.HasVisibleExpression) && FieldInfo.CreateEditor && FieldInfo.HasReadOnlyExpression)) {
					Boolean Found = false;
					foreach (CFieldInfo Field in Fields) {
						// For example, if Fields holds Amount and the expression references
						// Amount, Found becomes true and the scan stops, so each editor yields at
						// most one call.
						if (CUtils.IsInExpression(FieldInfo.ReadOnlyExpression.Expression, Field.Name)) {
							Found = true;
							break;
						}
					}
					if (Found) {
						// True means read-only. When the active row cannot be edited at all, the
						// short-circuit skips EvaluateReadOnly and the editor is always disabled.
						Boolean Value = (!Table.CanEditOnActiveRowView) || Table.EvaluateReadOnly(FieldInfo, Table.ActiveRowView);
						String EditorName = Helper.GetEditorFieldInfoAttribute(FormInfo, ParentFormInfo, FieldInfo);
						// The script sets enabled state, so the read-only result is negated.
						Result += GetSetEditorEnabledScript(Prefix, EditorName, !Value);
					}
				}
			}
			return Result;
		}
		/// <summary>
		/// Emits SetEditorVisible calls for created editors whose visible expression mentions a
		/// field in Fields.
		/// </summary>
		static public string GetModifiedFieldsSetEditorVisibleScript(CPartFormInfo FormInfo, CPartFormInfo ParentFormInfo, CServerPartTable Table, CPartFormTableControlInfo ControlInfo, CFieldInfoList Fields, string Prefix) {
			if (Table.ActiveRowView == null)
				return "";
			String Result = "";
			foreach (CPartFieldInfo FieldInfo in ControlInfo.Fields) {
				// Unlike the read-only and required generators, this does not test
				// FieldInfo.Visible, so an editor hidden by default can still be shown by its
				// expression.
				if ((FieldInfo.CreateEditor && FieldInfo.HasVisibleExpression)) {
					Boolean Found = false;
					foreach (CFieldInfo Field in Fields) {
						if (CUtils.IsInExpression(FieldInfo.VisibleExpression.Expression, Field.Name)) {
							Found = true;
							break;
						}
					}
					if (Found) {
						Boolean Value = Table.EvaluateVisible(FieldInfo, Table.ActiveRowView);
						String EditorName = Helper.GetEditorFieldInfoAttribute(FormInfo, ParentFormInfo, FieldInfo);
						Result += GetSetEditorVisibleScript(Prefix, EditorName, Value);
					}
				}
			}
			return Result;
		}
		/// <summary>
		/// Emits SetEditorRequired calls for visible or conditionally visible created editors whose
		/// required expression mentions a field in Fields.
		/// </summary>
		public static string GetModifiedFieldsSetEditorRequiredScript(CPartFormInfo FormInfo, CPartFormInfo ParentFormInfo, CServerPartTable Table, CPartFormTableControlInfo ControlInfo, CFieldInfoList Fields, string Prefix) {
			if (Table.ActiveRowView == null)
				return "";
			String Result = "";
			foreach (CPartFieldInfo FieldInfo in ControlInfo.Fields) {
				if (((FieldInfo.Visible || FieldInfo.HasVisibleExpression) && FieldInfo.CreateEditor && FieldInfo.HasRequiredExpression)) {
					Boolean Found = false;
					foreach (CFieldInfo Field in Fields) {
						if (CUtils.IsInExpression(FieldInfo.RequiredExpression.Expression, Field.Name)) {
							Found = true;
							break;
						}
					}
					if (Found) {
						CRequirementType Value = Table.EvaluateRequired(FieldInfo, Table.ActiveRowView);
						String EditorName = Helper.GetEditorFieldInfoAttribute(FormInfo, ParentFormInfo, FieldInfo);
						// The flag is 1 only for CRequirementType.Required and 0 for every other
						// requirement type.
						Result += String.Format("{0}PageMethods.DevEx.SetEditorRequired('{1}', {2});", Prefix, EditorName, Convert.ToInt32(Value == CRequirementType.Required));
					}
				}
			}
			return Result;
		}
		/// <summary>
		/// Collects grid refresh calls in two passes, driven by each table's ModifiedFields rather
		/// than by a field list.
		/// </summary>
		public static string GetModifiedFieldsGridPerformCallbackScript(CServerPart Part, CPartFormInfo FormInfo, string Prefix) {
			String Result = "";
			foreach (CPartFormTableControlInfo TableControlInfo in FormInfo.AllTableControls) {
				// The server table is looked up by the index stored in the control's table info,
				// so the two lists must stay aligned.
				CServerPartTable Table = Part.Tables[TableControlInfo.PartTableInfo.TableIndex];
				// A refresh needs modified fields, at least one of them visible in a record-list
				// editor, and one of three cases. The first case is the form's own table when the
				// form creates a grid. The second is a grid-type control for another table that
				// creates a grid. The third is any table control that creates a grid.
				if ((Table.ModifiedFields.Count > 0) && (Table.ModifiedFields.VisibleRecordListEditorFields.Count > 0) && ((TableControlInfo.PartTableInfo == FormInfo.PartTableInfo && FormInfo.CreateGrid)
						|| ((TableControlInfo.GridType == CPartTableGridType.Grid) && ((TableControlInfo.PartTableInfo != FormInfo.PartTableInfo) && TableControlInfo.CreateGrid) || (TableControlInfo.IsTableControl && TableControlInfo.CreateGrid))))
					Result += GetCallGridPerformCallbackScript(Prefix, Helper.GetTableControlInfoAttribute(FormInfo, TableControlInfo));
			}
			// Second pass: a changed parent field can alter which rows a child choose relation
			// offers. Choose-type grid views of such child tables receive a grid-view callback.
			foreach (CServerPartTable Table in Part.Tables) {
				if (Table.ModifiedFields.Count > 0) {
					foreach (CPartTableInfo TableInfo in Table.ObjectInfo.ChildTables) {
						// Only child tables with a choose relation whose parent relation fields
						// include any modified field qualify.
						if ((TableInfo.ChooseObjectRelationInfo != null) && TableInfo.ParentTableFieldRelations.RelationFields.ContainsAny(Table.ModifiedFields)) {
							foreach (CPartFormTableControlInfo TableControlInfo in FormInfo.AllTableControls)
								if (TableControlInfo.PartTableInfo == TableInfo && TableControlInfo.IsChooseGridType)
									Result += GetCallGridViewPerformCallbackScript(Prefix, Helper.GetTableControlInfoAttribute(FormInfo, TableControlInfo));
						}
					}
				}
			}
			return Result;
		}
		/// <summary>
		/// Emits visibility calls for layout items whose visible expression mentions a field in
		/// Fields, choosing the call by what the item resolves to.
		/// </summary>
		static public string GetModifiedFieldsSetLayoutItemVisibleScript(CPartFormInfo FormInfo, CServerPartTable Table, CFieldInfoList Fields, string Prefix) {
			if (Table.ActiveRowView == null)
				return "";
			String Result = "";
			foreach (CLayoutItemInfo ItemInfo in FormInfo.LayoutControlInfo.VisibleExpressionItems) {
				Boolean Found = false;
				foreach (CFieldInfo Field in Fields) {
					if (CUtils.IsInExpression(ItemInfo.Extension.VisibleExpression.Expression, Field.Name)) {
						Found = true;
						break;
					}
				}
				if (Found) {
					Boolean Value = (Boolean)Table.Evaluate(ItemInfo.Extension.VisibleExpression, Table.ActiveRowView, typeof(Boolean));
					// A group inside a tabbed group is addressed through its parent tab group's
					// name, so the tab itself can be shown or hidden.
					if (ItemInfo is CLayoutGroupInfo && (ItemInfo as CLayoutGroupInfo).ParentTabbedGroup != null)
						Result += $"{Prefix}PageMethods.DevEx.SetTabbedLayoutItemVisible('{(ItemInfo as CLayoutGroupInfo).ParentTabbedGroup.Name}', '{ItemInfo.Name}', {Convert.ToInt32(Value)});";
					else {
						// Other items are resolved by name to a form object. The type checks run
						// in order and the first match decides the call.
						CNamedObject NamedObject = CProjectInfoHelper.GetPartFormNamedObject(FormInfo, ItemInfo.Name);
						if (NamedObject is CPartFieldInfo) {
							String EditorName = Helper.GetEditorFieldInfoAttribute(FormInfo, NamedObject as CPartFieldInfo);
							Result += GetSetEditorVisibleScript(Prefix, EditorName, Value);
						}
						else
							if (NamedObject is CPartFormButtonInfo) {
							String ButtonName = Helper.GetButtonInfoAttribute(NamedObject as CPartFormButtonInfo);
							Result += GetSetButtonVisibleScript(Prefix, ButtonName, Value);
						}
						else
								if (NamedObject is CPartFormStandardButtonInfo) {
							String ButtonName = Helper.GetStandardButtonInfoAttribute(NamedObject as CPartFormStandardButtonInfo);
							Result += GetSetStandardButtonVisibleScript(Prefix, ButtonName, Value);
						}
						else
									if (NamedObject is CPartTableInfo && (NamedObject as CPartTableInfo).ControlInfo.IsEditorGridType) {
							// An editor-grid table is addressed like an editor, built from form,
							// table and control numbers with a trailing 0.
							String EditorName = Helper.GetEditorFieldInfoAttribute(FormInfo.No, (NamedObject as CPartTableInfo).No, (NamedObject as CPartTableInfo).ControlInfo.No, 0);
							Result += GetSetEditorVisibleScript(Prefix, EditorName, Value);
						}
						else
										if (NamedObject is CPartFormTableControlInfo && (NamedObject as CPartFormTableControlInfo).IsEditorGridType) {
							String EditorName = Helper.GetEditorFieldInfoAttribute(FormInfo.No, (NamedObject as CPartFormTableControlInfo).PartTableInfo.No, ((NamedObject as CNumberedObject)).No, 0);
							Result += GetSetEditorVisibleScript(Prefix, EditorName, Value);
						}
						else
							Result += String.Format("{0}PageMethods.DevEx.SetLayoutItemVisible('{1}', {2});", Prefix, ItemInfo.Name, Convert.ToInt32(Value));
					}
				}
			}
			return Result;
		}
		static public string GetModifiedFieldsSetButtonPropertiesScript(CPartFormInfo FormInfo, CServerPartTable Table, CFieldInfoList Fields, string Prefix) {
			// The enabled script comes first, followed by the visible script for the same inputs.
			return GetModifiedFieldsSetButtonEnabledScript(FormInfo, Table, Fields, Prefix) + GetModifiedFieldsSetButtonVisibleScript(FormInfo, Table, Fields, Prefix);
		}
		/// <summary>
		/// Emits SetButtonEnabled calls for form buttons whose enabled expression mentions a field
		/// in Fields.
		/// </summary>
		static public string GetModifiedFieldsSetButtonEnabledScript(CPartFormInfo FormInfo, CServerPartTable Table, CFieldInfoList Fields, string Prefix) {
			if (Table.ActiveRowView == null)
				return "";
			String Result = "";
			foreach (CPartFormButtonInfo ButtonInfo in FormInfo.Buttons) {
				Boolean Found = false;
				// Found stays false for buttons without an enabled expression, so they are skipped
				// without scanning Fields.
				if (ButtonInfo.HasEnabledExpression) {
					foreach (CFieldInfo Field in Fields) {
						if (CUtils.IsInExpression(ButtonInfo.EnabledExpression.Expression, Field.Name)) {
							Found = true;
							break;
						}
					}
				}
				if (Found) {
					// The expression result is cast to Boolean and written to the script as 1 or
					// 0.
					Boolean Value = (Boolean)Table.Evaluate(ButtonInfo.EnabledExpression, Table.ActiveRowView, typeof(Boolean));
					Result += String.Format("{0}PageMethods.DevEx.SetButtonEnabled('{1}', {2});", Prefix, Helper.GetButtonInfoAttribute(ButtonInfo), Convert.ToInt32(Value));
				}
			}
			return Result;
		}
		/// <summary>
		/// Visible counterpart of the enabled generator, using each button's visible expression.
		/// </summary>
		static public string GetModifiedFieldsSetButtonVisibleScript(CPartFormInfo FormInfo, CServerPartTable Table, CFieldInfoList Fields, string Prefix) {
			if (Table.ActiveRowView == null)
				return "";
			String Result = "";
			foreach (CPartFormButtonInfo ButtonInfo in FormInfo.Buttons) {
				Boolean Found = false;
				if (ButtonInfo.HasVisibleExpression) {
					foreach (CFieldInfo Field in Fields) {
						if (CUtils.IsInExpression(ButtonInfo.VisibleExpression.Expression, Field.Name)) {
							Found = true;
							break;
						}
					}
				}
				if (Found) {
					Boolean Value = (Boolean)Table.Evaluate(ButtonInfo.VisibleExpression, Table.ActiveRowView, typeof(Boolean));
					Result += String.Format("{0}PageMethods.DevEx.SetButtonVisible('{1}', {2});", Prefix, Helper.GetButtonInfoAttribute(ButtonInfo), Convert.ToInt32(Value));
				}
			}
			return Result;
		}

		static public string GetModifiedFieldsSetChildFormPropertiesScript(CPartFormInfo FormInfo, CServerPartTable Table, CFieldInfoList Fields, string Prefix) {
			// Joins the child-form enabled script and the child-form visible script, in that
			// order.
			return GetModifiedFieldsSetChildFormEnabledScript(FormInfo, Table, Fields, Prefix) + GetModifiedFieldsSetChildFormVisibleScript(FormInfo, Table, Fields, Prefix);
		}
		/// <summary>
		/// Emits SetChildFormEnabled calls for child forms whose enabled expression mentions a
		/// field in Fields.
		/// </summary>
		static public string GetModifiedFieldsSetChildFormEnabledScript(CPartFormInfo FormInfo, CServerPartTable Table, CFieldInfoList Fields, string Prefix) {
			if (Table.ActiveRowView == null)
				return "";
			String Result = "";
			foreach (CPartFormChildFormInfo ChildFormInfo in FormInfo.ChildForms) {
				Boolean Found = false;
				// Child forms without an enabled expression keep Found false and produce no call.
				if (ChildFormInfo.HasEnabledExpression) {
					foreach (CFieldInfo Field in Fields) {
						if (CUtils.IsInExpression(ChildFormInfo.EnabledExpression.Expression, Field.Name)) {
							Found = true;
							break;
						}
					}
				}
				if (Found) {
					Boolean Value = (Boolean)Table.Evaluate(ChildFormInfo.EnabledExpression, Table.ActiveRowView, typeof(Boolean));
					Result += String.Format("{0}PageMethods.DevEx.SetChildFormEnabled('{1}', {2});", Prefix, Helper.GetChildFormInfoAttribute(ChildFormInfo), Convert.ToInt32(Value));
				}
			}
			return Result;
		}
		/// <summary>
		/// Emits SetChildFormVisible calls for child forms whose visible expression mentions a
		/// field in Fields.
		/// </summary>
		static public string GetModifiedFieldsSetChildFormVisibleScript(CPartFormInfo FormInfo, CServerPartTable Table, CFieldInfoList Fields, string Prefix) {
			if (Table.ActiveRowView == null)
				return "";
			String Result = "";
			foreach (CPartFormChildFormInfo ChildFormInfo in FormInfo.ChildForms) {
				Boolean Found = false;
				if (ChildFormInfo.HasVisibleExpression) {
					foreach (CFieldInfo Field in Fields) {
						if (CUtils.IsInExpression(ChildFormInfo.VisibleExpression.Expression, Field.Name)) {
							Found = true;
							break;
						}
					}
				}
				if (Found) {
					// Evaluated against the active row, so the result reflects the field values
					// already changed on the server.
					Boolean Value = (Boolean)Table.Evaluate(ChildFormInfo.VisibleExpression, Table.ActiveRowView, typeof(Boolean));
					Result += String.Format("{0}PageMethods.DevEx.SetChildFormVisible('{1}', {2});", Prefix, Helper.GetChildFormInfoAttribute(ChildFormInfo), Convert.ToInt32(Value));
				}
			}
			return Result;
		}

		static public string GetModifiedFieldsSetMenuItemPropertiesScript(CPartFormInfo FormInfo, CServerPartTable Table, CFieldInfoList Fields, string Prefix) {
			// Concatenates the menu-item enabled script and the menu-item visible script for the
			// same inputs.
			return GetModifiedFieldsSetMenuItemEnabledScript(FormInfo, Table, Fields, Prefix) + GetModifiedFieldsSetMenuItemVisibleScript(FormInfo, Table, Fields, Prefix);
		}
    }
}
