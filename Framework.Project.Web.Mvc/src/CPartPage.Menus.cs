/*
 * Builds the standard toolbar of a part form and answers whether a standard command is enabled.
 * CreateMenusAndToolbarSubItems reads the flags in _formInfo.BarManagerItems together with facts
 * about _formInfo.PartTableInfo. It creates each allowed menu item with a fixed id attribute and
 * image URL, keeps it in its field, and appends it to menuStandart, so the order of the blocks is
 * the order of the buttons. Only after every item exists are the captions replaced with labels
 * from GetLabelFromMemory when multi-language is on. The static helper hands enablement checks to
 * CProjectHelper, taking the part and the main-table validity from the table it is given.
 */
using System.Web;
using System.Data;

using DevExpress.Web.ASPxGridView;
using DevExpress.Data;
using DevExpress.XtraPrinting;

using Framework.Utils;
using Framework.Project.Data;
using Framework.Project.Info;
using Framework.Project.Common;
using Framework.Project.Web.Extension;
using Framework.Project.Adapter;
using Framework.Project.Adapter.Native;

using Telerik.Web.Mvc.UI;
using Framework.Logging;

namespace Framework.Project.Web.Mvc {
    public partial class CPartPage : CDataEditorPage {
        /// <summary>
        /// Does nothing unless _formInfo.CreateToolbar is set. Each item's id attribute matches its
        /// field name, for example "miSave". A field is assigned only when its item is created, and
        /// the translation pass at the end relies on that through its null checks.
        /// </summary>
        public virtual void CreateMenusAndToolbarSubItems() {
            if (_formInfo.CreateToolbar) {
                if (_formInfo.BarManagerItems.New) {
                    miNew = new MenuItem();
                    miNew.Text = "New";
                    miNew.HtmlAttributes["id"] = "miNew";
                    miNew.ImageUrl = GetResourceUrl("MenuBar_New.png");
                    menuStandart.Items.Add(miNew);
                }

                // The Save group and the Check group are mutually exclusive. A valid main table
                // gets Save, Save&Close and Save&New, and any other table gets Check and
                // Check&Close, so a form never shows both kinds of commit button.
                if (_formInfo.PartTableInfo.IsValidMainTable) {
                    if (_formInfo.BarManagerItems.Save) {
                        miSave = new MenuItem();
                        miSave.Text = "Save";
                        miSave.HtmlAttributes["id"] = "miSave";
                        miSave.ImageUrl = GetResourceUrl("MenuBar_Save.png");
                        menuStandart.Items.Add(miSave);
                    }
                    // Save&Close also needs a ReferenceObjectID. A null or empty string hides it
                    // even when the configuration flag is on.
                    if (_formInfo.BarManagerItems.SaveAndClose && !string.IsNullOrEmpty(ReferenceObjectID)) {
                        miSaveAndClose = new MenuItem();
                        miSaveAndClose.Text = "Save&Close";
                        miSaveAndClose.HtmlAttributes["id"] = "miSaveAndClose";
                        miSaveAndClose.ImageUrl = GetResourceUrl("MenuBar_SaveAndClose.png");
                        menuStandart.Items.Add(miSaveAndClose);
                    }
                    if (_formInfo.BarManagerItems.SaveAndNew) {
                        miSaveAndNew = new MenuItem();
                        miSaveAndNew.Text = "Save&New";
                        miSaveAndNew.HtmlAttributes["id"] = "miSaveAndNew";
                        miSaveAndNew.ImageUrl = GetResourceUrl("MenuBar_Save_New.png");
                        menuStandart.Items.Add(miSaveAndNew);
                    }
                }
                else {
                    if (_formInfo.BarManagerItems.Check) {
                        miCheck = new MenuItem();
                        miCheck.Text = "Check";
                        miCheck.HtmlAttributes["id"] = "miCheck";
                        miCheck.ImageUrl = GetResourceUrl("MenuBar_Check.png");
                        menuStandart.Items.Add(miCheck);
                    }
                    if (_formInfo.BarManagerItems.CheckAndClose) {
                        miCheckAndClose = new MenuItem();
                        miCheckAndClose.Text = "Check&Close";
                        miCheckAndClose.HtmlAttributes["id"] = "miCheckAndClose";
                        miCheckAndClose.ImageUrl = GetResourceUrl("MenuBar_CheckAndClose.png");
                        menuStandart.Items.Add(miCheckAndClose);
                    }
                }

                if (_formInfo.BarManagerItems.Delete) {
                    miDelete = new MenuItem();
                    miDelete.Text = "Delete";
                    miDelete.HtmlAttributes["id"] = "miDelete";
                    miDelete.ImageUrl = GetResourceUrl("MenuBar_Delete.png");
                    menuStandart.Items.Add(miDelete);
                }

                // Copy needs both the configuration flag and CopyableWithParentTable. Either one
                // being false leaves miCopy unassigned and the button absent.
                if (_formInfo.BarManagerItems.Copy && _formInfo.PartTableInfo.CopyableWithParentTable) {
                    miCopy = new MenuItem();
                    miCopy.Text = "Copy";
                    miCopy.HtmlAttributes["id"] = "miCopy";
                    miCopy.ImageUrl = GetResourceUrl("MenuBar_Copy.png");
                    menuStandart.Items.Add(miCopy);
                }

                // Refresh is limited to a valid main table and has an empty caption, so it shows
                // only its image.
                if (_formInfo.BarManagerItems.Refresh && _formInfo.PartTableInfo.IsValidMainTable) {
                    miRefresh = new MenuItem();
                    miRefresh.Text = "";
                    miRefresh.HtmlAttributes["id"] = "miRefresh";
                    miRefresh.ImageUrl = GetResourceUrl("MenuBar_Refresh.png");
                    menuStandart.Items.Add(miRefresh);
                }
                // The four navigation buttons are created together or not at all. Take a valid
                // main table with an empty OrderedFields: the second condition is false, so no
                // navigation is shown. A table that is not a valid main table shows navigation
                // whenever the flag is set.
                if (_formInfo.BarManagerItems.Navigation &&
                (!_formInfo.PartTableInfo.IsValidMainTable || _formInfo.PartTableInfo.OrderedFields.Count > 0)) {
                    miMoveFirst = new MenuItem();
                    miMoveFirst.Text = "";
                    miMoveFirst.HtmlAttributes["id"] = "miMoveFirst";
                    miMoveFirst.ImageUrl = GetResourceUrl("MoveFirst.png");
                    menuStandart.Items.Add(miMoveFirst);

                    miPrevious = new MenuItem();
                    miPrevious.Text = "";
                    miPrevious.HtmlAttributes["id"] = "miPrevious";
                    miPrevious.ImageUrl = GetResourceUrl("MenuBar_Prev.png");
                    menuStandart.Items.Add(miPrevious);

                    miNext = new MenuItem();
                    miNext.Text = "";
                    miNext.HtmlAttributes["id"] = "miNext";
                    miNext.ImageUrl = GetResourceUrl("MenuBar_Next.png");
                    menuStandart.Items.Add(miNext);

                    miMoveLast = new MenuItem();
                    miMoveLast.Text = "";
                    miMoveLast.HtmlAttributes["id"] = "miMoveLast";
                    miMoveLast.ImageUrl = GetResourceUrl("MoveLast.png");
                    menuStandart.Items.Add(miMoveLast);
                }

                // View and Edit mode switches exist only for a valid main table and appear after
                // navigation in the toolbar.
                if (_formInfo.PartTableInfo.IsValidMainTable) {
                    if (_formInfo.BarManagerItems.ViewMode) {
                        miViewMode = new MenuItem();
                        miViewMode.Text = "View";
                        miViewMode.HtmlAttributes["id"] = "miViewMode";
                        miViewMode.ImageUrl = GetResourceUrl("MenuBar_View.png");
                        menuStandart.Items.Add(miViewMode);
                    }

                    if (_formInfo.BarManagerItems.EditMode) {
                        miEditMode = new MenuItem();
                        miEditMode.Text = "Edit";
                        miEditMode.HtmlAttributes["id"] = "miEditMode";
                        miEditMode.ImageUrl = GetResourceUrl("MenuBar_Edit.png");
                        menuStandart.Items.Add(miEditMode);
                    }
                }

                // Record info needs the configuration flag and also that
                // CProjectInfoHelper.HasRecordInfo finds the required fields among
                // PartTableInfo.Fields.
                if (_formInfo.BarManagerItems.RecordInfo && CProjectInfoHelper.HasRecordInfo(_formInfo.PartTableInfo.Fields)) {
                    miRecordInfo = new MenuItem();
                    miRecordInfo.Text = "";
                    miRecordInfo.HtmlAttributes["id"] = "miRecordInfo";
                    miRecordInfo.ImageUrl = GetResourceUrl("RecordInfo.png");
                    menuStandart.Items.Add(miRecordInfo);
                }

                // Close is added last, so it always ends the toolbar when present.
                if (_formInfo.BarManagerItems.Close) {
                    miClose = new MenuItem();
                    miClose.Text = "Close";
                    miClose.HtmlAttributes["id"] = "miClose";
                    miClose.ImageUrl = GetResourceUrl("MenuBar_Exit.png");
                    menuStandart.Items.Add(miClose);
                }

                // Translation runs after every item has been created, so each caption is looked up
                // once from its English text. Inside this block the ternaries always take their
                // first branch. The four navigation items and miRecordInfo are not in this list,
                // so their empty captions stay as set.
                if (Application.MultiLanguageEnabled) {
                    if (miNew != null) miNew.Text = Application.MultiLanguageEnabled ? GetLabelFromMemory(miNew.Text) : miNew.Text;
                    if (miSave != null) miSave.Text = Application.MultiLanguageEnabled ? GetLabelFromMemory(miSave.Text) : miSave.Text;
                    if (miSaveAndClose != null) miSaveAndClose.Text = Application.MultiLanguageEnabled ? GetLabelFromMemory(miSaveAndClose.Text) : miSaveAndClose.Text;
                    if (miSaveAndNew != null) miSaveAndNew.Text = Application.MultiLanguageEnabled ? GetLabelFromMemory(miSaveAndNew.Text) : miSaveAndNew.Text;
                    if (miCheck != null) miCheck.Text = Application.MultiLanguageEnabled ? GetLabelFromMemory(miCheck.Text) : miCheck.Text;
                    if (miCheckAndClose != null) miCheckAndClose.Text = Application.MultiLanguageEnabled ? GetLabelFromMemory(miCheckAndClose.Text) : miCheckAndClose.Text;
                    if (miDelete != null) miDelete.Text = Application.MultiLanguageEnabled ? GetLabelFromMemory(miDelete.Text) : miDelete.Text;
                    if (miCopy != null) miCopy.Text = Application.MultiLanguageEnabled ? GetLabelFromMemory(miCopy.Text) : miCopy.Text;
                    if (miRefresh != null) miRefresh.Text = Application.MultiLanguageEnabled ? GetLabelFromMemory(miRefresh.Text) : miRefresh.Text;
                    if (miViewMode != null) miViewMode.Text = Application.MultiLanguageEnabled ? GetLabelFromMemory(miViewMode.Text) : miViewMode.Text;
                    if (miEditMode != null) miEditMode.Text = Application.MultiLanguageEnabled ? GetLabelFromMemory(miEditMode.Text) : miEditMode.Text;
                    if (miClose != null) miClose.Text = Application.MultiLanguageEnabled ? GetLabelFromMemory(miClose.Text) : miClose.Text;
                }
            }
        }

        /// <summary>
        /// Takes the part, the main-table validity and the table itself from Table and passes them
        /// on together with the row state. Table must not be null, because its Part and ObjectInfo
        /// are read before the helper is called.
        /// </summary>
        public static bool GetPartFormStandardCommandEnabled(CPartFormStandardCommandType CommandType, CServerPartTable Table, bool RowExists, bool NewRow) {
            return CProjectHelper.GetPartFormStandardCommandEnabled(CommandType, Table.Part, Table, Table.ObjectInfo.IsValidMainTable, RowExists, NewRow);
        }
    }
}
