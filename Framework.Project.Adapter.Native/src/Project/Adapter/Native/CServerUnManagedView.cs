/*
 * Server data object whose ObjectInfo is read as CUnManagedViewInfo; the cast yields null for
 * other info types.
 */
using Framework.Project.Info;

namespace Framework.Project.Adapter.Native
{  
  public class CServerUnManagedView : CServerDataObject
  {
    public new CUnManagedViewInfo ObjectInfo { get{ return base.ObjectInfo as CUnManagedViewInfo; } set{ base.ObjectInfo = value; } }
  }
}
