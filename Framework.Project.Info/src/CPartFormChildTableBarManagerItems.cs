/*
 * Holds one on/off switch for each toolbar button of a child table on a part form, filled from a
 * data row. LoadFromRow first lets the base class load its own columns, then copies each matching
 * Item_ column into its property, so loaded values replace the field defaults. The properties only
 * pass values to and from protected fields, with no checks and no side effects.
 */
using System.Data;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml.Serialization;

using Framework;
using Framework.Utils;
using Framework.Drawing;
using Framework.Globalization;
using Framework.Data;
using Framework.Data.Sql;

namespace Framework.Project.Info
{
    /// <summary>
    /// Switches for the toolbar buttons of a child table on a part form. Add starts off and every
    /// other switch starts on.
    /// </summary>
    public class CPartFormChildTableBarManagerItems : CBarManagerItemsBase
    {
        protected bool FAdd = false;
        public bool Add
        {
            get { return FAdd; }
            set { FAdd = value; }
        }

        protected bool FNew = true;
        public bool New
        {
            get { return FNew; }
            set { FNew = value; }
        }

        protected bool FOpen = true;
        public bool Open
        {
            get { return FOpen; }
            set { FOpen = value; }
        }

        protected bool FDelete = true;
        public bool Delete
        {
            get { return FDelete; }
            set { FDelete = value; }
        }

        protected bool FDeleteAll = true;
        public bool DeleteAll
        {
            get { return FDeleteAll; }
            set { FDeleteAll = value; }
        }

        protected bool FCopy = true;
        public bool Copy
        {
            get { return FCopy; }
            set { FCopy = value; }
        }

        protected bool FMovement = true;
        public bool Movement
        {
            get { return FMovement; }
            set { FMovement = value; }
        }

        protected bool FNavigation = true;
        public bool Navigation
        {
            get { return FNavigation; }
            set { FNavigation = value; }
        }

        protected bool FExport = true;
        public bool Export
        {
            get { return FExport; }
            set { FExport = value; }
        }

        protected bool FFind = true;
        public bool Find
        {
            get { return FFind; }
            set { FFind = value; }
        }

        protected bool FTextFind = true;
        public bool TextFind
        {
            get { return FTextFind; }
            set { FTextFind = value; }
        }

        protected bool FPosition = true;
        public bool Position
        {
            get { return FPosition; }
            set { FPosition = value; }
        }

        /// <summary>
        /// Every Item_* column must be present and non-null. A DBNull value makes the bool cast
        /// throw.
        /// </summary>
        public override void LoadFromRow(DataRowView RowView)
        {
            // Runs before the Item_ reads, so if the base loader throws, none of this class's
            // switches change.
            base.LoadFromRow(RowView);
            // Tabloya yazılanı oku
            Add = (bool)RowView["Item_Add"];
            // Each column name is the property name with an Item_ prefix; for example,
            // Item_DeleteAll sets DeleteAll. A column renamed in the table must be renamed here
            // too, or the DataRowView indexer throws.
            New = (bool)RowView["Item_New"];
            Open = (bool)RowView["Item_Open"];
            Delete = (bool)RowView["Item_Delete"];
            DeleteAll = (bool)RowView["Item_DeleteAll"];
            Copy = (bool)RowView["Item_Copy"];
            Movement = (bool)RowView["Item_Movement"];
            Navigation = (bool)RowView["Item_Navigation"];
            Export = (bool)RowView["Item_Export"];
            Find = (bool)RowView["Item_Find"];
            TextFind = (bool)RowView["Item_TextFind"];
            // If a read throws partway through the list, the switches above it are already set and
            // those below keep their previous values, so a failed load can leave a mix of old and
            // new settings.
            Position = (bool)RowView["Item_Position"];
        }
    }
}
