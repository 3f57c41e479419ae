/*
 * Server data object whose ObjectInfo is read as CProcedureInfo; the cast yields null for other
 * info types.
 */
using System.Data.Common;

using Framework.Project.Info;

namespace Framework.Project.Adapter.Native
{  
  public class CServerProcedure : CServerDataObject
  {
    public new CProcedureInfo ObjectInfo { get{ return base.ObjectInfo as CProcedureInfo; } set{ base.ObjectInfo = value; } }
  }  
}
