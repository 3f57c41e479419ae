/*
 * Holds show/hide switches for the items of a bar manager and fills them from one data row. The
 * base class reads a record-info flag and a three-way layout-saving choice. The part-form subclass
 * adds one flag per command and reads them after calling the base loader, so a single row must
 * carry every column that both levels ask for. Every flag starts as true until a row is loaded,
 * and the layout choice starts at Default.
 */
using System.Data;

namespace Framework.Project.Info
{
	/// <summary>
	/// Shared part of the item settings; subclasses override LoadFromRow to read their own columns
	/// after this one.
	/// </summary>
	public class CBarManagerItemsBase
	{
		#region RecordInfo

		public bool RecordInfo
		{
			get { return FRecordInfo; }
			set { FRecordInfo = value; }
		}
		/// <summary>
		/// Starts as true, so an object that is never loaded from a row keeps the item switched on.
		/// </summary>
		protected bool FRecordInfo = true;

		#endregion

        #region SaveLayout

        public CDefaultYesNo SaveLayout
        {
            get { return FSaveLayout; }
            set { FSaveLayout = value; }
        }
        protected CDefaultYesNo FSaveLayout = CDefaultYesNo.Default;

        #endregion

        /// <summary>
        /// Reads the columns by name and unboxes each value. A DBNull, or a value of another type
        /// such as an int in a bool column, throws InvalidCastException. If SaveLayout fails,
        /// RecordInfo has already been overwritten.
        /// </summary>
        public virtual void LoadFromRow(DataRowView RowView)
        {
			RecordInfo = (bool)RowView["Item_RecordInfo"];
			// The column must hold a boxed byte, which is unboxed first and then converted to the
			// enum by value, so a stored 2 becomes the member whose value is 2. An int or short
			// stored in this column fails at the unboxing step.
			SaveLayout = (CDefaultYesNo)(byte)RowView["BarManager_SaveLayout"];
		}
	}
		
	/// <summary>
	/// Command switches for a part form's bar manager; each flag below is a plain property over a
	/// protected field that starts as true.
	/// </summary>
	public class CPartFormBarManagerItems : CBarManagerItemsBase
	{
		#region File

		public bool File
		{
			get { return FFile; }
			set { FFile = value; }
		}
		protected bool FFile = true;

		#endregion

		#region Edit

		public bool Edit
		{
			get { return FEdit; }
			set { FEdit = value; }
		}
		protected bool FEdit = true;

		#endregion

		#region Appearance

		public bool Appearance
		{
			get { return FAppearance; }
			set { FAppearance = value; }
		}
		protected bool FAppearance = true;

		#endregion

		#region Toolbars

		public bool Toolbars
		{
			get { return FToolbars; }
			set { FToolbars = value; }
		}
		protected bool FToolbars = true;

		#endregion

		#region New

		public bool New
		{
			get { return FNew; }
			set { FNew = value; }
		}
		protected bool FNew = true;

		#endregion

		#region Save

		public bool Save
		{
			get { return FSave; }
			set { FSave = value; }
		}
		protected bool FSave = true;

		#endregion

		#region SaveAndClose

		public bool SaveAndClose
		{
			get { return FSaveAndClose; }
			set { FSaveAndClose = value; }
		}
		protected bool FSaveAndClose = true;

		#endregion

		#region SaveAndNew

		public bool SaveAndNew
		{
			get { return FSaveAndNew; }
			set { FSaveAndNew = value; }
		}
		protected bool FSaveAndNew = true;

		#endregion

		#region Check

		public bool Check
		{
			get { return FCheck; }
			set { FCheck = value; }
		}
		protected bool FCheck = true;

		#endregion

		#region CheckAndClose

		public bool CheckAndClose
		{
			get { return FCheckAndClose; }
			set { FCheckAndClose = value; }
		}
		protected bool FCheckAndClose = true;

		#endregion

		#region Delete

		public bool Delete
		{
			get { return FDelete; }
			set { FDelete = value; }
		}
		protected bool FDelete = true;
		
		#endregion

		#region Copy

		public bool Copy
		{
			get { return FCopy; }
			set { FCopy = value; }
		}
		protected bool FCopy = true;
		
		#endregion

		#region Cancel

		public bool Cancel
		{
			get { return FCancel; }
			set { FCancel = value; }
		}
		protected bool FCancel = true;
		
		#endregion

		#region Refresh

		public bool Refresh
		{
			get { return FRefresh; }
			set { FRefresh = value; }
		}
		protected bool FRefresh = true;

		#endregion

		#region Navigation

		public bool Navigation
		{
			get { return FNavigation; }
			set { FNavigation = value; }
		}
		protected bool FNavigation = true;
		
		#endregion

		#region ViewMode

		public bool ViewMode
		{
			get { return FViewMode; }
			set { FViewMode = value; }
		}
		protected bool FViewMode = true;

		#endregion

		#region EditMode

		public bool EditMode
		{
			get { return FEditMode; }
			set { FEditMode = value; }
		}
		protected bool FEditMode = true;

		#endregion

		#region Close

		public bool Close
		{
			get { return FClose; }
			set { FClose = value; }
		}
		protected bool FClose = true;
		
		#endregion

		#region Print

		public bool Printing
		{
			get { return FPrinting; }
			set { FPrinting = value; }
		}
		protected bool FPrinting = true;
		
		#endregion

		#region Reporting

		public bool Reporting
		{
			get { return FReporting; }
			set { FReporting = value; }
		}
		protected bool FReporting = true;
		
		#endregion

		#region Export

		public bool Export
		{
			get { return FExport; }
			set { FExport = value; }
		}
		protected bool FExport = true;
		
		#endregion

		#region Import

		public bool Import
		{
			get { return FImport; }
			set { FImport = value; }
		}
		protected bool FImport = true;
		
		#endregion

		/// <summary>
		/// The base loader runs first, so the shared columns are read before the command flags.
		/// Every Item_ column must exist and hold a bool: a missing column makes the DataRowView
		/// indexer throw, and a DBNull makes the cast throw, leaving the flags read before it
		/// already changed.
		/// </summary>
		public override void LoadFromRow(DataRowView RowView)
		{
			base.LoadFromRow(RowView);
			File = (bool)RowView["Item_File"];
			Edit = (bool)RowView["Item_Edit"];
			Appearance = (bool)RowView["Item_Appearance"];
			Toolbars = (bool)RowView["Item_Toolbars"];
			New = (bool)RowView["Item_New"];
			Save = (bool)RowView["Item_Save"];
			SaveAndClose = (bool)RowView["Item_SaveAndClose"];
			SaveAndNew = (bool)RowView["Item_SaveAndNew"];
			Check = (bool)RowView["Item_Check"];
			CheckAndClose = (bool)RowView["Item_CheckAndClose"];
			Delete = (bool)RowView["Item_Delete"];
			Copy = (bool)RowView["Item_Copy"];
			Cancel = (bool)RowView["Item_Cancel"];
			Refresh = (bool)RowView["Item_Refresh"];
			Navigation = (bool)RowView["Item_Navigation"];
			ViewMode = (bool)RowView["Item_ViewMode"];
			EditMode = (bool)RowView["Item_EditMode"];
			Close = (bool)RowView["Item_Close"];
			Printing = (bool)RowView["Item_Printing"];
			Reporting = (bool)RowView["Item_Reporting"];
			Export = (bool)RowView["Item_Export"];
			Import = (bool)RowView["Item_Import"];
		}
	}
}
