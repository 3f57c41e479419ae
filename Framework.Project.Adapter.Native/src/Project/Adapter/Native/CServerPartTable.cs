using System.Data;
using System.ComponentModel;

using Framework.Project.Common;
using Framework.Project.Info;
using Framework.Project.Data;

namespace Framework.Project.Adapter.Native
{  
/// <summary>
/// One table of a part; the modified flags of all tables in the part live on the part's main table.
/// </summary>
public class CServerPartTable : CServerTable
{
  public new CPartTableInfo ObjectInfo { get{ return base.ObjectInfo as CPartTableInfo; } set{ base.ObjectInfo = value; } }
  
  protected CServerPart FPart = null;
  public CServerPart Part { get{ return FPart; } set{ FPart = value; } }

  public CServerPartTable() : base()
  {
    // Part tables start offline.
    Offline = true;
  }
  
  public override bool Modified
  { 
    get
    {
      // Tables other than the main one forward to it, so the part shares one modified state; Part
      // must be set first.
      if ( this == Part.MainTable )
        return base.Modified;
      else
        return Part.MainTable.Modified;
    }
    
    set
    {
      if ( this == Part.MainTable )
        base.Modified = value;
      else
        Part.MainTable.Modified = value;
    }
  }

  public override bool LastModified
  { 
    get
    {
      if ( this == Part.MainTable )
        return base.LastModified;
      else
        return Part.MainTable.LastModified;
    }
    
    set
    {
      if ( this == Part.MainTable )
        base.LastModified = value;
      else
        Part.MainTable.LastModified = value;
    }
  }
  
  /// <summary>
  /// Inside a part, a change to a non-visual field marks the whole part modified; visual field
  /// changes do not.
  /// </summary>
  public override void DataColumnChangedHandler(object sender, DataColumnChangeEventArgs e)
  {
    if ( Part != null )
    {
      CallDataColumnChangedEvent(sender, e);
      
      CFieldInfo fieldInfo = CProjectDataHelper.GetFieldInfo(e.Column);
      if ( !fieldInfo.Visual )
        SetAllModified();
    }
    else
      base.DataColumnChangedHandler(sender, e);
  }

  public override void ListChangedHandler(object sender, ListChangedEventArgs e)
  {
    // Inside a part the change is raised as an event instead of the base handling.
    if ( Part != null )
      CallListChangedEvent(sender, e);
    else
      base.ListChangedHandler(sender, e);
  }

  public override CRecordListFormBarManagerItems BarManagerItems
  {
    get
    {
      return ObjectInfo.TableInfo.FormInfo.BarManagerItems;
    }
  }

  /// <summary>
  /// Whether a toolbar or menu item may be used on the current row, before its own expressions
  /// are asked: the adapter's rule for part children and commands.
  /// </summary>
  public bool IsArrivalTreeItemEnabled(CArrivalTreeItemInfo ItemInfo)
  {
    return ProjectAdapter.GetPartChildOrCommandItemEnabled(ItemInfo, RowExists, IsNewActiveRowView(), true);
  }

  /// <summary>
  /// The same rule for a form button: one that opens a part child needs a saved row (and, when
  /// the child is bound by fields, a row at all), one whose command requires a record needs a
  /// saved row; both need the right on their object.
  /// </summary>
  public bool IsButtonEnabled(CPartFormButtonInfo ButtonInfo)
  {
    bool newRow = IsNewActiveRowView();

    if ( ButtonInfo.ObjectInfo is CPartChildObjectInfo )
      return ProjectAdapter.IsAccessible(ButtonInfo.ObjectInfo, true) && !newRow &&
        ( (ButtonInfo.ObjectInfo as CPartChildObjectInfo).FieldRelations.Count == 0 || RowExists );
    else if ( ButtonInfo.RequiresRecord )
      return ProjectAdapter.IsAccessible(ButtonInfo.ObjectInfo, true) && RowExists && !newRow;

    return true;
  }
}
}
