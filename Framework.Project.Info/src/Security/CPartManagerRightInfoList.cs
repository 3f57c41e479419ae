/*
 * Holds part manager right entries in an auto-loading list. Load first performs the base list load
 * and then calls Load on each entry, while the constructors only forward a collection or a load
 * callback to the base list.
 */
using System;
using System.Collections.Generic;
using Framework.Serialization;
using Framework.Utils;

namespace Framework.Project.Info.Security
{
  public class CPartManagerRightInfoList : CAutoLoadList<CPartManagerRightInfo>
  {
    public CPartManagerRightInfoList()
      : base()
    {
    }
    public CPartManagerRightInfoList(IEnumerable<CPartManagerRightInfo> collection)
      : base(collection)
    {
    }
    public CPartManagerRightInfoList(EventHandler OnLoadItems)
      : base(OnLoadItems)
    {
    }
    public CPartManagerRightInfoList(CNoParamDelegate OwnerCallOnLoadItems)
      : base(OwnerCallOnLoadItems)
    {
    }

    public override void Load()
    {
      base.Load();
      // Entries load only after base.Load, so per-entry loading follows the list's own load step.
      foreach (CPartManagerRightInfo Item in this) Item.Load();
    }
  }
}
