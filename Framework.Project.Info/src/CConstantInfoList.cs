/*
 * Holds constant info items in a named list. Load first runs the base list's loading and then
 * calls Load on every item it contains, while the constructors only pass an initial collection or
 * a load callback on to the base list.
 */
using System;
using System.Collections.Generic;
using Framework.Serialization;
using Framework.Data;
using Framework.Utils;

namespace Framework.Project.Info
{
  public class CConstantInfoList : CNamedObjectList<CConstantInfo>
  {
    public CConstantInfoList()
      : base()
    {
    }
    public CConstantInfoList(IEnumerable<CConstantInfo> collection)
      : base(collection)
    {
    }
    public CConstantInfoList(EventHandler OnLoadItems)
      : base(OnLoadItems)
    {
    }
    public CConstantInfoList(CNoParamDelegate OwnerCallOnLoadItems)
      : base(OwnerCallOnLoadItems)
    {
    }

    public override void Load()
    {
      base.Load();
      // Items load only after base.Load returns, so each one sees whatever the list's own load
      // step has put in place.
      foreach (CConstantInfo Item in this) Item.Load();
    }
  }
}
