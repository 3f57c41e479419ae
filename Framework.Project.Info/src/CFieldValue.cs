/*
 * Pairs a field description with a value and can copy that pair into another instance.
 */
using System;
using System.Collections.Generic;

namespace Framework.Project.Info
{
  public class CFieldValue
  {
    public CFieldValue()
      : base()
    {
    }

    public CFieldValue(CFieldInfo FieldInfo, object Value)
      : this()
    {
      this.FieldInfo = FieldInfo;
      this.Value = Value;
    }

    protected CFieldInfo FFieldInfo = null;
    /// <summary>
    /// Holds a boxed integer 0, not null, until a value is set.
    /// </summary>
    protected object FValue = 0;

    public CFieldInfo FieldInfo
    {
      get { return FFieldInfo; }
      set { FFieldInfo = value; }
    }

    public object Value
    {
      get { return FValue; }
      set { FValue = value; }
    }

    /// <summary>
    /// Assigns both references into the target and returns it; the field info and the value object
    /// are shared, not cloned.
    /// </summary>
    public CFieldValue CopyTo(CFieldValue Value)
    {
      Value.FieldInfo = FieldInfo;
      Value.Value = this.Value;
      return Value;
    }

    public CFieldValue Copy()
    {
      return this.CopyTo(new CFieldValue());
    }
  }
}
