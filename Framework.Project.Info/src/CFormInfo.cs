/*
 * Holds the settings of a form: the desktop and web classes it maps to, which bars to create,
 * window behaviour and size limits, and three-state flags for saving the form's location, size and
 * control layouts. LoadFromRow fills these settings from a DataRowView of Form_ columns, and
 * CopyTo writes them onto another instance. The Can properties combine each three-state flag with
 * the matching project-wide setting, which they reach through Owner. Owner must therefore be set
 * before those properties, ProjectInfo or LoadFromRow are used. Two generic subclasses build on
 * this: one adds bar manager items loaded from the same row, the other adds arrival trees, flags
 * for child-object and command entries, and a toolbar list that is built when first needed.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Framework;
using Framework.Utils;
using Framework.Data;
using Framework.Serialization;
using Framework.Project.Info;

namespace Framework.Project.Info
{
	/// <summary>
	/// Each setting lives in a protected F-prefixed field behind a plain property, so subclasses
	/// can read or set the fields directly. The initializers below give the values a form has
	/// before LoadFromRow runs.
	/// </summary>
	public class CFormInfo : CExplanationedObject, IProjectContainer
	{
	    /// <summary>
	    /// Size, MaximumSize and MinimumSize start as Size.Empty (0 x 0) until they are set or
	    /// loaded. CanSetSizeToMinimumSize treats an empty Size as no size given.
	    /// </summary>
	    protected Size FSize;
	    protected Size FMaximumSize;
	    protected Size FMinimumSize;
	    /// <summary>
	    /// Owner is null after the parameterless constructor. ProjectInfo, the Can properties and
	    /// LoadFromRow all dereference it, so they throw NullReferenceException while it stays
	    /// null.
	    /// </summary>
	    protected IProjectContainer FOwner = null;
        /// <summary>
        /// Both ClassInfo objects are created by the constructor, and their properties have no
        /// setters. CopyTo and LoadFromRow therefore change the members of these objects rather
        /// than replacing them.
        /// </summary>
        protected CClassInfo FClassInfo = null;
        protected CClassInfo FWebClassInfo = null;
        protected bool FCreateMenu = true;
        protected bool FCreateToolbar = true;
        protected bool FCreateStatusbar = true;
        protected bool FCreateContextMenu = true;
        protected CFormDisplayType FDisplayType = CFormDisplayType.MdiChild;
        protected bool FTopMost = false;
        protected bool FShowInTaskbar = false;
        protected bool FShowIcon = true;
        protected bool FMaximizeBox = true;
        protected bool FMinimizeBox = true;
        protected FormBorderStyle FBorderStyle = FormBorderStyle.Sizable;
        protected FormWindowState FWindowState = FormWindowState.Normal;
        protected FormStartPosition FStartPosition = FormStartPosition.WindowsDefaultLocation;
        /// <summary>
        /// The CDefaultYesNo fields start at Default, and the Can properties check them against the
        /// project-wide settings.
        /// </summary>
        protected CDefaultYesNo FSetSizeToMinimumSize = CDefaultYesNo.Default;
	    protected CDefaultYesNo FSaveLocation = CDefaultYesNo.Default;
	    protected CDefaultYesNo FSaveSize = CDefaultYesNo.Default;
	    protected CDefaultYesNo FSaveControlLayouts = CDefaultYesNo.Default;

        public CFormInfo()
        {
            FClassInfo = new CClassInfo();
            FWebClassInfo = new CClassInfo();
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so both ClassInfo objects exist before
        /// Owner is assigned.
        /// </summary>
        public CFormInfo(IProjectContainer Owner) : this()
        {
            this.Owner = Owner;
        }

        #region Properties

        public IProjectContainer Owner
        {
            get { return FOwner; }
            set { FOwner = value; }
        }

        /// <summary>
        /// Passes straight through to Owner, so reading it throws while Owner is null.
        /// </summary>
        public CProjectInfo ProjectInfo
        {
            get { return Owner.ProjectInfo; }
        }

        public CClassInfo ClassInfo
        {
            get { return FClassInfo; }
        }

        public CClassInfo WebClassInfo
        {
            get { return FWebClassInfo; }
        }

        public bool CreateMenu
        {
            get { return FCreateMenu; }
            set { FCreateMenu = value; }
        }

        public bool CreateToolbar
        {
            get { return FCreateToolbar; }
            set { FCreateToolbar = value; }
        }

        public bool CreateStatusbar
        {
            get { return FCreateStatusbar; }
            set { FCreateStatusbar = value; }
        }

        public bool CreateContextMenu
        {
            get { return FCreateContextMenu; }
            set { FCreateContextMenu = value; }
        }

        public CFormDisplayType DisplayType
        {
            get { return FDisplayType; }
            set { FDisplayType = value; }
        }
        
        public bool TopMost
        {
            get { return FTopMost; }
            set { FTopMost = value; }
        }

        public bool ShowInTaskbar
        {
            get { return FShowInTaskbar; }
            set { FShowInTaskbar = value; }
        }

        public bool ShowIcon
        {
            get { return FShowIcon; }
            set { FShowIcon = value; }
        }

        public bool MaximizeBox
        {
            get { return FMaximizeBox; }
            set { FMaximizeBox = value; }
        }

        public bool MinimizeBox
        {
            get { return FMinimizeBox; }
            set { FMinimizeBox = value; }
        }

        public FormBorderStyle BorderStyle
        {
        	get { return FBorderStyle; }
        	set { FBorderStyle = value; }
        }

        /// <summary>
        /// True only for the two resizable border styles, Sizable and SizableToolWindow. Every
        /// fixed style and None give false.
        /// </summary>
        public bool SizeableBorderStyle
        {
        	get 
        	{ 
        	    return 
        	        BorderStyle == FormBorderStyle.Sizable ||
        	        BorderStyle == FormBorderStyle.SizableToolWindow;
        	}
        }

        public FormWindowState WindowState
        {
        	get { return FWindowState; }
        	set { FWindowState = value; }
        }

        public FormStartPosition StartPosition
        {
        	get { return FStartPosition; }
        	set { FStartPosition = value; }
        }

		public Size Size
		{
			get { return FSize; }
			set { FSize = value; }
		}

		public Size MaximumSize
		{
			get { return FMaximumSize; }
			set { FMaximumSize = value; }
		}

		public Size MinimumSize
		{
			get { return FMinimumSize; }
			set { FMinimumSize = value; }
		}

		public CDefaultYesNo SetSizeToMinimumSize
		{
			get { return FSetSizeToMinimumSize; }
			set { FSetSizeToMinimumSize = value; }
		}

		public CDefaultYesNo SaveLocation
		{
			get { return FSaveLocation; }
			set { FSaveLocation = value; }
		}

		public CDefaultYesNo SaveSize
		{
			get { return FSaveSize; }
			set { FSaveSize = value; }
		}

		public CDefaultYesNo SaveControlLayouts
		{
			get { return FSaveControlLayouts; }
			set { FSaveControlLayouts = value; }
		}

        /// <summary>
        /// Short-circuits on an empty Size: with a 0 x 0 Size the result is false, and neither the
        /// flag nor Owner is consulted. Otherwise the form's SetSizeToMinimumSize flag goes to
        /// CProjectInfoHelper.CheckDefaultYesNo together with the project's
        /// SetFormSizeToMinimumSize.
        /// </summary>
        public bool CanSetSizeToMinimumSize
        {
        	get { return !Size.IsEmpty && CProjectInfoHelper.CheckDefaultYesNo(SetSizeToMinimumSize, Owner.ProjectInfo.SetFormSizeToMinimumSize); }
        }

        /// <summary>
        /// Forms that are CPartFormInfo instances are checked against the project's part-form
        /// setting, and every other form against the record-list form setting. CanSaveSize and
        /// CanSaveControlLayouts below choose their project setting the same way.
        /// </summary>
        public bool CanSaveLocation
        {
            get { return CProjectInfoHelper.CheckDefaultYesNo(SaveLocation, this is CPartFormInfo ? Owner.ProjectInfo.SavePartFormLocation : Owner.ProjectInfo.SaveRecordListFormLocation); }
        }

        public bool CanSaveSize
        {
            get { return CProjectInfoHelper.CheckDefaultYesNo(SaveSize, this is CPartFormInfo ? Owner.ProjectInfo.SavePartFormSize : Owner.ProjectInfo.SaveRecordListFormSize); }
        }

        public bool CanSaveControlLayouts
        {
            get { return CProjectInfoHelper.CheckDefaultYesNo(SaveControlLayouts, this is CPartFormInfo ? Owner.ProjectInfo.SavePartFormControlLayouts : Owner.ProjectInfo.SaveRecordListFormControlLayouts); }
        }

		#endregion

		#region Copy

		/// <summary>
		/// Copies the base members and then every setting of this level onto Value, and returns
		/// Value so calls can be chained. The ClassInfo objects themselves are not shared: their
		/// LibraryInfo and ClassName are written into Value's own ClassInfo and WebClassInfo. Owner
		/// is not assigned, so Value keeps its own owner.
		/// </summary>
		public CFormInfo CopyTo(CFormInfo Value)
		{
			base.CopyTo(Value);
			Value.ClassInfo.LibraryInfo = ClassInfo.LibraryInfo;
            Value.ClassInfo.ClassName = ClassInfo.ClassName;
            Value.WebClassInfo.LibraryInfo = WebClassInfo.LibraryInfo;
            Value.WebClassInfo.ClassName = WebClassInfo.ClassName;
			Value.CreateMenu = CreateMenu;
			Value.CreateToolbar = CreateToolbar;
			Value.CreateContextMenu = CreateContextMenu;
			Value.CreateStatusbar = CreateStatusbar;
			Value.DisplayType = DisplayType;
			Value.TopMost = TopMost;
			Value.ShowInTaskbar = ShowInTaskbar;
			Value.ShowIcon = ShowIcon;
			Value.MaximizeBox = MaximizeBox;
			Value.MinimizeBox = MinimizeBox;
			Value.BorderStyle = BorderStyle;
			Value.WindowState = WindowState;
			Value.StartPosition = StartPosition;
			Value.Size = Size;
			Value.MaximumSize = MaximumSize;
			Value.MinimumSize = MinimumSize;
			Value.SetSizeToMinimumSize = SetSizeToMinimumSize;
			Value.SaveLocation = SaveLocation;
			Value.SaveSize = SaveSize;
			Value.SaveControlLayouts = SaveControlLayouts;
			return Value;
		}

        #endregion

        #region Load

        /// <summary>
        /// Reads one row of Form_ columns. Each cast unboxes, so a column must hold exactly the
        /// type it is cast to (int, bool, string or byte); a DBNull or a value of another type
        /// raises InvalidCastException.
        /// </summary>
        public override void LoadFromRow(DataRowView RowView)
        {
            // A library number of 0 means no library: the lookup is skipped and
            // ClassInfo.LibraryInfo keeps its current value. Any other number must resolve through
            // the project's Libraries. If it does not, a CProjectException naming the project, the
            // owner type and the number is thrown, and the remaining columns are not read.
            if ((int)RowView["Form_LibraryNo"] != 0)
            {
                ClassInfo.LibraryInfo = Owner.ProjectInfo.Libraries.GetByNo((int)RowView["Form_LibraryNo"]);
                if (ClassInfo.LibraryInfo == null)
                    throw new CProjectException("Pencereye ait kütüphane bulunamadı !" + Environment.NewLine +
                        Owner.ProjectInfo.GetIdentifierMessage() + Environment.NewLine +
                        "ObjectType = " + Owner.GetType().Name + Environment.NewLine +
                        "Form_LibraryNo = " + RowView["Form_LibraryNo"]);
            }

            ClassInfo.ClassName = (string)RowView["Form_ClassName"];
            
            // The web class library follows the same rule. It is checked after ClassInfo.ClassName
            // has already been set, so a failure here leaves the form partly loaded.
            if ((int)RowView["Form_WebLibraryNo"] != 0)
            {
                WebClassInfo.LibraryInfo = Owner.ProjectInfo.Libraries.GetByNo((int)RowView["Form_WebLibraryNo"]);
                if (WebClassInfo.LibraryInfo == null)
                    throw new CProjectException("Web penceresine ait kütüphane bulunamadı !" + Environment.NewLine +
                        Owner.ProjectInfo.GetIdentifierMessage() + Environment.NewLine +
                        "ObjectType = " + Owner.GetType().Name + Environment.NewLine +
                        "Form_WebLibraryNo = " + RowView["Form_WebLibraryNo"]);
            }

            WebClassInfo.ClassName = (string)RowView["Form_WebClassName"];
            
			CreateMenu = (bool)RowView["Form_CreateMenu"];
			CreateToolbar = (bool)RowView["Form_CreateToolbar"];
			CreateContextMenu = (bool)RowView["Form_CreateContextMenu"];
			CreateStatusbar = (bool)RowView["Form_CreateStatusbar"];
			// Enum columns are stored as bytes. The value is unboxed as Byte and then converted,
			// so a stored 4 in Form_BorderStyle becomes FormBorderStyle.Sizable. There is no range
			// check, so an unknown byte yields an enum value that has no name.
			DisplayType = (CFormDisplayType)(Byte)RowView["Form_DisplayType"];
			TopMost = (bool)RowView["Form_TopMost"];
			ShowInTaskbar = (bool)RowView["Form_ShowInTaskbar"];
			ShowIcon = (bool)RowView["Form_ShowIcon"];
			MaximizeBox = (bool)RowView["Form_MaximizeBox"];
			MinimizeBox = (bool)RowView["Form_MinimizeBox"];
			BorderStyle = (FormBorderStyle)(Byte)RowView["Form_BorderStyle"];
			WindowState = (FormWindowState)(Byte)RowView["Form_WindowState"];
			StartPosition = (FormStartPosition)(Byte)RowView["Form_StartPosition"];
			// Width and height are kept in separate int columns. A 0 x 0 pair makes Size empty,
			// which turns CanSetSizeToMinimumSize off.
			Size = new Size((int)RowView["Form_Width"], (int)RowView["Form_Height"]);
			MaximumSize = new Size((int)RowView["Form_MaximumWidth"], (int)RowView["Form_MaximumHeight"]);
			MinimumSize = new Size((int)RowView["Form_MinimumWidth"], (int)RowView["Form_MinimumHeight"]);
			SetSizeToMinimumSize = (CDefaultYesNo)(Byte)RowView["Form_SetSizeToMinimumSize"];
			SaveLocation = (CDefaultYesNo)(Byte)RowView["Form_SaveLocation"];
			SaveSize = (CDefaultYesNo)(Byte)RowView["Form_SaveSize"];
			SaveControlLayouts = (CDefaultYesNo)(Byte)RowView["Form_SaveControlLayouts"];
        }

        #endregion
	}

    /// <summary>
    /// Adds a set of bar manager items. The new() constraint lets the field initializer create the
    /// set, so it exists as soon as the form is constructed.
    /// </summary>
    public class CFormInfo<TBarManagerItems> : CFormInfo
        where TBarManagerItems : CBarManagerItemsBase, new()
    {
        protected TBarManagerItems FBarManagerItems = new TBarManagerItems();

        public CFormInfo()
        {
        }

        public CFormInfo(IProjectContainer Owner)
            : this()
        {
            this.Owner = Owner;
        }

        public TBarManagerItems BarManagerItems
        {
            get { return FBarManagerItems; }
        }

        #region Load

        /// <summary>
        /// Loads the base form settings first, then lets the bar manager items read their own
        /// columns from the same row. If the base load throws, the items are not loaded.
        /// </summary>
        public override void LoadFromRow(DataRowView RowView)
        {
            base.LoadFromRow(RowView);
            BarManagerItems.LoadFromRow(RowView);
        }

        #endregion
    }

    /// <summary>
    /// Adds arrival trees for the menu, toolbar, status bar and context menu, flags for
    /// child-object and command entries in each bar, and a toolbar list. TArrivalTree is
    /// constrained to a class, so the four tree fields start as null.
    /// </summary>
    public class CFormInfo<TBarManagerItems, TToolbar, TArrivalTree, TObjectType> : CFormInfo<TBarManagerItems>
        where TBarManagerItems : CBarManagerItemsBase, new()
        where TToolbar : CToolbarInfo<TArrivalTree, TObjectType>
        where TArrivalTree : CArrivalTreeInfo<TObjectType>
    {
        protected TArrivalTree FMenuArrivalTreeInfo = default(TArrivalTree);
        protected TArrivalTree FToolbarArrivalTreeInfo = default(TArrivalTree);
        protected TArrivalTree FStatusbarArrivalTreeInfo = default(TArrivalTree);
        protected TArrivalTree FContextMenuArrivalTreeInfo = default(TArrivalTree);
        protected bool FCreateChildObjectsMenu = true;
        protected bool FCreateChildObjectsToolbar = true;
        protected bool FCreateChildObjectsContextMenu = true;
        protected bool FCreateCommandsMenu = true;
        protected bool FCreateCommandsToolbar = true;
        protected bool FCreateCommandsContextMenu = true;
        /// <summary>
        /// Toolbars creates this list when it is first read. The constructor that takes
        /// OnLoadToolbars creates it at once so it can attach the load handler.
        /// </summary>
        protected CNamedObjectList<TToolbar> FToolbars = null;

        public CFormInfo()
        {
        }

        /// <summary>
        /// Reading Toolbars here builds the list, so OnLoadToolbars can be stored as its
        /// OnLoadItems handler. The parameterless constructor leaves the list unbuilt.
        /// </summary>
        public CFormInfo(IProjectContainer Owner, EventHandler OnLoadToolbars)
            : this()
        {
            this.Owner = Owner;
            Toolbars.OnLoadItems = OnLoadToolbars;
        }

        public TArrivalTree MenuArrivalTreeInfo
        {
            get { return FMenuArrivalTreeInfo; }
            set { FMenuArrivalTreeInfo = value; }
        }

        public TArrivalTree ToolbarArrivalTreeInfo
        {
            get { return FToolbarArrivalTreeInfo; }
            set { FToolbarArrivalTreeInfo = value; }
        }

        public TArrivalTree StatusbarArrivalTreeInfo
        {
            get { return FStatusbarArrivalTreeInfo; }
            set { FStatusbarArrivalTreeInfo = value; }
        }

        public TArrivalTree ContextMenuArrivalTreeInfo
        {
            get { return FContextMenuArrivalTreeInfo; }
            set { FContextMenuArrivalTreeInfo = value; }
        }

        public bool CreateChildObjectsMenu
        {
            get { return FCreateChildObjectsMenu; }
            set { FCreateChildObjectsMenu = value; }
        }

        public bool CreateChildObjectsToolbar
        {
            get { return FCreateChildObjectsToolbar; }
            set { FCreateChildObjectsToolbar = value; }
        }

        public bool CreateChildObjectsContextMenu
        {
            get { return FCreateChildObjectsContextMenu; }
            set { FCreateChildObjectsContextMenu = value; }
        }

        public bool CreateCommandsMenu
        {
            get { return FCreateCommandsMenu; }
            set { FCreateCommandsMenu = value; }
        }

        public bool CreateCommandsToolbar
        {
            get { return FCreateCommandsToolbar; }
            set { FCreateCommandsToolbar = value; }
        }

        public bool CreateCommandsContextMenu
        {
            get { return FCreateCommandsContextMenu; }
            set { FCreateCommandsContextMenu = value; }
        }

        /// <summary>
        /// Builds an empty list on first read, so in this class the getter does not return null.
        /// Because it is virtual, a subclass may return a different list.
        /// </summary>
        public virtual CNamedObjectList<TToolbar> Toolbars
        {
            get
            {
                if (FToolbars == null)
                    FToolbars = new CNamedObjectList<TToolbar>();
                return FToolbars;
            }
        }

        /// <summary>
        /// Works on the field rather than the Toolbars property. This way it does not build a list
        /// only to empty it, and it does not go through an override of Toolbars.
        /// </summary>
        public void ClearToolbars()
        {
            if (FToolbars != null)
                FToolbars.Clear();
        }

        #region Clear

        /// <summary>
        /// Virtual so that subclasses can clear further state; at this level it only empties the
        /// toolbar list.
        /// </summary>
        public virtual void Clear()
        {
            ClearToolbars();
        }

        #endregion

        #region Copy

        /// <summary>
        /// Overloads the base CopyTo with a more specific parameter type: it runs the base copy,
        /// then copies the arrival trees and flags. The trees are reference types, so Value ends up
        /// sharing the same tree objects. Neither the toolbars nor BarManagerItems are copied, and
        /// a call made through a CFormInfo-typed target reaches only the base copy.
        /// </summary>
        public CFormInfo<TBarManagerItems, TToolbar, TArrivalTree, TObjectType> CopyTo(CFormInfo<TBarManagerItems, TToolbar, TArrivalTree, TObjectType> Value)
        {
            base.CopyTo(Value);
            Value.MenuArrivalTreeInfo = MenuArrivalTreeInfo;
            Value.ToolbarArrivalTreeInfo = ToolbarArrivalTreeInfo;
            Value.StatusbarArrivalTreeInfo = StatusbarArrivalTreeInfo;
            Value.ContextMenuArrivalTreeInfo = ContextMenuArrivalTreeInfo;
            Value.CreateChildObjectsMenu = CreateChildObjectsMenu;
            Value.CreateChildObjectsToolbar = CreateChildObjectsToolbar;
            Value.CreateChildObjectsContextMenu = CreateChildObjectsContextMenu;
            Value.CreateCommandsMenu = CreateCommandsMenu;
            Value.CreateCommandsToolbar = CreateCommandsToolbar;
            Value.CreateCommandsContextMenu = CreateCommandsContextMenu;
            return Value;
        }

        #endregion
    }
}
