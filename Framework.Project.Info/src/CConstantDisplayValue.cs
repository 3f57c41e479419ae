/*
 * Wraps a constant value so that lists show its caption; ToString reads Value.Caption, so the
 * wrapped value must not be null.
 */
using Framework.Utils;
using Framework.Globalization;
using Framework.Data;

namespace Framework.Project.Info
{
  #region CConstantDisplayValue

  public class CConstantDisplayValue
  {
    #region Value

    protected CConstantValue FValue = null;

    public CConstantDisplayValue(CConstantValue Value)
    {
      FValue = Value;
    }

    public CConstantValue Value
    {
      get { return FValue; }
    }

    public override string ToString()
    {
      return Value.Caption;
    }

    #endregion Value
  }

  #endregion CConstantDisplayValue
}
