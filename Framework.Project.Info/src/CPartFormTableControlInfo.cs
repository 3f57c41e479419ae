/*
 * Describes how a part table is shown as a control on a part form. Name and Caption fall back to
 * the part table when left empty, and Fields follows the part table whenever PartTableInfo is
 * assigned. Boolean flags choose which toolbar, menu, buttons, editors and grid to create, and the
 * tri-state AllFields settings are pushed onto single fields by SetAllFieldsProperties. The owning
 * form for the table, the toolbar tree and the context-menu tree are looked up by number through
 * PartTableInfo.PartInfo. So PartTableInfo must be set before LoadFromRow or TableFormInfo is
 * used. LoadFromRow reads the row, resolves the arrival trees, then hands the same row to GridInfo
 * and BarManagerItems.
 */
#region Usings

using System;
using Framework.Utils;
using System.Data;

#endregion Usings

namespace Framework.Project.Info
{
    #region CPartFormTableControlInfo

    public class CPartFormTableControlInfo : CExplanationedObject
    {
        #region Constructors, Destructors, Initializers

            public CPartFormTableControlInfo()
                : base()
            {
            }

            public CPartFormTableControlInfo(CPartTableInfo PartTableInfo)
                : this()
            {
                this.PartTableInfo = PartTableInfo;
            }

        #endregion Constructors, Destructors, Initializers

        #region Properties
       
            #region Name

                /// <summary>
                /// An empty or null own name falls back to the part table's name. Because the
                /// setter stores the value as given, setting an empty string brings the fallback
                /// back.
                /// </summary>
                override public string Name
                {
                    get
                    {
                        if (String.IsNullOrEmpty(base.Name) && PartTableInfo != null)
                            return PartTableInfo.Name;
                        else
                            return base.Name;
                    }
                    set
                    {
                        base.Name = value;
                    }
                }

            #endregion Name

            #region Caption

                /// <summary>
                /// Works the same way as Name: an empty own caption shows the part table's caption.
                /// </summary>
                override public string Caption
                {
                    get
                    {
                        if (String.IsNullOrEmpty(base.Caption) && PartTableInfo != null)
                            return PartTableInfo.Caption;
                        else
                            return base.Caption;
                    }
                    set
                    {
                        base.Caption = value;
                    }
                }

            #endregion Caption

            #region FFormInfo

                protected CPartFormInfo FFormInfo = null;
                public CPartFormInfo FormInfo
                {
                    get
                    {
                        return FFormInfo;
                    }
                    set
                    {
                        FFormInfo = value;
                    }
                }

            #endregion FFormInfo

            #region FPartTableInfo

                protected CPartTableInfo FPartTableInfo = null;
                public CPartTableInfo PartTableInfo
                {
                    get
                    {
                        return FPartTableInfo;
                    }
                    set
                    {
                        // Assigning a part table also replaces Fields with that table's field
                        // list, and clearing it sets Fields to null. Setting Fields later
                        // overrides this until PartTableInfo is assigned again.
                        FPartTableInfo = value;
                        if (value == null)
                            Fields = null;
                        else
                            Fields = value.Fields;
                    }
                }

            #endregion FPartTableInfo

            #region FPartViewInfo

                protected CPartViewInfo FPartViewInfo = null;
                public CPartViewInfo PartViewInfo
                {
                    get
                    {
                        return FPartViewInfo;
                    }
                    set
                    {
                        FPartViewInfo = value;
                    }
                }

            #endregion FPartViewInfo

            #region FTableFormNo

                /// <summary>
                /// Zero means no form number has been given, and then TableFormInfo does not look
                /// anything up.
                /// </summary>
                protected int FTableFormNo = 0;
                public int TableFormNo
                {
                    get
                    {
                        return FTableFormNo;
                    }
                    set
                    {
                        FTableFormNo = value;
                    }
                }

            #endregion FTableFormNo

            #region FTableFormInfo

                protected CPartFormInfo FTableFormInfo = null;
                public CPartFormInfo TableFormInfo
                {
                    get
                    {
                        // The lookup runs only while nothing is cached and the number is non-zero.
                        // After a hit the result is cached, so changing TableFormNo later has no
                        // effect unless TableFormInfo is reset to null. This path needs
                        // PartTableInfo and its PartInfo.
                        if ( FTableFormInfo == null && TableFormNo != 0 )
                        {
                            FTableFormInfo = PartTableInfo.PartInfo.Forms.GetByNo( TableFormNo );
                            if ( FTableFormInfo == null )
                            {
                                // The message is chosen by No. When No is 0 it names the part
                                // table, and otherwise it names this control through
                                // GetIdentifierMessage, which needs FormInfo.
                                if ( No == 0 )
                                    throw new CProjectException( "Bölüm tablosuna ait bölüm penceresi bulunamadı !" + Environment.NewLine + PartTableInfo.GetIdentifierMessage() + Environment.NewLine + "FormNo = " + TableFormNo );
                                else
                                    throw new CProjectException( "Bölüm penceresi tablo kontrolüne ait bölüm penceresi bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "FormNo = " + TableFormNo );
                            }
                        }

                        return FTableFormInfo;
                    }
                    set
                    {
                        FTableFormInfo = value;
                    }
                }

            #endregion FTableFormInfo

            #region FFields

                protected CFieldInfoList FFields = null;
                public CFieldInfoList Fields
                {
                    get
                    {
                        return FFields;
                    }
                    set
                    {
                        FFields = value;
                    }
                }
	
            #endregion FFields

            #region FAllFieldsReadOnly

                /// <summary>
                /// Default leaves each field's own setting alone. Yes or No overrides it in
                /// SetAllFieldsProperties, and the other three AllFields settings work the same
                /// way.
                /// </summary>
                protected CDefaultYesNo FAllFieldsReadOnly = CDefaultYesNo.Default;
                public CDefaultYesNo AllFieldsReadOnly
                {
                    get
                    {
                        return FAllFieldsReadOnly;
                    }
                    set
                    {
                        FAllFieldsReadOnly = value;
                    }
                }

            #endregion FAllFieldsReadOnly

            #region FAllFieldsVisible

                protected CDefaultYesNo FAllFieldsVisible = CDefaultYesNo.Default;
                public CDefaultYesNo AllFieldsVisible
                {
                    get
                    {
                        return FAllFieldsVisible;
                    }
                    set
                    {
                        FAllFieldsVisible = value;
                    }
                }

            #endregion FAllFieldsVisible

            #region FAllFieldsCreateEditor

                protected CDefaultYesNo FAllFieldsCreateEditor = CDefaultYesNo.Default;
                public CDefaultYesNo AllFieldsCreateEditor
                {
                    get
                    {
                        return FAllFieldsCreateEditor;
                    }
                    set
                    {
                        FAllFieldsCreateEditor = value;
                    }
                }

            #endregion FAllFieldsCreateEditor

            #region FAllFieldsCreateRecordListEditor

                protected CDefaultYesNo FAllFieldsCreateRecordListEditor = CDefaultYesNo.Default;
                public CDefaultYesNo AllFieldsCreateRecordListEditor
                {
                    get
                    {
                        return FAllFieldsCreateRecordListEditor;
                    }
                    set
                    {
                        FAllFieldsCreateRecordListEditor = value;
                    }
                }

            #endregion FAllFieldsCreateRecordListEditor

            #region FCreateToolbar

                protected bool FCreateToolbar = true;
                public bool CreateToolbar
                {
                    get
                    {
                        return FCreateToolbar;
                    }
                    set
                    {
                        FCreateToolbar = value;
                    }
                }

            #endregion FCreateToolbar

            #region FCreateContextMenu

                protected bool FCreateContextMenu = true;
                public bool CreateContextMenu
                {
                    get
                    {
                        return FCreateContextMenu;
                    }
                    set
                    {
                        FCreateContextMenu = value;
                    }
                }

            #endregion FCreateContextMenu

            #region FCreateStandardButtons

                /// <summary>
                /// Buttons and editors are off by default, while the toolbar, context menu and grid
                /// are on.
                /// </summary>
                protected bool FCreateStandardButtons = false;
                public bool CreateStandardButtons
                {
                    get
                    {
                        return FCreateStandardButtons;
                    }
                    set
                    {
                        FCreateStandardButtons = value;
                    }
                }

            #endregion FCreateStandardButtons

            #region FCreateEditors

                protected bool FCreateEditors = false;
                public bool CreateEditors
                {
                    get
                    {
                        return FCreateEditors;
                    }
                    set
                    {
                        FCreateEditors = value;
                    }
                }

            #endregion FCreateEditors

            #region FCreateGrid

                protected bool FCreateGrid = true;
                public bool CreateGrid
                {
                    get
                    {
                        return FCreateGrid;
                    }
                    set
                    {
                        FCreateGrid = value;
                    }
                }

            #endregion FCreateGrid

            #region FGridType

                protected CPartTableGridType FGridType = CPartTableGridType.Grid;
                public CPartTableGridType GridType
                {
                    get
                    {
                        return FGridType;
                    }
                    set
                    {
                        FGridType = value;
                    }
                }
	
            #endregion FGridType

            #region IsEditorGridType, IsChooseGridType

                public bool IsEditorGridType
                {
                    get
                    {
                        // DropDownGrid counts both as an editor grid type and as a choose grid
                        // type. PopupChooseGrid counts only as an editor type, and ChooseGrid only
                        // as a choose type.
                        return ( GridType == CPartTableGridType.DropDownGrid || GridType == CPartTableGridType.PopupChooseGrid );
                    }
                }

                public bool IsChooseGridType
                {
                    get
                    {
                        return ( GridType == CPartTableGridType.ChooseGrid || GridType == CPartTableGridType.DropDownGrid );
                    }
                }

            #endregion IsEditorGridType, IsChooseGridType

            #region FGridSelectionType

                protected CGridSelectionType FGridSelectionType = CGridSelectionType.None;
                public CGridSelectionType GridSelectionType
                {
                    get
                    {
                        return FGridSelectionType;
                    }
                    set
                    {
                        FGridSelectionType = value;
                    }
                }

            #endregion FGridSelectionType

            #region CreateAnyControl

                public bool CreateAnyControl
                {
	                get
	                {
		                // Only buttons, editors and grid count here. A control with just a toolbar
		                // or a context menu turned on still gives false.
		                return ( CreateStandardButtons || CreateEditors || CreateGrid );
	                }
                }

            #endregion CreateAnyControl
            
            #region FGridInfo

                protected CGridInfo FGridInfo = new CGridInfo();
                public CGridInfo GridInfo
                {
                    get
                    {
                        return FGridInfo;
                    }
                }

            #endregion FGridInfo
            
            #region FBarManagerItems

                protected CPartFormChildTableBarManagerItems FBarManagerItems = null;
                public CPartFormChildTableBarManagerItems BarManagerItems
                {
                    get
                    {
                        // Created on first access, so this getter never returns null. LoadFromRow
                        // relies on that.
                        if ( FBarManagerItems == null )
                            FBarManagerItems = new CPartFormChildTableBarManagerItems();

                        return FBarManagerItems;
                    }
                }

            #endregion FBarManagerItems

            #region FToolbarArrivalTreeInfo

                protected CArrivalTreeInfo<CPartArrivalTreeItemObjectType> FToolbarArrivalTreeInfo = null;
                public CArrivalTreeInfo<CPartArrivalTreeItemObjectType> ToolbarArrivalTreeInfo
                {
                    get
                    {
                        return FToolbarArrivalTreeInfo;
                    }
                    set
                    {
                        FToolbarArrivalTreeInfo = value;
                    }
                }
	
            #endregion FToolbarArrivalTreeInfo

            #region FContextMenuArrivalTreeInfo

                protected CArrivalTreeInfo<CPartArrivalTreeItemObjectType> FContextMenuArrivalTreeInfo = null;
                public CArrivalTreeInfo<CPartArrivalTreeItemObjectType> ContextMenuArrivalTreeInfo
                {
                    get
                    {
                        return FContextMenuArrivalTreeInfo;
                    }
                    set
                    {
                        FContextMenuArrivalTreeInfo = value;
                    }
                }
	
            #endregion FContextMenuArrivalTreeInfo

            #region CanAdd

                public bool CanAdd
                {
                    get
                    {
                        // Adding needs the bar's Add flag and also a way to choose what to add: a
                        // choose relation or a constant field on the part table. PartTableInfo
                        // must be set.
                        return (
                                    BarManagerItems.Add &&
                                    (
                                        PartTableInfo.ChooseObjectRelationInfo != null ||
                                        PartTableInfo.ChooseConstantField != null
                                    )
                               );
                    }
                }

            #endregion CanAdd

            #region IsTableControl

                public bool IsTableControl
                {
                    get
                    {
                        // Any instance other than the part table's own ControlInfo counts as a
                        // table control.
                        return ( PartTableInfo.ControlInfo != this );
                    }
                }

            #endregion IsTableControl

        #endregion Properties

        #region Methods

            #region GetPrefix

                public string GetPrefix( CPartTableInfo TableInfo )
                {
                    // Example: a table control gets "tblcntrl". The part table's own control gets
                    // "chldtbl" when asked for another table, and an empty prefix when asked for
                    // its own PartTableInfo.
                    return IsTableControl ? "tblcntrl" : ( TableInfo != PartTableInfo ? "chldtbl" : "" );
                }

            #endregion GetPrefix

            #region GetScript

                public string GetScript()
                {
                    string Script = "";

                    // Field scripts are joined in list order. Fields must not be null, which holds
                    // once a part table has been assigned.
                    foreach ( CFieldInfo FieldInfo in Fields )
                        Script += FieldInfo.GetScript();

                    return Script;
                }

            #endregion GetScript

            #region InternalToString

                public override string InternalToString()
                {
                    // The form takes precedence and is joined with this control's own name.
                    // Without a form the part table's text is used, and the base text only when
                    // both are missing.
                    if ( FormInfo != null )
                        return CProjectInfoHelper.JoinObjectNames( FormInfo.InternalToString(), base.InternalToString() );
                    else if ( PartTableInfo != null )
                        return PartTableInfo.InternalToString();

                    return base.InternalToString();
                }

            #endregion InternalToString

            #region Clear

                public void ClearFields()
                {
                    // When Fields was taken from PartTableInfo, this empties that same list
                    // object. Fields being null is skipped.
                    if ( FFields != null )
                        FFields.Clear();
                }
                
                public void Clear()
                {
	                ClearFields();
                }

            #endregion Clear

            #region GetIdentifierMessage

                public string GetIdentifierMessage()
                {
                    // FormInfo must be set, because its identifier is used as the first line of
                    // the message.
                    return FormInfo.GetIdentifierMessage() + Environment.NewLine + "ControlName = " + Name;
                }

            #endregion GetIdentifierMessage

            public CPartFormStandardButtonInfo GetStandardCommand( CPartFormStandardCommandType CommandType )
            {
                // A new button description is built on each call and is not stored.
                return new CPartFormStandardButtonInfo( this, CommandType );
            }
        
            public void SetAllFieldsProperties( CFieldInfo FieldInfo )
            {
                // An explicit Yes or No also sets the read-only expression to empty, so the fixed
                // value is not overridden by an expression. Example: with AllFieldsReadOnly = No,
                // a field that had an expression ends up with ReadOnly false and no expression.
                if ( AllFieldsReadOnly != CDefaultYesNo.Default )
                {
                    FieldInfo.ReadOnly = ( AllFieldsReadOnly == CDefaultYesNo.Yes );
                    FieldInfo.ReadOnlyExpression = CExpressionInfo.Empty;
                }

                if ( AllFieldsVisible != CDefaultYesNo.Default )
                {
                    FieldInfo.Visible = ( AllFieldsVisible == CDefaultYesNo.Yes );
                    FieldInfo.VisibleExpression = CExpressionInfo.Empty;
                }

                // The editor settings have no expression counterpart, so only the flag is set.
                if ( AllFieldsCreateEditor != CDefaultYesNo.Default )
                    FieldInfo.CreateEditor = ( AllFieldsCreateEditor == CDefaultYesNo.Yes );

                if ( AllFieldsCreateRecordListEditor != CDefaultYesNo.Default )
                    FieldInfo.RecordListCreateEditor = ( AllFieldsCreateRecordListEditor == CDefaultYesNo.Yes );
            }
        
            #region LoadFromRow
                
                public override void LoadFromRow( DataRowView RowView )
                {
                    // The base part is read first. The No check below uses whatever value No has
                    // at that point.
                    base.LoadFromRow( RowView );

                    // The form number is read from FormNo when No is 0, and from TableFormNo
                    // otherwise. Only the number is stored here, and the form itself is found
                    // later by TableFormInfo.
                    if ( No == 0 )
                        TableFormNo = (int)RowView["FormNo"];
                    else
                        TableFormNo = (int)RowView["TableFormNo"];

                    // Enum columns are unboxed as byte before the cast, so a column of another
                    // integer type throws.
                    AllFieldsReadOnly = (CDefaultYesNo)(byte)RowView["AllFieldsReadOnly"];
                    AllFieldsVisible = (CDefaultYesNo)(byte)RowView["AllFieldsVisible"];
                    AllFieldsCreateEditor = (CDefaultYesNo)(byte)RowView["AllFieldsCreateEditor"];
                    AllFieldsCreateRecordListEditor = (CDefaultYesNo)(byte)RowView["AllFieldsCreateRecordListEditor"];
                    CreateToolbar = (bool)RowView["CreateToolbar"];
                    CreateContextMenu = (bool)RowView["CreateContextMenu"];
                    CreateStandardButtons = (bool)RowView["CreateStandardButtons"];
                    CreateEditors = (bool)RowView["CreateEditors"];
                    CreateGrid = (bool)RowView["CreateGrid"];
                    GridType = (CPartTableGridType)(byte)RowView["GridType"];
                    GridSelectionType = (CGridSelectionType)(byte)RowView["GridSelectionType"];

                    // A tree number of 0 means no toolbar tree, and the property stays as it was.
                    // Any other number must resolve in PartInfo.ArrivalTrees, otherwise loading
                    // stops with a CProjectException that names the part table and the number.
                    if ( (int)RowView["ToolbarArrivalTreeNo"] != 0 )
                    {
                        ToolbarArrivalTreeInfo = PartTableInfo.PartInfo.ArrivalTrees.GetByNo( (int)RowView["ToolbarArrivalTreeNo"] );
                        if ( ToolbarArrivalTreeInfo == null )
                            throw new CProjectException( "Bölüm penceresi tablo kontrolü araç çubuğuna ait erişim ağacı bulunamadı !" + Environment.NewLine + PartTableInfo.GetIdentifierMessage() + Environment.NewLine + "ToolbarArrivalTreeNo = " + RowView["ToolbarArrivalTreeNo"] );
                    }

                    // Follows the same rule as the toolbar tree: 0 skips the lookup, and an
                    // unknown number throws.
                    if ( (int)RowView["ContextMenuArrivalTreeNo"] != 0 )
                    {
                        ContextMenuArrivalTreeInfo = PartTableInfo.PartInfo.ArrivalTrees.GetByNo( (int)RowView["ContextMenuArrivalTreeNo"] );
                        if ( ContextMenuArrivalTreeInfo == null )
                            throw new CProjectException( "Bölüm penceresi tablo kontrolü kontekst menüsüne ait erişim ağacı bulunamadı !" + Environment.NewLine + PartTableInfo.GetIdentifierMessage() + Environment.NewLine + "ContextMenuArrivalTreeNo = " + RowView["ContextMenuArrivalTreeNo"] );
                    }
                    
                    // The grid settings and bar items are read from the same row, so the row must
                    // also carry their columns.
                    GridInfo.LoadFromRow( RowView );
                    BarManagerItems.LoadFromRow( RowView );
                }
                
            #endregion LoadFromRow

        #endregion Methods
    }

    #endregion CPartFormTableControlInfo
}
