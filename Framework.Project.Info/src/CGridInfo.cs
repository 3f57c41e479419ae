/*
 * Holds the display settings of a data grid, with defaults set on the fields: view type, header
 * height, filter, grouping, sorting, sizing, and the visibility of panels, footers, indicator,
 * grid lines and a preview field. LoadFromRow overwrites every setting except PreviewField from
 * one row whose columns carry a Grid_ prefix, so these settings can be stored beside other columns
 * in a larger table. DefaultGridInfo is one static instance shared by every caller, so changing
 * its properties changes them for all users of it.
 */
using System.Data;
using Framework.Drawing;

namespace Framework.Project.Info
{
    public class CGridInfo
    {
        public CGridInfo()
            : base()
        {
        }

        /// <summary>
        /// Özel durumlarda kullanılmak için kayıtlı bilgiler
        /// </summary>
        public static CGridInfo DefaultGridInfo = new CGridInfo();

        protected CGridViewType FViewType = CGridViewType.Grid;
        public CGridViewType ViewType
        {
            get { return FViewType; }
            set { FViewType = value; }
        }

        protected int FHeaderHeight = 0;
        /// <summary>
        /// Grid başlık satır yüksekliği (piksel)
        /// </summary>
        public int HeaderHeight
        {
            get { return FHeaderHeight; }
            set { FHeaderHeight = value; }
        }

        protected bool FAllowFilter = false;
        /// <summary>
        /// Başlık satırındaki süzme kutusunu görüntüler
        /// </summary>
        public bool AllowFilter
        {
            get { return FAllowFilter; }
            set { FAllowFilter = value; }
        }

        protected bool FAllowGroup = false;
        /// <summary>
        /// Sütunları gruplama
        /// </summary>
        public bool AllowGroup
        {
            get { return FAllowGroup; }
            set { FAllowGroup = value; }
        }

        protected bool FAllowRowSizing = false;
        /// <summary>
        /// Yükseklik Ayarlama
        /// </summary>
        public bool AllowRowSizing
        {
            get { return FAllowRowSizing; }
            set { FAllowRowSizing = value; }
        }

        /// <summary>
        /// Sorting, the indicator and both line kinds default to on; every other bool switch in
        /// this class defaults to off.
        /// </summary>
        protected bool FAllowSort = true;
        /// <summary>
        /// Sırala
        /// </summary>
        public bool AllowSort
        {
            get { return FAllowSort; }
            set { FAllowSort = value; }
        }

        protected bool FColumnAutoWidth = false;
        /// <summary>
        /// Sütun Otomatik Genişlik
        /// </summary>
        public bool ColumnAutoWidth
        {
            get { return FColumnAutoWidth; }
            set { FColumnAutoWidth = value; }
        }

        protected bool FShowGroupPanel = false;
        /// <summary>
        /// Gruplama Alanını Göster
        /// </summary>
        public bool ShowGroupPanel
        {
            get { return FShowGroupPanel; }
            set { FShowGroupPanel = value; }
        }

        protected bool FShowFooter = false;
        /// <summary>
        /// Alttoplam
        /// </summary>
        public bool ShowFooter
        {
            get { return FShowFooter; }
            set { FShowFooter = value; }
        }

        protected bool FShowGroupFooter = false;
        /// <summary>
        /// Gruplama Alttoplamı
        /// </summary>
        public bool ShowGroupFooter
        {
            get { return FShowGroupFooter; }
            set { FShowGroupFooter = value; }
        }

        protected bool FShowFilterPanel = false;
        /// <summary>
        /// Süzme Alanını Göster
        /// </summary>
        public bool ShowFilterPanel
        {
            get { return FShowFilterPanel; }
            set { FShowFilterPanel = value; }
        }

        protected bool FShowIndicator = true;
        /// <summary>
        /// Gösterge
        /// </summary>
        public bool ShowIndicator
        {
            get { return FShowIndicator; }
            set { FShowIndicator = value; }
        }

        protected bool FShowHorzLines = true;
        /// <summary>
        /// Yatay Çizgiler
        /// </summary>
        public bool ShowHorzLines
        {
            get { return FShowHorzLines; }
            set { FShowHorzLines = value; }
        }

        protected bool FShowVertLines = true;
        /// <summary>
        /// Dikey Çizgiler
        /// </summary>
        public bool ShowVertLines
        {
            get { return FShowVertLines; }
            set { FShowVertLines = value; }
        }

        // Gelişmiş

        protected CDefaultYesNo FSaveLayout = CDefaultYesNo.Default;
        /// <summary>
        /// Starts at CDefaultYesNo.Default rather than a fixed choice; LoadFromRow reads it from a
        /// byte column.
        /// </summary>
        public CDefaultYesNo SaveLayout
        {
            get { return FSaveLayout; }
            set { FSaveLayout = value; }
        }

        protected bool FShowPreview = false;
        public bool ShowPreview
        {
            get { return FShowPreview; }
            set { FShowPreview = value; }
        }

        /// <summary>
        /// Number of the preview field as stored in the row; LoadFromRow sets only this number and
        /// leaves PreviewField as it was, so turning the number into a CFieldInfo is up to the
        /// caller.
        /// </summary>
        protected int FPreviewFieldNo = 0;
        public int PreviewFieldNo
        {
            get { return FPreviewFieldNo; }
            set { FPreviewFieldNo = value; }
        }

        protected CFieldInfo FPreviewField = null;
        public CFieldInfo PreviewField
        {
            get { return FPreviewField; }
            set { FPreviewField = value; }
        }

        /// <summary>
        /// Virtual so a derived class can read further columns as well. Each value is unboxed
        /// straight from the row, so every column must exist and hold exactly the cast type with no
        /// DBNull. Grid_ViewType and Grid_SaveLayout must be byte columns before the enum
        /// conversion, and an int there, or a missing column, throws. A failure part way leaves the
        /// earlier properties already overwritten.
        /// </summary>
        public virtual void LoadFromRow(DataRowView RowView)
        {
            // Parametrede ki tabloya yazılanı oku
            ViewType = (CGridViewType)((byte)RowView["Grid_ViewType"]);
            HeaderHeight = (int)RowView["Grid_HeaderHeight"];
            AllowFilter = (bool)RowView["Grid_AllowFilter"];
            AllowGroup = (bool)RowView["Grid_AllowGroup"];
            AllowRowSizing = (bool)RowView["Grid_AllowRowSizing"];
            AllowSort = (bool)RowView["Grid_AllowSort"];
            ColumnAutoWidth = (bool)RowView["Grid_ColumnAutoWidth"];
            ShowGroupPanel = (bool)RowView["Grid_ShowGroupPanel"];
            ShowFooter = (bool)RowView["Grid_ShowFooter"];
            ShowGroupFooter = (bool)RowView["Grid_ShowGroupFooter"];
            ShowFilterPanel = (bool)RowView["Grid_ShowFilterPanel"];
            ShowIndicator = (bool)RowView["Grid_ShowIndicator"];
            ShowHorzLines = (bool)RowView["Grid_ShowHorzLines"];
            ShowVertLines = (bool)RowView["Grid_ShowVertLines"];
            SaveLayout = (CDefaultYesNo)((byte)RowView["Grid_SaveLayout"]);
            ShowPreview = (bool)RowView["Grid_ShowPreview"];
            PreviewFieldNo = (int)RowView["Grid_PreviewFieldNo"];
        }
    }
}
