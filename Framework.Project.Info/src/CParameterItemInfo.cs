/*
 * Describes one parameter item: its data type and size, whether it takes a single value, a range
 * or a list, a default value, and display and requirement settings. Setting ParameterInfo or
 * GroupInfo also moves the item between the owning parameter's collections, so owner and item stay
 * in step. DefaultValue is type-checked against SystemType on every assignment, and
 * SetDefaultValue first parses text into that type. The GetEmptyValue overloads derive a starting
 * value shaped for the value type, and Copy and CopyTo clone every setting under another owner.
 */
namespace Framework.Project.Info
{
    public class CParameterItemInfo : CExplanationedObject
    {
        protected CParameterInfo FParameterInfo = null;
        protected CParameterGroupInfo FGroupInfo = null;
        protected CDataType FDataType = CDataType.Text;
        protected int FDataSize = 0;
        protected CParameterValueType FValueType = CParameterValueType.Single;
        protected object FDefaultValue = null;
        protected CConstantInfo FConstantInfo = null;
        protected int FDisplayWidth = 0;
        protected CRequirementType FRequired = CRequirementType.NotRequired;
        protected bool FActive = true;
        protected bool FCanBePassive = false;

        public CParameterItemInfo() : base() { }

        /// <summary>
        /// Order matters: ParameterInfo is set before GroupInfo because the GroupInfo setter uses
        /// the owner's UngroupedItems, and DataType is set before DefaultValue so the default is
        /// checked against the right type.
        /// </summary>
        public CParameterItemInfo(CParameterInfo ParameterInfo, CParameterGroupInfo GroupInfo, string Name, string Caption, CDataType DataType, int DataSize = 0, CParameterValueType ValueType = CParameterValueType.Single, object DefaultValue = null, CConstantInfo ConstantInfo = null)
            : this()
        {
            this.ParameterInfo = ParameterInfo;
            this.GroupInfo = GroupInfo;
            this.Name = Name;
            CulturalCaptions.Value = Caption;
            this.DataType = DataType;
            this.DataSize = DataSize;
            this.ValueType = ValueType;
            this.DefaultValue = DefaultValue;
            this.ConstantInfo = ConstantInfo;
        }

        public CParameterItemInfo(CParameterInfo ParameterInfo, string Name, string Caption, CDataType DataType, int DataSize = 0, CParameterValueType ValueType = CParameterValueType.Single, object DefaultValue = null, CConstantInfo ConstantInfo = null)
            : this(ParameterInfo, null, Name, Caption, DataType, DataSize, ValueType, DefaultValue, ConstantInfo) { }

        [System.Xml.Serialization.XmlIgnore]
        public CParameterInfo ParameterInfo
        {
            get { return FParameterInfo; }
            set
            {
                // The item detaches from the old owner before attaching to the new one, so it is
                // listed under at most one parameter; assigning null only detaches it.
                if (FParameterInfo != null) FParameterInfo.Remove(this);
                FParameterInfo = value;
                if (FParameterInfo != null) FParameterInfo.Add(this);
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public CParameterGroupInfo GroupInfo
        {
            get { return FGroupInfo; }
            set
            {
                // The item leaves its old group, or the owner's ungrouped list if it had no group,
                // and then joins the new group or the ungrouped list. The IndexOf checks keep the
                // ungrouped list free of duplicates. ParameterInfo has to be set before this
                // setter runs.
                if (FGroupInfo != null) FGroupInfo.Items.Remove(this);
                else if (FParameterInfo.UngroupedItems.IndexOf(this) != -1) FParameterInfo.UngroupedItems.Remove(this);
                FGroupInfo = value;
                if (FGroupInfo != null) FGroupInfo.Items.Add(this);
                else if (FParameterInfo.UngroupedItems.IndexOf(this) == -1) FParameterInfo.UngroupedItems.Add(this);
            }
        }

        public CDataType DataType
        {
            get { return FDataType; }
            set { FDataType = value; }
        }

        public int DataSize
        {
            get { return FDataSize; }
            set { FDataSize = value; }
        }

        public CParameterValueType ValueType
        {
            get { return FValueType; }
            set { FValueType = value; }
        }

        public object DefaultValue
        {
            get { return FDefaultValue; }
            set 
            { 
                FDefaultValue = value;
                if (FDefaultValue != null)
                {
                    // Arrays are checked element by element and other values as a whole. The field
                    // is assigned before the check, so a rejected value is still stored when the
                    // CProjectException is thrown.
                    bool IsSuitable = ((FDefaultValue is System.Array) ? IsSimilarType(FDefaultValue as System.Array) : IsSimilarType(FDefaultValue));
                    if (!IsSuitable)
                        throw new CProjectException("Parametre öndeğeri tipi yanlış !" + System.Environment.NewLine +
                                                    "ItemName = " + Name + System.Environment.NewLine +
                                                    "DefaultValue = " + DefaultValue);
                }
            }
        }

        internal void SetDefaultValue(string Value)
        {
            try
            {
                // Text is converted with the invariant culture, so "1.5" means one and a half for
                // a decimal type whatever the user's settings.
                if (ValueType == CParameterValueType.Single) DefaultValue = System.Convert.ChangeType(Value, SystemType, System.Globalization.CultureInfo.InvariantCulture);
                else
                {
                    // Range and List defaults are comma separated, and a Range needs exactly two
                    // parts; e.g. "1,10" for an integer type becomes object[] {1, 10}.
                    string[] Values = Value.Split(new char[] { ',' });
                    if ((ValueType == CParameterValueType.Range) && (Values.Length != 2))
                        throw new CProjectException("Parametrenin değer tipi eğer iki değer arasında ise en az iki tane değer içermeli !" + System.Environment.NewLine +
                                                    "ParameterName = " + Name + System.Environment.NewLine +
                                                    "DefaultValue = " + Value);
                    System.Collections.Generic.List<object> List = new System.Collections.Generic.List<object>();
                    foreach (string ValueItem in Values) List.Add(System.Convert.ChangeType(ValueItem, SystemType, System.Globalization.CultureInfo.InvariantCulture));
                    // The object array goes through the DefaultValue setter, which checks every
                    // element.
                    DefaultValue = List.ToArray();
                }
            }
            catch (System.Exception e)
            {
                // Any failure, including the range count check above, is wrapped in a new
                // CProjectException that keeps the original as its inner exception.
                throw new CProjectException("Parametre varsayılan değer atanırken hata oluştu !" + System.Environment.NewLine +
                                            "ParameterName = " + Name + System.Environment.NewLine +
                                            "DefaultValue = " + Value,
                                            e);
            }
        }

        public CConstantInfo ConstantInfo
        {
            get { return FConstantInfo; }
            set { FConstantInfo = value; }
        }

        public int DisplayWidth
        {
            get { return FDisplayWidth; }
            set { FDisplayWidth = value; }
        }

        public CRequirementType Required
        {
            get { return FRequired; }
            set { FRequired = value; }
        }

        public bool Active
        {
            get { return FActive; }
            set { FActive = value; }
        }

        public bool CanBePassive
        {
            get { return FCanBePassive; }
            set { FCanBePassive = value; }
        }

        /// <summary>
        /// The CLR type is found by using DataType's integer value as an index into
        /// CProjectInfoHelper.DataTypes.
        /// </summary>
        public System.Type SystemType { get { return CProjectInfoHelper.DataTypes[(int)DataType]; } }
        public bool IsNumeric { get { return CProjectInfoHelper.IsNumericDataType(DataType); } }
        public bool IsValueArray { get { return ValueType != CParameterValueType.Single; } }

        /// <summary>
        /// The position is read from the owning parameter, so ParameterInfo must be set.
        /// </summary>
        public int Index { get { return ParameterInfo.IndexOf(this); } }

        public int GetDisplayWidth()
        {
            int Result = DisplayWidth;
            // A DisplayWidth of 0 means unset, and the width is then derived from the data type
            // and size.
            if (Result == 0) Result = CProjectInfoHelper.GetDisplayWidth(DataType, DataSize);
            return Result;
        }

        public bool IsSimilarType(object Value) { return ((Value != null) && Framework.Utils.CUtils.IsAssignableTo(Value.GetType(), SystemType)); }

        public bool IsSimilarType(System.Array Values)
        {
            foreach (object Value in Values) if (!IsSimilarType(Value)) return false;
            return true;
        }

        /// <summary>
        /// An empty array is rejected here, although IsSimilarType accepts it because its loop has
        /// nothing to test.
        /// </summary>
        public bool IsSuitableArray(System.Array Values) { return ((Values.Length > 0) && IsSimilarType(Values)); }

        public static object GetEmptyValue(System.Type Type, object DefaultValue)
        {
            object Result = null;
            // A non-null default wins. Otherwise the type's empty value is used, except that
            // DateTime gets today's date.
            if (!Framework.Utils.CUtils.IsNull(DefaultValue)) Result = DefaultValue;
            else
            {
                Result = Framework.Utils.CUtils.GetEmptyValue(Type);
                if (Type == typeof(System.DateTime)) Result = System.DateTime.Today;
            }
            return Result;
        }

        public static object GetEmptyValue(CParameterValueType ValueType, System.Type Type, object DefaultValue)
        {
            object Value = GetEmptyValue(Type, DefaultValue);
            // An array is returned as it is, whatever the value type. A scalar is shaped instead:
            // Range doubles it, so 5 becomes {5, 5}, List wraps it as {5}, and any other value
            // type gives null.
            if (Value is System.Array) return Value;
            else
                switch (ValueType)
                {
                    case CParameterValueType.Single: return Value;
                    case CParameterValueType.Range: return new object[] { Value, Value };
                    case CParameterValueType.List: return new object[] { Value };
                    default: return null;
                }
        }

        public object GetEmptyValue(CParameterValueType ValueType) { return GetEmptyValue(ValueType, SystemType, DefaultValue); }
        public object GetEmptyValue() { return GetEmptyValue(ValueType); }

        public void Remove() { ParameterInfo.Remove(this); }

        public CParameterItemInfo Copy(CParameterInfo ParameterInfo, CParameterGroupInfo GroupInfo) { return CopyTo(ParameterInfo, GroupInfo, new CParameterItemInfo()); }
        public CParameterItemInfo Copy() { return Copy(ParameterInfo, GroupInfo); }

        public CParameterItemInfo CopyTo(CParameterInfo ParameterInfo, CParameterGroupInfo GroupInfo, CParameterItemInfo Value)
        {
            // The copy is attached to its owner and group first, and DataType is copied before
            // DefaultValue so the setter's type check uses the copied type.
            base.CopyTo(Value);
            Value.ParameterInfo = ParameterInfo;
            Value.GroupInfo = GroupInfo;
            Value.DataType = DataType;
            Value.DataSize = DataSize;
            Value.ValueType = ValueType;
            Value.DefaultValue = DefaultValue;
            Value.ConstantInfo = ConstantInfo;
            Value.DisplayWidth = DisplayWidth;
            Value.Required = Required;
            Value.Active = Active;
            Value.CanBePassive = CanBePassive;
            return Value;
        }

        public CParameterItemInfo CopyTo(CParameterItemInfo Value) { return CopyTo(ParameterInfo, GroupInfo, Value); }
    }
}
