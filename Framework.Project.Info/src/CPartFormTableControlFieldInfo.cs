/*
 * Describes a field inside a form's table control, records whether it was newly created, and
 * builds the prefix for its script method names.
 */
using System;

namespace Framework.Project.Info
{
  public class CPartFormTableControlFieldInfo : CPartFieldInfo
  {
    protected CPartFormTableControlInfo FControlInfo = null;
    public override CPartFormTableControlInfo ControlInfo
    {
      get { return FControlInfo; }
      set { FControlInfo = value; }
    }

    protected bool FCreatedNew = false;
    public bool CreatedNew
    {
      get { return FCreatedNew; }
      set { FCreatedNew = value; }
    }

    /// <summary>
    /// For form F, control C and field X, this gives "CPartFormTableControlFieldInfo_F_C_X_" before
    /// CorrectMethodName. It needs ControlInfo and its FormInfo set.
    /// </summary>
    public override string ExpressionMethodNamePrefix { get { return CScriptHelper.CorrectMethodName(typeof(CPartFormTableControlFieldInfo).Name + "_" + ControlInfo.FormInfo.Name + "_" + ControlInfo.Name + "_" + Name + "_"); } }

    public CPartFormTableControlFieldInfo() { }

    public CPartFormTableControlFieldInfo Copy()
    {
      return CopyTo(new CPartFormTableControlFieldInfo());
    }

    public CPartFormTableControlFieldInfo CopyTo(CPartFormTableControlFieldInfo Value)
    {
      base.CopyTo(Value);
      // The copy shares the same ControlInfo object rather than copying it.
      Value.ControlInfo = ControlInfo;
      Value.CreatedNew = CreatedNew;
      return Value;
    }

    public override string InternalToString()
    {
      if (ControlInfo != null)
        return CProjectInfoHelper.JoinObjectNames(ControlInfo.InternalToString(), Name);
      else
        return base.InternalToString();
    }
  }
}
