/*
 * Server data object whose ObjectInfo is read as CTableInfo, null for other info types.
 */
using Framework.Project.Info;

namespace Framework.Project.Adapter.Native
{  
  public class CServerTable : CServerDataObject
  {
    public new CTableInfo ObjectInfo { get{ return base.ObjectInfo as CTableInfo; } set{ base.ObjectInfo = value; } }
  }  
}
