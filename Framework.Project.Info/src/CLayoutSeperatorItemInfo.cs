/*
 * A layout separator item that adds nothing to the empty-space item it derives from except a
 * parameterless constructor.
 */
using Framework;
using Framework.Serialization;
using Framework.Utils;
using Framework.Data;
using Framework.Project.Info.Security;

namespace Framework.Project.Info
{
  public class CLayoutSeperatorItemInfo :CLayoutEmptySpaceItemInfo
  {
    public CLayoutSeperatorItemInfo()
      : base()
    {
    }
  }
}
