/*
 * Holds one condition entry made of an item type, a field, a compare operator, a value and an
 * active flag, and keeps these consistent with each other. Setting ItemType, FieldInfo, Operator
 * or Value starts a chain of corrections. The operator is reset to the field data type's default
 * when that type doesn't allow it. The value is converted, wrapped into or taken out of an array,
 * or replaced by an empty value so it fits the operator and ValueType. SuspendCorrections turns
 * the chain off so several properties can be set together and corrected once, as the full
 * constructor and CopyTo do. Create builds an item and attaches it to a group or to the condition,
 * and the display methods build text from the field caption, the operator's format text and the
 * value.
 */
using System;
using System.Xml.Serialization;
using Framework.Utils;
using Framework.Data;
using Framework.Serialization;
using Framework.Globalization;

namespace Framework.Project.Info
{
    public class CConditionItemInfo : CBaseConditionItemInfo
    {
        public CConditionItemInfo()
        {}
        
        /// <summary>
        /// Every constructor except the parameterless one ends up here. Properties are assigned
        /// with corrections suspended, so each setter only stores. CorrectOperator then runs before
        /// CorrectValue, because the value's shape (single value or array) depends on the final
        /// operator. ItemType is assigned after FieldInfo, and its setter clears the field for item
        /// types without one even while suspended, so a field passed with such a type is dropped.
        /// </summary>
        public CConditionItemInfo(CConditionInfo ConditionInfo, CConditionGroupInfo Parent, CConditionItemType ItemType, CFieldInfo FieldInfo, CCompareOperator Operator, object Value, bool Active) : this()
        {
            SuspendCorrections = true;
            try
            {
                this.ConditionInfo = ConditionInfo;
                this.Parent = Parent;
                this.FieldInfo = FieldInfo;
                this.ItemType = ItemType;
                this.Operator = Operator;
                this.Value = Value;
                this.Active = Active;
                CorrectOperator();
                CorrectValue();
            }
            finally
            {
                // Reset in finally, so an exception during correction doesn't leave later setters
                // without their corrections.
                SuspendCorrections = false;
            }
        }

        /// <summary>
        /// The remaining overloads fill in defaults and chain down to the full constructor:
        /// Operator Equal, Active true, ItemType Normal, and null for an omitted condition or
        /// parent.
        /// </summary>
        public CConditionItemInfo(CConditionInfo ConditionInfo, CConditionGroupInfo Parent, CConditionItemType ItemType, CFieldInfo FieldInfo, CCompareOperator Operator, object Value) : this(ConditionInfo, Parent, ItemType, FieldInfo, Operator, Value, true)
        {}

        public CConditionItemInfo(CConditionInfo ConditionInfo, CConditionGroupInfo Parent, CConditionItemType ItemType, CFieldInfo FieldInfo, object Value) : this(ConditionInfo, Parent, ItemType, FieldInfo, CCompareOperator.Equal, Value)
        {}

        public CConditionItemInfo(CConditionInfo ConditionInfo, CConditionItemType ItemType, CFieldInfo FieldInfo, CCompareOperator Operator, object Value) : this(ConditionInfo, null, ItemType, FieldInfo, Operator, Value)
        {}

        public CConditionItemInfo(CConditionInfo ConditionInfo, CConditionItemType ItemType, CFieldInfo FieldInfo, object Value) : this(ConditionInfo, ItemType, FieldInfo, CCompareOperator.Equal, Value)
        {}

        public CConditionItemInfo(CConditionInfo ConditionInfo, CConditionGroupInfo Parent, CFieldInfo FieldInfo, CCompareOperator Operator, object Value, bool Active) : this(ConditionInfo, Parent, CConditionItemType.Normal, FieldInfo, Operator, Value, Active)
        {}

        public CConditionItemInfo(CConditionInfo ConditionInfo, CConditionGroupInfo Parent, CFieldInfo FieldInfo, CCompareOperator Operator, object Value) : this(ConditionInfo, Parent, FieldInfo, Operator, Value, true)
        {}

        public CConditionItemInfo(CConditionInfo ConditionInfo, CFieldInfo FieldInfo, CCompareOperator Operator, object Value) : this(ConditionInfo, null, FieldInfo, Operator, Value)
        {}

        /// <summary>
        /// For a Normal item, CorrectValue replaces the null value with the operator's empty value,
        /// for example a two-element array for Between.
        /// </summary>
        public CConditionItemInfo(CConditionInfo ConditionInfo, CFieldInfo FieldInfo, CCompareOperator Operator) : this(ConditionInfo, FieldInfo, Operator, null)
        {}

        public CConditionItemInfo(CConditionInfo ConditionInfo, CFieldInfo FieldInfo, object Value) : this(ConditionInfo, FieldInfo, CCompareOperator.Equal, Value)
        {}

        public CConditionItemInfo(CConditionGroupInfo Parent, CConditionItemType ItemType, CFieldInfo FieldInfo, CCompareOperator Operator, object Value, bool Active) : this(null, Parent, ItemType, FieldInfo, Operator, Value, Active)
        {}

        public CConditionItemInfo(CConditionGroupInfo Parent, CConditionItemType ItemType, CFieldInfo FieldInfo, CCompareOperator Operator, object Value) : this(null, Parent, ItemType, FieldInfo, Operator, Value)
        {}

        public CConditionItemInfo(CConditionGroupInfo Parent, CConditionItemType ItemType, CFieldInfo FieldInfo, object Value) : this(null, Parent, ItemType, FieldInfo, Value)
        {}

        public CConditionItemInfo(CConditionItemType ItemType, CFieldInfo FieldInfo, CCompareOperator Operator, object Value) : this((CConditionInfo)null, ItemType, FieldInfo, Operator, Value)
        {}

        public CConditionItemInfo(CConditionItemType ItemType, CFieldInfo FieldInfo, object Value) : this((CConditionInfo)null, ItemType, FieldInfo, Value)
        {}

        public CConditionItemInfo(CConditionGroupInfo Parent, CFieldInfo FieldInfo, CCompareOperator Operator, object Value, bool Active) : this(null, Parent, FieldInfo, Operator, Value, Active)
        {}

        public CConditionItemInfo(CConditionGroupInfo Parent, CFieldInfo FieldInfo, CCompareOperator Operator, object Value) : this(null, Parent, FieldInfo, Operator, Value)
        {}

        public CConditionItemInfo(CFieldInfo FieldInfo, CCompareOperator Operator, object Value) : this((CConditionInfo)null, FieldInfo, Operator, Value)
        {}

        public CConditionItemInfo(CFieldInfo FieldInfo, CCompareOperator Operator) : this(FieldInfo, Operator, null)
        {}

        public CConditionItemInfo(CFieldInfo FieldInfo, object Value) : this(null, FieldInfo, Value)
        {}
        
        protected CConditionItemType FItemType = CConditionItemType.Normal;

        protected CFieldInfo FFieldInfo = null;

        protected CCompareOperator FOperator = CCompareOperator.Equal;

        protected object FValue = null;

        protected bool FActive = true;
        
        /// <summary>
        /// When true, the ItemType, FieldInfo, Operator and Value setters only store their value,
        /// except that ItemType still clears FieldInfo for types without a field.
        /// </summary>
        protected bool FSuspendCorrections = false;

        /// <summary>
        /// Adds the new item to Parent.Items when a parent is given, otherwise to ConditionInfo, so
        /// ConditionInfo must not be null when Parent is null.
        /// </summary>
        public static CConditionItemInfo Create(CConditionInfo ConditionInfo, CConditionGroupInfo Parent, CConditionItemType ItemType, CFieldInfo FieldInfo, CCompareOperator Operator, object Value, bool Active)
        {
            CConditionItemInfo Result = new CConditionItemInfo(ConditionInfo, Parent, ItemType, FieldInfo, Operator, Value, Active);
            if (Parent != null) 
                Parent.Items.Add(Result); 
            else 
                ConditionInfo.Add(Result);
            return Result;
        }

        public static CConditionItemInfo Create(CConditionInfo ConditionInfo, CConditionGroupInfo Parent, CConditionItemType ItemType, CFieldInfo FieldInfo, CCompareOperator Operator, object Value)
        {
            return Create(ConditionInfo, Parent, ItemType, FieldInfo, Operator, Value, true);
        }

        public static CConditionItemInfo Create(CConditionInfo ConditionInfo, CConditionGroupInfo Parent, CConditionItemType ItemType, CFieldInfo FieldInfo, object Value)
        {
            return Create(ConditionInfo, Parent, ItemType, FieldInfo, CCompareOperator.Equal, Value, true);
        }

        public static CConditionItemInfo Create(CConditionInfo ConditionInfo, CConditionItemType ItemType, CFieldInfo FieldInfo, CCompareOperator Operator, object Value)
        {
            return Create(ConditionInfo, null, ItemType, FieldInfo, Operator, Value);
        }

        public static CConditionItemInfo Create(CConditionInfo ConditionInfo, CConditionItemType ItemType, CFieldInfo FieldInfo, object Value)
        {
            return Create(ConditionInfo, ItemType, FieldInfo, CCompareOperator.Equal, Value);
        }

        public static CConditionItemInfo Create(CConditionInfo ConditionInfo, CConditionGroupInfo Parent, CFieldInfo FieldInfo, CCompareOperator Operator, object Value, bool Active)
        {
            return Create(ConditionInfo, Parent, CConditionItemType.Normal, FieldInfo, Operator, Value, Active);
        }

        public static CConditionItemInfo Create(CConditionInfo ConditionInfo, CConditionGroupInfo Parent, CFieldInfo FieldInfo, CCompareOperator Operator, object Value)
        {
            return Create(ConditionInfo, Parent, FieldInfo, Operator, Value, true);
        }

        public static CConditionItemInfo Create(CConditionInfo ConditionInfo, CFieldInfo FieldInfo, CCompareOperator Operator, object Value)
        {
            return Create(ConditionInfo, null, FieldInfo, Operator, Value);
        }

        public static CConditionItemInfo Create(CConditionInfo ConditionInfo, CFieldInfo FieldInfo, CCompareOperator Operator)
        {
            return Create(ConditionInfo, FieldInfo, Operator, null);
        }

        public static CConditionItemInfo Create(CConditionInfo ConditionInfo, CFieldInfo FieldInfo, object Value)
        {
            return Create(ConditionInfo, FieldInfo, CCompareOperator.Equal, Value);
        }

        public static CConditionItemInfo Create(CConditionInfo ConditionInfo, CConditionGroupInfo Parent, CFieldInfo FieldInfo, object Value)
        {
            return Create(ConditionInfo, Parent, FieldInfo, CCompareOperator.Equal, Value);
        }

        public static CConditionItemInfo Create(CConditionInfo ConditionInfo, CConditionGroupInfo Parent, CFieldInfo FieldInfo, CCompareOperator Operator)
        {
            return Create(ConditionInfo, Parent, FieldInfo, Operator, null);
        }

        /// <summary>
        /// Changing the type drops the field for types without one, then resets the operator and
        /// refits the value. Example: switching a Normal item to Exists clears FieldInfo, which
        /// sets Operator to Equal, and a value that isn't a CConditionObjectInfo becomes null.
        /// </summary>
        public CConditionItemType ItemType
        {
            get
            {
                return FItemType;
            }
            set
            {
                FItemType = value;
                if (!ContainsFieldInfo) 
                    FieldInfo = null;
                if (!SuspendCorrections) 
                {
                    SetDefaultOperator();
                    CorrectValue();
                }
            }
        }

        /// <summary>
        /// Setting a field resets the operator to that field data type's default, or Equal when the
        /// field is null, and through the Operator setter this also refits the value.
        /// </summary>
        [XmlIgnore]
        public CFieldInfo FieldInfo
        {
            get
            {
                return FFieldInfo;
            }
            set
            {
                FFieldInfo = value;
                if (!SuspendCorrections) 
                    SetDefaultOperator();
            }
        }

        /// <summary>
        /// After storing, CorrectOperator may replace an operator the field's data type doesn't
        /// allow, and CorrectValue reshapes the value for whichever operator results.
        /// </summary>
        public CCompareOperator Operator
        {
            get
            {
                return FOperator;
            }
            set
            {
                FOperator = value;
                if (!SuspendCorrections) 
                {
                    CorrectOperator();
                    CorrectValue();
                }
            }
        }

        /// <summary>
        /// Each assignment runs CorrectValue, which may assign Value again; the second pass finds
        /// the value already fitted and stops. Example: with InList and Value = 5, if 5 passes the
        /// type check for the field, the value becomes new object[]{5}.
        /// </summary>
        public object Value
        {
            get
            {
                return FValue;
            }
            set
            {
                FValue = value;
                if (!SuspendCorrections) 
                    CorrectValue();
            }
        }

        /// <summary>
        /// A Normal item with a field gives the field's system type, FieldComparison gives
        /// CFieldInfo, and Exists and NotExists give CConditionObjectInfo. Everything else,
        /// including a Normal item without a field, Expression and ValueExpression, gives string.
        /// </summary>
        public Type ValueType
        {
            get
            {
                if (ItemType == CConditionItemType.Normal && FieldInfo != null) 
                    return FieldInfo.SystemType;
                else if (ItemType == CConditionItemType.FieldComparison)
                    return typeof(CFieldInfo);
                else if (ItemType == CConditionItemType.Exists || ItemType == CConditionItemType.NotExists)
                    return typeof(CConditionObjectInfo);
                else
                    return typeof(string);
            }
        }

        public bool Active
        {
            get
            {
                return FActive;
            }
            set
            {
                FActive = value;
            }
        }

        public bool SuspendCorrections
        {
            get
            {
                return FSuspendCorrections;
            }
            set
            {
                FSuspendCorrections = value;
            }
        }

        /// <summary>
        /// True for Normal, FieldComparison and ValueExpression; for other types the ItemType
        /// setter clears FieldInfo and CorrectOperator does nothing.
        /// </summary>
        public bool ContainsFieldInfo
        {
            get
            {
                return ItemType == CConditionItemType.Normal || ItemType == CConditionItemType.FieldComparison || ItemType == CConditionItemType.ValueExpression;
            }
        }

        /// <summary>
        /// True when an item with a field uses Between, NotBetween, InList or NotInList, the
        /// operators whose values CorrectValue stores as object arrays.
        /// </summary>
        public bool IsValueTypeArray
        {
            get
            {
                return ContainsFieldInfo && 
                    (Operator == CCompareOperator.Between || 
                    Operator == CCompareOperator.NotBetween || 
                    Operator == CCompareOperator.InList || 
                    Operator == CCompareOperator.NotInList);
            }
        }
        
        /// <summary>
        /// This and the other position properties delegate to ConditionInfo, so they need it set.
        /// </summary>
        public int Index
        {
            get
            {
                return ConditionInfo.GetIndex(this);
            }
        }

        public int LeftIndex
        {
            get
            {
                return ConditionInfo.GetLeftIndex(this);
            }
        }

        public int TopIndex
        {
            get
            {
                return ConditionInfo.GetTopIndex(this);
            }
        }

        /// <summary>
        /// A Normal item shows the caption from the field's ConstantInfo when there is one,
        /// otherwise the value's text via CUtils.GetNotNullValue for the field type. A
        /// FieldComparison item shows the compared field's caption in quotes, and the other types
        /// use ToString.
        /// </summary>
        public string GetValueDisplayText(object Value)
        {
            string Result = "" ;
            if (ItemType == CConditionItemType.Normal)
            {
                if (FieldInfo.ConstantInfo != null) 
                    Result = FieldInfo.ConstantInfo.Values.GetCaption(Value, false);
                else 
                    Result = CUtils.GetNotNullValue(Value, FieldInfo.SystemType).ToString();
            }
            else if (ItemType == CConditionItemType.FieldComparison)
                Result = "'" + (Value as CFieldInfo).Caption + "'";
            else if (ItemType == CConditionItemType.Expression)
                return Value.ToString();
            else
                Result = Value.ToString();
            // Quotes are added when the item has a field whose type is string. An Expression item
            // returns early and gets no quotes, and a FieldComparison caption is already quoted.
            return (ItemType != CConditionItemType.FieldComparison && FieldInfo != null && FieldInfo.SystemType == typeof(string)) ? "'" + Result + "'" : Result;
        }
        
        public string GetDisplayText()
        {
            string Result = "";
            if (Value != null)
            {
                // An array value is shown only for Between or NotBetween with at least two
                // elements, as "a ile b", or for InList or NotInList as "(a , b)". A non-array
                // value is shown only for operators declared before IsNull in the enum.
                if (Value is Array)
                {
                    Array ar = Value as Array;
                    if ((Operator == CCompareOperator.Between || Operator == CCompareOperator.NotBetween) && ar.Length >= 2)
                        Result += GetValueDisplayText(ar.GetValue(0)) + " ile " + GetValueDisplayText(ar.GetValue(1));
                    else
                        if ((Operator == CCompareOperator.InList || Operator == CCompareOperator.NotInList))
                        {
                            for (int i = 0; i < ar.Length; i++) 
                                Result += ((i > 0) ? " , " : "") + GetValueDisplayText(ar.GetValue(i));
                            Result = "(" + Result + ")";
                        }
                }
                else if (Operator < CCompareOperator.IsNull)
                    Result = GetValueDisplayText(Value);
            }
            // Expression items show only their value text. Other items with a field prefix the
            // quoted field caption and apply the operator's format text, indexed by the operator's
            // numeric value, and the result is always parenthesized.
            if (ItemType != CConditionItemType.Expression && FieldInfo != null)
                Result = "'" + FieldInfo.Caption + "' " + string.Format(CConditionInfo.CompareOperatorFormatTexts[(int)Operator], Result);
            return "(" + Result + ")";
        }

        public override string ToString()
        {
            return GetDisplayText();
        }

        public void Remove()
        {
            ConditionInfo.RemoveItem(this);
        }

        public int GetDisplayWidth()
        {
            return FieldInfo.GetDisplayWidth();
        }

        /// <summary>
        /// For types similar to CFieldInfo, the empty value is the first field in
        /// ConditionInfo.Fields similar to this item's field data type, or null without a field.
        /// Otherwise CUtils supplies the empty value, and a DateTime is replaced by today's date at
        /// midnight.
        /// </summary>
        public object GetEmptyValue(Type Type)
        {
            if (CUtils.IsSimilarType(Type, typeof(CFieldInfo)))
            {
                if (FieldInfo != null)
                    return ConditionInfo.Fields.GetFirstSimilarField(FieldInfo.DataType);
                else return null;
            }
            else
            {
                object Result = CUtils.GetEmptyValue(Type);
                if (Result is DateTime) 
                    Result = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
                return Result;
            }
        }
        
        /// <summary>
        /// Shapes the empty value to the operator: one value for single-value comparisons, a
        /// two-element array for Between and NotBetween, a one-element array for InList and
        /// NotInList, and null for the rest, such as IsNull.
        /// </summary>
        public object GetEmptyValue(CCompareOperator Operator, Type Type)
        {
            switch (Operator)
            {
                case CCompareOperator.Equal:
                case CCompareOperator.NotEqual:
                case CCompareOperator.Less:
                case CCompareOperator.LessEqual:
                case CCompareOperator.Great:
                case CCompareOperator.GreatEqual:
                case CCompareOperator.Like:
                case CCompareOperator.NotLike:
                case CCompareOperator.Begin:
                case CCompareOperator.NotBegin:
                case CCompareOperator.End:
                case CCompareOperator.NotEnd:
                case CCompareOperator.Include:
                case CCompareOperator.NotInclude:
                    return GetEmptyValue(Type);
                case CCompareOperator.Between:
                case CCompareOperator.NotBetween:
                    return new object[]{GetEmptyValue(Type), GetEmptyValue(Type)};
                case CCompareOperator.InList:
                case CCompareOperator.NotInList:
                    return new object[]{GetEmptyValue(Type)};
                default:
                    return null;
            }
        }

        /// <summary>
        /// Expression items get an empty string, items with a field get the operator-shaped empty
        /// value of ValueType, and Exists and NotExists items get null.
        /// </summary>
        public object GetEmptyValue()
        {
            object Result = null;
            if (ItemType == CConditionItemType.Expression)
                Result = "";
            else if (ContainsFieldInfo)
                Result = GetEmptyValue(Operator, ValueType);
            return Result;
        }

        public void SetEmptyValue()
        {
            // Writes the backing field directly, bypassing the Value setter, so CorrectValue
            // doesn't run again.
            FValue = GetEmptyValue();
        }

        /// <summary>
        /// Null never matches. A CFieldInfo value must also be similar to this item's field data
        /// type, so two fields match only when their types agree.
        /// </summary>
        public bool IsSimilarType(object Value, Type Type)
        {
            bool Result = (Value != null) && CUtils.IsAssignableTo(Value.GetType(), Type);
            if (Result && Value is CFieldInfo)
                Result = (Value as CFieldInfo).IsSimilar(FieldInfo.DataType);
            return Result;
        }

        /// <summary>
        /// An empty array passes here; IsSuitableArray rejects empty arrays separately.
        /// </summary>
        public bool IsSimilarType(Array Values, Type Type)
        {
            foreach (object Value in Values) 
                if (!IsSimilarType(Value, Type)) return false;
            return true;
        }

        public bool IsSuitableArray(Array Values)
        {
            return (Values.Length != 0) && IsSimilarType(Values, ValueType);
        }

        /// <summary>
        /// Elements whose runtime type differs from ValueType are converted in place with
        /// Convert.ChangeType, so the caller's array itself changes. Nothing is converted when the
        /// check fails.
        /// </summary>
        public bool IsSuitableArrayAndCorrectValues(Array Values)
        {
            bool Result = IsSuitableArray(Values);
            if (Result)
            {
                for (int i = 0; i < Values.Length; i++) 
                    if (Values.GetValue(i).GetType() != ValueType) 
                        Values.SetValue(Convert.ChangeType(Values.GetValue(i), ValueType), i);
            }
            return Result;
        }

        /// <summary>
        /// Item types without a field only reset values of the wrong kind and keep null. Normal and
        /// ValueExpression items have their value fitted to the operator and to ValueType.
        /// </summary>
        public void CorrectValue()
        {
            if (ItemType == CConditionItemType.FieldComparison)
            {
                if ((Value != null) && (!(Value is CFieldInfo))) 
                    SetEmptyValue();
            }
            else if (ItemType == CConditionItemType.Expression)
            {
                if ((Value != null) && (!(Value is string))) 
                    SetEmptyValue();
            }
            else if (ItemType == CConditionItemType.Exists || ItemType == CConditionItemType.NotExists)
            {
                if ((Value != null) && (!(Value is CConditionObjectInfo))) 
                    SetEmptyValue();
            }
            else
            {
                switch (Operator)
                {
                    case CCompareOperator.Equal:
                    case CCompareOperator.NotEqual:
                    case CCompareOperator.Less:
                    case CCompareOperator.LessEqual:
                    case CCompareOperator.Great:
                    case CCompareOperator.GreatEqual:
                    case CCompareOperator.Like:
                    case CCompareOperator.NotLike:
                    case CCompareOperator.Begin:
                    case CCompareOperator.NotBegin:
                    case CCompareOperator.End:
                    case CCompareOperator.NotEnd:
                    case CCompareOperator.Include:
                    case CCompareOperator.NotInclude:
                        // For single-value operators, null becomes the empty value and an array
                        // collapses to its converted first element. A value of the wrong type is
                        // reset, and a compatible value of a different runtime type is converted.
                        if (CUtils.IsNull(Value))
                            SetEmptyValue();
                        else if (Value is Array)
                        {
                            Array ar = Value as Array;
                            if (!IsSuitableArrayAndCorrectValues(ar)) 
                                SetEmptyValue();
                            else
                                Value = ar.GetValue(0);
                        }
                        else if (!IsSimilarType(Value, ValueType))
                            SetEmptyValue();
                        else if (Value.GetType() != ValueType)
                            Value = Convert.ChangeType(Value, ValueType);
                        break;
                    // For multi-value operators, an array is checked and converted, then for
                    // Between and NotBetween forced to exactly two elements: {1,2,3} becomes {1,2}
                    // and {1} becomes {1, empty}. A single value is wrapped, as {v, empty} for
                    // Between or {v} for InList.
                    case CCompareOperator.Between:
                    case CCompareOperator.NotBetween:
                    case CCompareOperator.InList:
                    case CCompareOperator.NotInList:
                        if (CUtils.IsNull(Value))
                            SetEmptyValue();
                        else if (Value is Array)
                        {
                            Array ar = Value as Array;
                            if (!IsSuitableArrayAndCorrectValues(ar)) SetEmptyValue();
                            else
                                switch (Operator)
                                {
                                    case CCompareOperator.Between:
                                    case CCompareOperator.NotBetween:
                                        if (ar.Length != 2) 
                                            Value = new object[]{ar.GetValue(0), (ar.Length > 1) ? ar.GetValue(1) : GetEmptyValue(ValueType)};
                                        break;
                                }
                        }
                        else if (!IsSimilarType(Value, ValueType)) 
                            SetEmptyValue();
                        else
                            switch (Operator)
                            {
                                case CCompareOperator.Between:
                                case CCompareOperator.NotBetween:
                                        Value = new object[]{Value, GetEmptyValue(ValueType)};
                                        break;
                                default:
                                        Value = new object[]{Value};
                                        break;
                            }
                        break;
                    // Operators without a value, such as IsNull, always get the empty value, which
                    // GetEmptyValue(Operator, Type) makes null.
                    default:
                        SetEmptyValue();
                        break;
                }
            }
        }

        /// <summary>
        /// Only items with a field are checked. The operator must appear in DataTypeOperators for
        /// the field's data type, indexed by DataType, otherwise the default is set. Without a
        /// field, any operator is kept.
        /// </summary>
        public void CorrectOperator()
        {
            if (!ContainsFieldInfo) return;
            if (FieldInfo != null && !CUtils.Contains(CConditionInfo.DataTypeOperators[(int)FieldInfo.DataType], Operator))
                SetDefaultOperator();
        }

        /// <summary>
        /// Turns asterisks into operators: "*ab*" becomes "ab" with Include, "*ab" becomes "ab"
        /// with End, and "ab*" becomes "ab" with Begin; a lone "*" becomes an empty string with
        /// End. Value is set before Operator, and when corrections aren't suspended the Operator
        /// setter may still replace an operator the field's data type doesn't allow.
        /// </summary>
        public void CheckWildCards()
        {
            if (!(Value is string)) return;
            string Text = Value.ToString();
            if (Text.Length >= 2 && Text.StartsWith("*") && Text.EndsWith("*")) 
            {
                Value = Text.Substring(1, Text.Length - 2);
                Operator = CCompareOperator.Include;
            }
            else if (Text.StartsWith("*"))
            {
                Value = Text.Substring(1);
                Operator = CCompareOperator.End;
            }
            else 
                if (Text.EndsWith("*"))
                {
                    Value = Text.Substring(0, Text.Length - 1);
                    Operator = CCompareOperator.Begin;
                }
        }
        
        public void SetDefaultOperator()
        {
            if (FieldInfo != null)
                Operator = CConditionInfo.DefaultDataTypeOperators[(int)FieldInfo.DataType];
            else Operator = CCompareOperator.Equal;
        }

        public override CBaseConditionItemInfo Copy(CConditionInfo ConditionInfo, CConditionGroupInfo Parent)
        {
            return CopyTo(new CConditionItemInfo(), ConditionInfo, Parent);
        }

        /// <summary>
        /// Corrections are suspended on the target and none run afterwards, so the copied operator
        /// and value are stored as they are. ItemType is copied before FieldInfo because its setter
        /// would clear a field set earlier for types without one.
        /// </summary>
        public CConditionItemInfo CopyTo(CConditionItemInfo Value, CConditionInfo ConditionInfo, CConditionGroupInfo Parent)
        {
            Value.SuspendCorrections = true;
            try
            {
                Value.ConditionInfo = ConditionInfo;
                Value.Parent = Parent;
                Value.No = No;
                Value.Name = Name;
                Value.ItemType = ItemType;
                if (FieldInfo != null) 
                {
                    // The field is looked up by name in the target ConditionInfo, so the copy
                    // refers to that condition's field objects; ConditionInfo must not be null
                    // here. A missing field throws CProjectException naming the field's owner and
                    // name.
                    Value.FieldInfo = ConditionInfo.Fields[FieldInfo.Name];
                    if (Value.FieldInfo == null)
                        throw new CProjectException("Kopyalanan koşul parçası alanlar içerisinde bulunamadı !" + Environment.NewLine +
                            FieldInfo.Owner.GetIdentifierMessage() + Environment.NewLine +
                            "FieldName = " + FieldInfo.Name);
                }
                Value.Operator = Operator;
                // The value reference is shared, so an array value is the same array in both
                // items.
                Value.Value = this.Value;
                Value.Active = Active;
            }
            finally
            {
                Value.SuspendCorrections = false;
            }
            return Value;
        }
    }
}
