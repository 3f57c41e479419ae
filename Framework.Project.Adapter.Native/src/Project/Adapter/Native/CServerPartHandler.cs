/*
 * Abstract base for part-handling server objects; it adds no behaviour of its own.
 */
using Framework.Project.Info;

namespace Framework.Project.Adapter.Native
{
public abstract class CServerPartHandler : CServerDataObject
{
  protected CServerPartHandler() : base()
  {
  }
}
}
