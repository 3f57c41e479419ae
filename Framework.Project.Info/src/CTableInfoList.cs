/*
 * Extends a list of table descriptions with a sub-list, built on demand, that holds only the
 * tables whose Visual flag is false. The PhysicalTables getter creates that sub-list on first
 * access and hands it LoadPhysicalTables as its load handler, which fills it by scanning the
 * current entries of this list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Framework.Utils;
using Framework.Globalization;
using Framework.Data;

namespace Framework.Project.Info
{
  public class CTableInfoList : CDataObjectInfoList<CTableInfo>
  {
    #region PhysicalTables

    protected CNamedObjectList<CTableInfo> FPhysicalTables = null;

    public CTableInfoList()
      : base()
    {
    }

    public CTableInfoList(IEnumerable<CTableInfo> collection)
      : base(collection)
    {
    }

    public CTableInfoList(EventHandler OnLoadItems)
      : base(OnLoadItems)
    {
    }

    public CTableInfoList(CNoParamDelegate OwnerCallOnLoadItems)
      : base(OwnerCallOnLoadItems)
    {
    }

    public CTableInfoList(params CTableInfo[] Items)
      :base (Items)
    {
    }

    public CNamedObjectList<CTableInfo> PhysicalTables
    {
      get 
      {
        if( FPhysicalTables == null )
          FPhysicalTables = new CNamedObjectList<CTableInfo>(new EventHandler(LoadPhysicalTables));
        return FPhysicalTables; 
      }
    }

    /// <summary>
    /// Adds straight into FPhysicalTables, so it can run only after the PhysicalTables getter has
    /// created that list; tables with Visual set are skipped.
    /// </summary>
    public void LoadPhysicalTables(object sender, EventArgs e)
    {
      foreach (CTableInfo TableInfo in this)
        if( ! TableInfo.Visual )
          FPhysicalTables.Add(TableInfo);
    }

    #endregion PhysicalTables
  }
}
