/*
 * Holds on/off switches for the items a record list form offers, such as file, edit, navigation,
 * printing, find, filter and position. Every switch defaults to true. LoadFromRow lets the base
 * class read its own columns first and then fills each switch from a matching "Item_" column. The
 * modifiable subclass adds switches for new, view, open, delete, copy and movement in the same
 * way, and the part manager form class adds nothing of its own.
 */
using System.Data;
using System.Windows.Forms;

namespace Framework.Project.Info
{
    public class CRecordListFormBarManagerItems : CBarManagerItemsBase
    {
        public bool File
        {
            get { return FFile; }
            set { FFile = value; }
        }

        public bool Edit
        {
            get { return FEdit; }
            set { FEdit = value; }
        }

        public bool Appearance
        {
            get { return FAppearance; }
            set { FAppearance = value; }
        }

        public bool Toolbars
        {
            get { return FToolbars; }
            set { FToolbars = value; }
        }

        public bool Refresh
        {
            get { return FRefresh; }
            set { FRefresh = value; }
        }

        public bool Navigation
        {
            get { return FNavigation; }
            set { FNavigation = value; }
        }

        public bool Close
        {
            get { return FClose; }
            set { FClose = value; }
        }

        public bool Printing
        {
            get { return FPrinting; }
            set { FPrinting = value; }
        }

        public bool Reporting
        {
            get { return FReporting; }
            set { FReporting = value; }
        }

        public bool Export
        {
            get { return FExport; }
            set { FExport = value; }
        }

        public bool Find
        {
            get { return FFind; }
            set { FFind = value; }
        }

        public bool TextFind
        {
            get { return FTextFind; }
            set { FTextFind = value; }
        }

        public bool Filter
        {
            get { return FFilter; }
            set { FFilter = value; }
        }

        public bool TextFilter
        {
            get { return FTextFilter; }
            set { FTextFilter = value; }
        }

        public bool Filters
        {
            get { return FFilters; }
            set { FFilters = value; }
        }

        public bool Position
        {
            get { return FPosition; }
            set { FPosition = value; }
        }

        /// <summary>
        /// Each value is cast straight to bool. A column missing from the row, or a DBNull or
        /// non-boolean value, throws instead of falling back to the default.
        /// </summary>
        public override void LoadFromRow(DataRowView RowView)
        {
            // The base class reads its columns before these switches are assigned, so a row must
            // carry the base columns as well as the Item_ ones.
            base.LoadFromRow(RowView);
            File = (bool)RowView["Item_File"];
            Edit = (bool)RowView["Item_Edit"];
            Appearance = (bool)RowView["Item_Appearance"];
            Toolbars = (bool)RowView["Item_Toolbars"];
            Refresh = (bool)RowView["Item_Refresh"];
            Navigation = (bool)RowView["Item_Navigation"];
            Close = (bool)RowView["Item_Close"];
            Printing = (bool)RowView["Item_Printing"];
            Reporting = (bool)RowView["Item_Reporting"];
            Export = (bool)RowView["Item_Export"];
            Find = (bool)RowView["Item_Find"];
            TextFind = (bool)RowView["Item_TextFind"];
            Filter = (bool)RowView["Item_Filter"];
            TextFilter = (bool)RowView["Item_TextFilter"];
            Filters = (bool)RowView["Item_Filters"];
            Position = (bool)RowView["Item_Position"];
        }

        /// <summary>
        /// Every switch starts as true, so an instance that is never loaded from a row shows all of
        /// its items.
        /// </summary>
        protected bool FFile = true;
        protected bool FEdit = true;
        protected bool FAppearance = true;
        protected bool FToolbars = true;
        protected bool FRefresh = true;
        protected bool FNavigation = true;
        protected bool FClose = true;
        protected bool FPrinting = true;
        protected bool FReporting = true;
        protected bool FExport = true;
        protected bool FFind = true;
        protected bool FTextFind = true;
        protected bool FFilter = true;
        protected bool FTextFilter = true;
        protected bool FFilters = true;
        protected bool FPosition = true;
    }

    /// <summary>
    /// Adds the switches that only apply to lists whose records can be changed. Its row therefore
    /// needs six more Item_ columns on top of the parent's.
    /// </summary>
    public class CModifiableRecordListFormBarManagerItems : CRecordListFormBarManagerItems
    {
        public bool New
        {
            get { return FNew; }
            set { FNew = value; }
        }

        public bool View
        {
            get { return FView; }
            set { FView = value; }
        }

        public bool Open
        {
            get { return FOpen; }
            set { FOpen = value; }
        }

        public bool Delete
        {
            get { return FDelete; }
            set { FDelete = value; }
        }

        public bool Copy
        {
            get { return FCopy; }
            set { FCopy = value; }
        }

        public bool Movement
        {
            get { return FMovement; }
            set { FMovement = value; }
        }

        /// <summary>
        /// Calls the parent chain first, so both this class's columns and all the parent's columns
        /// must be present in the row.
        /// </summary>
        public override void LoadFromRow(DataRowView RowView)
        {
            base.LoadFromRow(RowView);
            New = (bool)RowView["Item_New"];
            View = (bool)RowView["Item_View"];
            Open = (bool)RowView["Item_Open"];
            Delete = (bool)RowView["Item_Delete"];
            Copy = (bool)RowView["Item_Copy"];
            Movement = (bool)RowView["Item_Movement"];
        }

        /// <summary>
        /// These also default to true, matching the parent's switches.
        /// </summary>
        protected bool FNew = true;
        protected bool FView = true;
        protected bool FOpen = true;
        protected bool FDelete = true;
        protected bool FCopy = true;
        protected bool FMovement = true;
    }

    /// <summary>
    /// Takes the modifiable record list switch set unchanged, including its defaults and its row
    /// loading.
    /// </summary>
    public class CPartManagerFormBarManagerItems : CModifiableRecordListFormBarManagerItems
    {
    }
}
