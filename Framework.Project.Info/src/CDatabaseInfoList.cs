/*
 * Holds database info items in a named list, loads each item after the base list load, and can
 * pick out the databases flagged as data file owners.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Framework.Serialization;
using Framework.Utils;
using Framework.Data;

namespace Framework.Project.Info
{
  public class CDatabaseInfoList : CNamedObjectList<CDatabaseInfo>
  {
    public CDatabaseInfoList()
      : base()
    {
    }
    public CDatabaseInfoList(EventHandler OnLoadItems)
      : base(OnLoadItems)
    {
    }
    public CDatabaseInfoList(CNoParamDelegate OwnerCallOnLoadItems)
      : base(OwnerCallOnLoadItems)
    {
    }
    /// <summary>
    /// Returns a new array of every database whose DataFileOwner flag is set, in list order; an
    /// empty list or no flagged entry gives an empty array, never null.
    /// </summary>
    public CDatabaseInfo[] GetDataFileOwnerDatabases()
    {
      List<CDatabaseInfo> Result = new List<CDatabaseInfo>();
      foreach (CDatabaseInfo DatabaseInfo in this)
        if (DatabaseInfo.DataFileOwner)
          Result.Add(DatabaseInfo);
      return Result.ToArray();
    }

    public override void Load()
    {
      base.Load();
      // Each item loads only after base.Load has finished the list's own load step.
      foreach (CDatabaseInfo Item in this) Item.Load();
    }
  }
}
