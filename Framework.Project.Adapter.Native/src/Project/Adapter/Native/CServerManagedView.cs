/*
 * Server data object whose ObjectInfo is read as CManagedViewInfo, null for other info types.
 */
using Framework.Project.Info;

namespace Framework.Project.Adapter.Native
{  
  public class CServerManagedView : CServerDataObject
  {
    public new CManagedViewInfo ObjectInfo { get{ return base.ObjectInfo as CManagedViewInfo; } set{ base.ObjectInfo = value; } }
  }
}
