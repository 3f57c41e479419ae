/*
 * Part record-list form bar items with nothing added to the modifiable base.
 */
namespace Framework.Project.Info
{
  public class CPartRecordListFormBarManagerItems: CModifiableRecordListFormBarManagerItems
  {
    public CPartRecordListFormBarManagerItems(): base()
    {
    }
  }
}
