/*
 * Holds one parameter item's value and, on every assignment, reshapes it to the item's value type.
 * Single values are unwrapped from arrays. List values become arrays, and Range values become
 * two-element arrays. Anything missing or of an unsuitable type becomes the item's empty value.
 */
using System;
using Framework.Utils;

namespace Framework.Project.Info
{
  public class CParameterItemValue : CObjectBase
  {
    protected CParameterItemInfo FItem = null;
    public CParameterItemInfo Item
    {
      get { return FItem; }
      set { FItem = value; }
    }

    protected object FValue = null;
    public object Value
    {
      get { return FValue; }
      // Each assignment runs CorrectValue, which may assign Value again and so correct the result
      // once more.
      set 
      {
        FValue = value;
        CorrectValue();
      }
    }

    protected bool FValueAssigned = false;
    public bool ValueAssigned
    {
      get { return FValueAssigned; }
      set { FValueAssigned = value; }
    }

    public CParameterItemValue() { }
    public CParameterItemValue(CParameterItemInfo Item, object Value = null)
      : this()
    {
      // Item is set before Value because CorrectValue reads Item.ValueType, so a null Item there
      // would throw.
      this.Item = Item;
      this.Value = Value;
    }

    public override string InternalToString()
    {
      if (Item != null)
        return Item + " = " + Value;
      else
        return base.InternalToString();
    }

    public void SetEmptyValue()
    {
      Value = Item.GetEmptyValue();
    }

    /// <summary>
    /// For Single, a suitable array such as {7, 8} becomes 7, and the re-entered setter then checks
    /// its type.
    /// </summary>
    public void CorrectValue()
    {
      System.Array Array;
      switch (Item.ValueType)
      {
        case CParameterValueType.Single:
          {
            if (CUtils.IsNull(Value))
              SetEmptyValue();
            else
              if (Value is Array)
              {
                Array = (Value as Array);
                if (!Item.IsSuitableArray(Array))
                  SetEmptyValue();
                else
                  Value = Array.GetValue(0);
              }
              else
                if (!Item.IsSimilarType(Value))
                  SetEmptyValue();
            break;
          }
        case CParameterValueType.Range:
        case CParameterValueType.List:
          {
            if (CUtils.IsNull(Value))
              SetEmptyValue();
            else
              if (Value is Array)
              {
                Array = (Value as Array);
                if (!Item.IsSuitableArray(Array))
                  SetEmptyValue();
                else
                  if (Item.ValueType == CParameterValueType.Range && Array.Length != 2)
                  {
                    // A Range array that is not two long is reshaped: {3} becomes {3, empty}, and
                    // {1, 2, 3} becomes {1, 2}.
                    var ValueArray = new Object[2];
                    ValueArray[0] = Array.GetValue(0);
                    ValueArray[1] = Array.Length > 1 ? Array.GetValue(1) : Item.GetEmptyValue(CParameterValueType.Single);
                    Value = ValueArray;
                  }
              }
              else
                if (!Item.IsSimilarType(Value))
                  SetEmptyValue();
                else
                  switch (Item.ValueType)
                  {
                    // A single Range value such as 5 becomes {5, empty}. A List value such as 5
                    // becomes {5}. The setter then checks the new array.
                    case CParameterValueType.Range:
                      {
                        var ValueArray = new Object[2];
                        ValueArray[0] = Value;
                        ValueArray[1] = Item.GetEmptyValue(CParameterValueType.Single);
                        Value = ValueArray;
                        break;
                      }
                    default:
                      {
                        var ValueArray = new Object[1];
                        ValueArray[0] = Value;
                        Value = ValueArray;
                        break;
                      }
                  }
            break;
          }
        // Other value types write the field directly, so the setter is not re-entered.
        default: FValue = Item.GetEmptyValue(); break;
      }
    }

    public CParameterItemValue Copy()
    {
      return CopyTo(new CParameterItemValue());
    }

    public CParameterItemValue CopyTo(CParameterItemValue Value)
    {
      // Item goes first for the same reason as in the constructor.
      Value.Item = Item;
      Value.Value = this.Value;
      return Value;
    }
  }
}
