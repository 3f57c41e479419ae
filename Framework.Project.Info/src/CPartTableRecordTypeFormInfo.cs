/*
 * Pairs a constant value with a part form. Both references start null and are plain properties
 * with no checks.
 */
namespace Framework.Project.Info
{
  public class CPartTableRecordTypeFormInfo
  {
    protected CConstantValue FConstantValue = null;
    public CConstantValue ConstantValue
    {
      get { return FConstantValue; }
      set { FConstantValue = value; }
    }

    protected CPartFormInfo FFormInfo = null;
    public CPartFormInfo FormInfo
    {
      get { return FFormInfo; }
      set { FFormInfo = value; }
    }

    public CPartTableRecordTypeFormInfo() { }

  }
}
