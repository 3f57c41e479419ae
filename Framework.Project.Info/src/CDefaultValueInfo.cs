/*
 * Pairs a field with a default value text and an optional name. It renders that pair for display
 * and builds a default name from the field's owner and field names. Copy and CopyTo transfer the
 * field reference and the value text onto another instance.
 */
namespace Framework.Project.Info
{
    public class CDefaultValueInfo : CReNameableObject
    {
        public const string DefaultValuePrefix = "DF";

        protected CFieldInfo FFieldInfo = null;
        protected string FDefaultValue = null;

        public CDefaultValueInfo()
        {
        }

        public CDefaultValueInfo(CFieldInfo FieldInfo, string DefaultValue, string Name) : this()
        {
            this.FieldInfo = FieldInfo;
            this.DefaultValue = DefaultValue;
            this.Name = Name;
        }

        public CDefaultValueInfo(CFieldInfo FieldInfo, string DefaultValue) : this(FieldInfo, DefaultValue, "")
        {
        }

        public CFieldInfo FieldInfo
        {
            get { return FFieldInfo; }
            set { FFieldInfo = value; }
        }

        public string DefaultValue
        {
            get { return FDefaultValue; }
            set { FDefaultValue = value; }
        }

        /// <summary>
        /// Falls back in steps. With a field and a non-empty value, it gives the field text, " : ",
        /// the value and, if Name is set, " - " plus the framed name. With only a field, it gives
        /// the field text alone. With no field, it gives the base text.
        /// </summary>
        public override string InternalToString()
        {
            if (FieldInfo != null && !string.IsNullOrEmpty(DefaultValue))
                return FieldInfo.InternalToString() + " : " + DefaultValue + (string.IsNullOrEmpty(Name) ? "" : " - " + CProjectInfoHelper.FrameObjectName(Name));
            else if (FieldInfo != null)
                return FieldInfo.InternalToString();
            else
                return base.InternalToString();
        }

        /// <summary>
        /// FieldInfo and its Owner must both be set. A field Status owned by Customer gives
        /// DF_Customer_Status.
        /// </summary>
        public string GetDefaultName()
        {
            return "DF_" + FieldInfo.Owner.Name + "_" + FieldInfo.Name;
        }

        public CDefaultValueInfo CopyTo(CDefaultValueInfo Value)
        {
            Value.FieldInfo = FieldInfo;
            Value.DefaultValue = DefaultValue;

            return Value;
        }

        public CDefaultValueInfo Copy()
        {
            return CopyTo(new CDefaultValueInfo());
        }
    }
}
