/*
 * Binds a part page's data editors to field metadata and the active row of the field's table, and
 * creates the editors and grids for the form's table controls. EditorLoadHandler and
 * EditorPreRenderHandler each find the field from the editor's attribute through the part's
 * PartInfo, so both do nothing for editors without that attribute. On load, access rights and the
 * current row decide the editor's state and value, and object-relation combo boxes are filled from
 * a related record list. CreateTableControls walks _formInfo and hands each qualifying control to
 * CreateEditors or CreateGridControl.
 */
using System;
using System.Data;
using System.IO.Compression;
using System.Reflection;
using System.Web;
using System.Web.Caching;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml.Xsl;


using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxGridView;
using DevExpress.Web.ASPxNavBar;
using DevExpress.Web.ASPxMenu;
using DevExpress.Web.ASPxRoundPanel;
using DevExpress.Web.ASPxCallback;
using DevExpress.Web.ASPxCallbackPanel;
using DevExpress.Data;
using DevExpress.Web;
using DevExpress.Web.ASPxTreeList;
using DevExpress.Web.ASPxTabControl;
using DevExpress.Web.Mvc;
using DevExpress.Utils;

using HtmlAgilityPack;

using Framework.Cryptography;
using Framework.Data;
using Framework.Globalization;
using Framework.Logging;
using Framework.Serialization;
using Framework.Utils;
using Framework.Web;
using Framework.IO;
using Framework.Drawing;

using Framework.Project.Adapter.Native;
using Framework.Project.Common;
using Framework.Project.Data;
using Framework.Project.Info;

using Framework.Project.Web.Mvc.Html;
using Framework.Project.Web.Extension;

namespace Framework.Project.Web.Mvc
{
	public partial class CPartPage : CDataEditorPage
	{
		#region Create Items

		/// <summary>
		/// Runs per editor on load: resolves the field, applies access rights, loads the value from
		/// the active row, then adds an explanation pop-up (the field's own text first, else its
		/// regular expression's) and, when the application setting is on, select-all-on-focus for
		/// masked text boxes.
		/// </summary>
		protected virtual void EditorLoadHandler(object sender, EventArgs e)
		{
			ASPxEditBase editor = sender as ASPxEditBase;
			string editorFieldInfoAttributeName = editor.Attributes[EditorFieldInfoAttributeName];
			if (String.IsNullOrEmpty(editorFieldInfoAttributeName))
				return;

			// The attribute value names the field within the part's PartInfo; an unknown name ends
			// the handler with the editor untouched.
			CPartFieldInfo editorFieldInfo = Helper.GetEditorFieldInfoFromAttribute(((CPartBase)_part).PartInfo, editorFieldInfoAttributeName);
			if (editorFieldInfo == null)
				return;

			// Check field access level

			CFieldAccessLevel accessLevel = ((CProjectAdapterBase)ProjectAdapter).GetAccessLevel((CFieldInfo)editorFieldInfo);
			// Access rights can only disable an editor: an editor already disabled stays disabled
			// even when the field is ViewEdit, and View or None fields are never enabled
			// here.
			editor.Enabled = editor.Enabled && accessLevel == CFieldAccessLevel.ViewEdit;

			// Get relevant row, if any

			CServerPartTable currentPartTable = accessLevel != CFieldAccessLevel.None ? ((CPartBase<CServerPartTable>)_part).Tables[editorFieldInfo.Owner.TableIndex] : null;
			// With a table but no active row, the editor gets the field's empty value in the final
			// branch; for a None field no table is looked up, so the value is not set at
			// all.
			if (currentPartTable != null && currentPartTable.ActiveRowView != null)
			{
				// After this branch or the plain one, password text boxes also get an Init client
				// script that sets their value from an asynchronous request built by
				// GetGetFieldValueScript for this object and field.
				if (editor is CObjectRelationComboBoxEditor)
				{
					CObjectRelationComboBoxEditor comboBox = editor as CObjectRelationComboBoxEditor;

					// Get list of available values

					CObjectRelationItemInfo objectRelationItemInfo = null;
					// Builds the candidate related records for the field and fills
					// objectRelationItemInfo by ref; a null result leaves the combo box without
					// items and without a value.
					CServerDataObject recordObject = Helper.CreateRecordList(currentPartTable, (CFieldInfo)editorFieldInfo, false, ref objectRelationItemInfo, true);
					if (recordObject != null)
					{
						// Serialize textual fields

						foreach (DataRowView recordObjectRow in recordObject.ActiveView)
							foreach (DataColumn recordObjectColumn in recordObject.Table.Columns)
								// Check if column data is textual
								if (recordObjectColumn.DataType == typeof(string))
									CDataHelper.SetData(recordObjectRow, recordObjectColumn.ColumnName, CGlobalization.GetCurrentCultureText(Convert.ToString(recordObjectRow[recordObjectColumn.ColumnName])), true);

						// Set editor value type and define if multifield editor is used

						CFieldRelationInfoList<CObjectRelationItemFieldRelationInfo> serverFieldRelations = objectRelationItemInfo.NotUseForSelectionFilterFieldRelations;
						// The first relation that is not a selection filter supplies the key; it
						// is read before the count check below, so single-key mode still has it.
						CObjectRelationItemFieldRelationInfo objectRelationItemFieldRelationInfo = serverFieldRelations[0];

						// A null list marks single-key mode from here on: the value type is the
						// related field's type and the raw key is stored; otherwise the key fields
						// are serialized into one string.
						if (serverFieldRelations.Count == 1)
							serverFieldRelations = null;

						comboBox.ValueType = serverFieldRelations != null ? typeof(string) : objectRelationItemFieldRelationInfo.RelationedFieldInfo.SystemType;

						// Add columns

						int columnIndex = CPageBase.Application.SingleColumnObjectRelationComboBox ? 1 : 0;
						// columnIndex first counts visible, non-binary fields that are neither
						// relation keys nor selection filter sources. For example Code as the
						// relation key, Name and a binary Photo count 1, giving plain items; Name
						// and City count 2, giving a multi-column list. In single-column mode
						// counting is skipped and the count starts at 1.
						if (!CPageBase.Application.SingleColumnObjectRelationComboBox)
						{
							// Count columns with intrestng data

							foreach (CFieldInfo requiredField in objectRelationItemInfo.RequiredFields.VisibleRecordListEditorFields)
							{
								CFieldInfo requiredFieldInfo = requiredField is CDerivedFieldInfo && (requiredField as CDerivedFieldInfo).FieldInfo != null ? (requiredField as CDerivedFieldInfo).FieldInfo : requiredField;
								if (!requiredFieldInfo.IsBinary && !objectRelationItemInfo.FieldRelations.RelationFields.Contains(requiredFieldInfo) && !objectRelationItemInfo.FieldSelections.UseAsSelectionFilterSourceFields.Contains(requiredFieldInfo))
									columnIndex++;
							}

							// Use single column mode when no column has intresting data

							if (columnIndex == 0)
								columnIndex++;
						}

						// More than one column binds the record view as data source with
						// ValueField; exactly one adds text/value items by hand.
						if (columnIndex > 1)
						{
							// Add complex value column when not single key relation is used

							string valueFieldName = objectRelationItemFieldRelationInfo.RelationFieldInfo.Name;

							if (serverFieldRelations != null)
							{
								// A composite key needs one column holding the serialized key
								// values so ValueField can point at it; the hash code suffix keeps
								// the new name apart from the existing column named after the
								// relation field.
								DataColumn complexValueColumn = CProjectDataHelper.CreateColumn(objectRelationItemFieldRelationInfo.RelationFieldInfo);

								complexValueColumn.ColumnName += "_" + complexValueColumn.GetHashCode();
								complexValueColumn.DataType = typeof(string);
								// MaxLength -1 lifts the DataColumn length limit for the
								// serialized text.
								complexValueColumn.MaxLength = -1;

								recordObject.Table.Columns.Add(complexValueColumn);
								valueFieldName = complexValueColumn.ColumnName;

								foreach (DataRowView recordObjectRow in recordObject.ActiveView)
									CDataHelper.SetData(recordObjectRow, valueFieldName, Serializer.Serialize(CProjectDataHelper.GetFieldValues(serverFieldRelations.RelationFields.Fields, recordObjectRow)), true);
							}

							// Add columns

							comboBox.ValueField = valueFieldName;

							// columnIndex is reused as the position of each added column for
							// TextFormatString; it stops moving once the format is set, so a match
							// on the third column gives "{2}".
							columnIndex = 0;
							foreach (CFieldInfo requiredField in objectRelationItemInfo.RequiredFields.VisibleRecordListEditorFields)
								if (!requiredField.IsBinary)
								{
									ListBoxColumn comboBoxColumn = new ListBoxColumn(requiredField.Name);
									comboBoxColumn.Caption = requiredField.Caption;
									comboBox.Columns.Add(comboBoxColumn);

									if (String.IsNullOrEmpty(comboBox.TextFormatString))
									{
										CObjectRelationItemFieldSelectionInfo fieldSelectionInfo = objectRelationItemInfo.FieldSelections.GetBySourceFieldName(requiredField.Name);
										// The displayed text comes from the column whose selection
										// copies into this editor's field.
										if (fieldSelectionInfo != null && fieldSelectionInfo.TargetFieldInfo == editorFieldInfo)
											comboBox.TextFormatString = "{" + columnIndex + "}";
										columnIndex++;
									}

									// Process constant values

									if (requiredField.ConstantInfo != null)
									{
										// Place fields on the left side due to constant items are string
										(Helper.GetEditorProperties(comboBox) as CObjectRelationComboBoxEditorProperties).Style.HorizontalAlign = HorizontalAlign.Left;

										// Hide original column

										comboBoxColumn.Visible = false;

										// Add constant items column

										DataColumn constantValueColumn = CProjectDataHelper.CreateColumn(requiredField);

										// Constant-valued fields keep their stored value in a
										// hidden column and show captions in an added string
										// column, suffixed the same way to avoid a name clash.
										constantValueColumn.ColumnName += "_" + constantValueColumn.GetHashCode();
										constantValueColumn.DataType = typeof(string);
										constantValueColumn.MaxLength = -1;

										recordObject.Table.Columns.Add(constantValueColumn);

										foreach (DataRowView recordObjectRow in recordObject.ActiveView)
										{
											// Set up value of text item column: get all text values and store them in column

											CConstantValue constantValue = requiredField.GetConstantValue(CDataHelper.GetData(recordObjectRow, requiredField.Name));
											// Rows whose value has no matching constant leave the
											// caption column empty.
											if (constantValue != null)
												CDataHelper.SetData(recordObjectRow, constantValueColumn.ColumnName, constantValue.Caption, true);
										}

										// Add value item column

										comboBoxColumn = new ListBoxColumn(constantValueColumn.ColumnName);
										comboBoxColumn.Caption = requiredField.Caption;
										comboBox.Columns.Add(comboBoxColumn);
									}
								}

							// Bind records

							comboBox.DataSource = recordObject.ActiveView;
							// DataBind must come after all columns and rows are added, since added
							// columns are filled row by row first.
							comboBox.DataBind();
						}
						else if (columnIndex == 1)
						{
							CFieldInfo xmlValueFieldInfo = null;

							// The item text comes from the selection source that targets this
							// field, else from the relation key mapped to it; with neither, no
							// items are added.
							CObjectRelationItemFieldSelectionInfo fieldSelectionInfo = objectRelationItemInfo.FieldSelections.GetByTargetFieldName(editorFieldInfo.Name);
							if (fieldSelectionInfo != null)
								xmlValueFieldInfo = fieldSelectionInfo.SourceFieldInfo;
							else
							{
								CObjectRelationItemFieldRelationInfo fieldRelationInfo = objectRelationItemInfo.FieldRelations.GetByRelationedFieldName(editorFieldInfo.Name);
								if (fieldRelationInfo != null)
									xmlValueFieldInfo = fieldRelationInfo.RelationFieldInfo;
							}

							if (xmlValueFieldInfo != null)
							{
								// Place fields on the left side due to constant items are string

								if (xmlValueFieldInfo.ConstantInfo != null)
									(Helper.GetEditorProperties(comboBox) as CObjectRelationComboBoxEditorProperties).Style.HorizontalAlign = HorizontalAlign.Left;

								// Add combobox items

								foreach (DataRowView recordObjectRow in recordObject.ActiveView)
								{
									string itemText = Convert.ToString(recordObjectRow[xmlValueFieldInfo.Name]);

									if (xmlValueFieldInfo.ConstantInfo != null)
									{
										CConstantValue constantValue = xmlValueFieldInfo.GetConstantValue(CDataHelper.GetData(recordObjectRow, xmlValueFieldInfo.Name));
										if (constantValue != null)
											itemText = constantValue.Caption;
									}

									// Item values match ValueType set above: the serialized key
									// array in composite mode, the raw relation key otherwise.
									comboBox.Items.Add(itemText, serverFieldRelations != null ? Serializer.Serialize(CProjectDataHelper.GetFieldValues(serverFieldRelations.RelationFields.Fields, recordObjectRow)) : (object)recordObjectRow[objectRelationItemFieldRelationInfo.RelationFieldInfo.Name]);
								}
							}
						}

						// Load editor value

						object currentValue = null;
						// The empty value of the key is the "nothing chosen" value;
						// isEmptyDefaultValues is true only when every empty value is null,
						// isUnknownValue when any is. Empty values {0, null} give false and true.
						object defaultValue = null;
						bool isEmptyDefaultValues = true;
						bool isUnknownValue = false;

						if (serverFieldRelations == null)
						{
							currentValue = CDataHelper.GetData(currentPartTable.ActiveRowView, objectRelationItemFieldRelationInfo.RelationedFieldInfo.Name);
							defaultValue = objectRelationItemFieldRelationInfo.RelationedFieldInfo.GetEmptyValue();

							isEmptyDefaultValues = defaultValue == null;
							isUnknownValue = isEmptyDefaultValues;
						}
						else
						{
							currentValue = CProjectDataHelper.GetFieldValues(serverFieldRelations.RelationedFields.Fields, currentPartTable.ActiveRowView);
							defaultValue = serverFieldRelations.RelationedFields.GetEmptyValues();

							foreach (object defaultValueElement in defaultValue as object[])
							{
								isEmptyDefaultValues &= defaultValueElement == null;
								if (!isUnknownValue)
									isUnknownValue = defaultValueElement == null;
							}
						}

						// Add unknown field item

						if (!comboBox.IsCallback)
						{
							// Only on full requests, not combo box callbacks. The flag ends up
							// true when the row holds a real key that the record list lacks: in
							// single-key mode the empty value is non-null, the current value
							// differs from it and the search finds no row.
							bool isRelatedRecordExists = false;

							if (serverFieldRelations == null)
								isRelatedRecordExists = !isEmptyDefaultValues && !object.Equals(defaultValue, currentValue) && CDataSearch.Search(recordObject.ActiveView, objectRelationItemFieldRelationInfo.RelationFieldInfo, currentValue) == -1;
							else
							{
								// In composite mode the check is skipped when any empty value is
								// null; otherwise one key field differing from its empty value is
								// enough before the full key array is searched.
								if (!isUnknownValue)
								{
									for (int fieldIndex = 0; fieldIndex < serverFieldRelations.RelationedFields.Count; fieldIndex++)
									{
										isRelatedRecordExists = !object.Equals((defaultValue as object[])[fieldIndex], CDataHelper.GetData(currentPartTable.ActiveRowView, serverFieldRelations.RelationedFields[fieldIndex].Name));
										if (isRelatedRecordExists)
											break;
									}

									if (isRelatedRecordExists)
										isRelatedRecordExists = CDataSearch.Search(recordObject.ActiveView, serverFieldRelations.RelationFields.Fields, currentValue as object[]) == -1;
								}
							}

							// Add missing value record when require

							if (isRelatedRecordExists)
							{
								CConstantValue constantValue = editorFieldInfo.GetConstantValueFromObjectRelation(CDataHelper.GetData(currentPartTable.ActiveRowView, editorFieldInfo.Name));
								// Inserting the current value at the top keeps a key outside the
								// list shown, captioned by its constant or by the editor field's
								// own row text.
								comboBox.Items.Insert(0, new ListEditItem(constantValue != null ? constantValue.Caption : CUtils.GetNotNullStringValue(CDataHelper.GetData(currentPartTable.ActiveRowView, editorFieldInfo.Name)), serverFieldRelations == null ? currentValue : Serializer.Serialize(currentValue)));
							}
						}

						// Add unknown item

						if (!isEmptyDefaultValues && (serverFieldRelations == null ? CDataSearch.Search(recordObject.ActiveView, objectRelationItemFieldRelationInfo.RelationFieldInfo, defaultValue) : CDataSearch.Search(recordObject.ActiveView, serverFieldRelations.RelationFields.Fields, defaultValue as object[])) == -1)
						{
							// A choose-item entry carrying the empty value is added when that
							// value is not among the records; inserted at 0, it comes before any
							// missing-value entry. Its label is looked up from memory when
							// multi-language is on.
							comboBox.Items.Insert(0, new ListEditItem(CPageBase.Application.MultiLanguageEnabled ? GetLabelFromMemory(strChooseItem) : strChooseItem, serverFieldRelations == null ? defaultValue : Serializer.Serialize(defaultValue)));
							Helper.PrepareComboBox(comboBox, ((ListEditItemBase)comboBox.Items[0]).Value);
						}

						// Composite mode passes no field info and the string type so the
						// serialized value matches the items' values.
						SetEditorValue(editor, serverFieldRelations == null ? objectRelationItemFieldRelationInfo.RelationedFieldInfo : null, serverFieldRelations == null ? null : typeof(string), serverFieldRelations == null ? currentValue : Serializer.Serialize(currentValue));
					}
				}
				else
					SetEditorValue(editor, editorFieldInfo, null, CDataHelper.GetData(currentPartTable.ActiveRowView, editorFieldInfo.Name));

				// Add get field value syncronized client script 

				if (editor is ASPxTextBoxBase && (editor as ASPxTextBoxBase).Password)
					editor.GetClientSideEvents().Init = @"function(s, e) { var DxActiveEditor = {}; DxActiveEditor = s; var ajaxObject = new AjaxObject(); ajaxObject.isResultValue = true; ajaxObject.onSuccessfully = function (isResultValue, responseJson, resultValue, JsonObject) { if (isResultValue) { DxActiveEditor.SetValue(resultValue); }; }; " + GetGetFieldValueScript(ObjectID, editorFieldInfoAttributeName, "ajaxObject") + @"}";
			}
			else if (currentPartTable != null)
			{
				// A table without an active row shows the field's empty value.
				SetEditorValue(editor, editorFieldInfo, null, editorFieldInfo.GetEmptyValue());
			}

			// Create pop-up explanation

			if (!String.IsNullOrEmpty(editorFieldInfo.Explanation))
				SetControlExplanationEvents(editor, editorFieldInfo.Explanation);
			else if (editorFieldInfo.RegularExpressionInfo != null && !String.IsNullOrEmpty(editorFieldInfo.RegularExpressionInfo.Explanation))
				SetControlExplanationEvents(editor, editorFieldInfo.RegularExpressionInfo.Explanation);

			// Create select all text on get focus for masked editor

			if (CPageBase.Application.SelectAllTextWhenMaskedEditorGotFocus && editor is ASPxTextBox && !String.IsNullOrEmpty((editor as ASPxTextBox).MaskSettings.Mask))
				(editor as ASPxTextBox).ClientSideEvents.GotFocus = @"function(s, e){s.SelectAll();}";
		}

		/// <summary>
		/// Runs before rendering: applies the field's character casing and then marks any invalid
		/// editor valid again.
		/// </summary>
		protected virtual void EditorPreRenderHandler(object sender, EventArgs e)
		{
			ASPxEditBase editor = sender as ASPxEditBase;
			string editorFieldInfoAttributeName = editor.Attributes[EditorFieldInfoAttributeName];
			if (String.IsNullOrEmpty(editorFieldInfoAttributeName))
				return;

			CPartFieldInfo editorFieldInfo = Helper.GetEditorFieldInfoFromAttribute(((CPartBase)_part).PartInfo, editorFieldInfoAttributeName);
			if (editorFieldInfo == null)
				return;

			// Set up casing

			if (editorFieldInfo.CharacterSet != null && editorFieldInfo.CharacterSet.CharacterCasing != System.Windows.Forms.CharacterCasing.Normal && editor is ASPxTextEdit)
			{
				// Casing is applied as CSS text-transform on the inner input, so it changes
				// display only; this code leaves the value itself unchanged.
				DevExpress.Web.ASPxEditors.Internal.InputControl editInputControl = Helper.FindControl(editor, typeof(DevExpress.Web.ASPxEditors.Internal.InputControl)) as DevExpress.Web.ASPxEditors.Internal.InputControl;
				if (editInputControl != null)
					editInputControl.Style["text-transform"] = editorFieldInfo.CharacterSet.CharacterCasing == System.Windows.Forms.CharacterCasing.Upper ? "uppercase" : "lowercase";
			}

			// Reset validation state at prerender page phase

			if (editor is ASPxEdit && !(editor as ASPxEdit).IsValid)
				(editor as ASPxEdit).IsValid = true;
		}

		/// <summary>
		/// Empty hook for derived pages.
		/// </summary>
		protected virtual void EditorCustomRenderHandler(object sender, System.EventArgs e)
		{
		}

		public virtual void CreateTableControls()
		{
			// Skips the control of the form's own part table; child-table controls are built only
			// when they are table controls or the form creates child table objects.
			foreach (CPartFormTableControlInfo partFormTableControlInfo in _formInfo.AllTableControls)
				if (partFormTableControlInfo != _formInfo.PartTableInfo.ControlInfo && partFormTableControlInfo.CreateAnyControl && (partFormTableControlInfo.IsTableControl || _formInfo.CreateChildTableObjects))
				{
					// The name prefix comes from the control's relation to the form's part table,
					// and the same prefix goes to editors and grid.
					if (partFormTableControlInfo.CreateEditors)
						CreateEditors(partFormTableControlInfo, partFormTableControlInfo.GetPrefix(_formInfo.PartTableInfo));

					if (partFormTableControlInfo.CreateGrid)
						CreateGridControl(partFormTableControlInfo, partFormTableControlInfo.GetPrefix(_formInfo.PartTableInfo));
				}
		}

		public CGridViewExtension CreateGridControl(CPartFormTableControlInfo ControlInfo, string NamePrefix)
		{
			// Get grid control type

			switch (ControlInfo.GridType)
			{
				// Only the ChooseGrid type produces a grid; every other type returns null.
				case CPartTableGridType.ChooseGrid:
					return CreateChooseGrid(ControlInfo, NamePrefix);
			}
			return null;
		}

		#endregion
	}
}
