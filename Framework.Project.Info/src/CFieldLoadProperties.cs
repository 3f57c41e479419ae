/*
 * Collects per-property switches for loading a field and folds the ones that are set into a single
 * CEnabledFieldProperty flags value. Callers set the Enable switches first and then read
 * EnabledProperties. That value is recomputed on every read, so later changes to a switch show up
 * in the next read.
 */
namespace Framework.Project.Info
{
    public class CFieldLoadProperties
    {
        /// <summary>
        /// Each switch is an auto-property and starts as false, so a new instance enables nothing
        /// until switches are turned on.
        /// </summary>
        public bool EnableName { get; set; }
        public bool EnableDataType { get; set; }
        public bool EnableVirtualAutoIncrement { get; set; }
        public bool EnableCaption { get; set; }
        public bool EnableIdentity { get; set; }
        public bool EnableValue { get; set; }
        public bool EnableLimit { get; set; }
        public bool EnableSaveableAsDefault { get; set; }
        public bool EnableCollectedChangeable { get; set; }
        public bool EnableExpression { get; set; }
        public bool EnableConstant { get; set; }
        public bool EnableReadOnly { get; set; }
        public bool EnableVisible { get; set; }
        public bool EnableRequired { get; set; }
        public bool EnableRecordList { get; set; }
        public bool EnableFind { get; set; }
        public bool EnableFormat { get; set; }
        public bool EnableRegularExpression { get; set; }
        public bool EnableStyle { get; set; }
        public bool EnableSummary { get; set; }
        public bool EnableEditorDisplay { get; set; }
        public bool EnableDisplay { get; set; }
        public bool EnableEditor { get; set; }
        public bool EnableWebEditor { get; set; }
        
        /// <summary>
        /// Read-only and derived, with no setter; to change the result, a caller changes the Enable
        /// switches.
        /// </summary>
        public CEnabledFieldProperty EnabledProperties
        {
            get
            {
                // Starts from None and ORs in one flag for each tested switch that is true. With
                // every switch false, the result stays None.
                CEnabledFieldProperty Result = CEnabledFieldProperty.None;

                // For example, with EnableName and EnableCaption true and the rest false, the
                // tests below yield Name | Caption. The order of the tests does not affect the
                // result, because OR ignores order.
                if (EnableName)
                    Result |= CEnabledFieldProperty.Name;
                if (EnableDataType)
                    Result |= CEnabledFieldProperty.DataType;
                if (EnableVirtualAutoIncrement)
                    Result |= CEnabledFieldProperty.VirtualAutoIncrement;
                if (EnableCaption)
                    Result |= CEnabledFieldProperty.Caption;
                if (EnableIdentity)
                    Result |= CEnabledFieldProperty.Identity;
                if (EnableValue)
                    Result |= CEnabledFieldProperty.Value;
                if (EnableLimit)
                    Result |= CEnabledFieldProperty.Limit;
                if (EnableSaveableAsDefault)
                    Result |= CEnabledFieldProperty.SaveableAsDefault;
                if (EnableCollectedChangeable)
                    Result |= CEnabledFieldProperty.CollectedChangeable;
                if (EnableExpression)
                    Result |= CEnabledFieldProperty.Expression;
                if (EnableConstant)
                    Result |= CEnabledFieldProperty.Constant;
                if (EnableReadOnly)
                    Result |= CEnabledFieldProperty.ReadOnly;
                if (EnableVisible)
                    Result |= CEnabledFieldProperty.Visible;
                if (EnableRequired)
                    Result |= CEnabledFieldProperty.Required;
                if (EnableRecordList)
                    Result |= CEnabledFieldProperty.RecordList;
                if (EnableFind)
                    Result |= CEnabledFieldProperty.Find;
                if (EnableFormat)
                    Result |= CEnabledFieldProperty.Format;
                if (EnableStyle)
                    Result |= CEnabledFieldProperty.Style;
                if (EnableSummary)
                    Result |= CEnabledFieldProperty.Summary;
                if (EnableEditorDisplay)
                    Result |= CEnabledFieldProperty.EditorDisplay;
                if (EnableDisplay)
                    Result |= CEnabledFieldProperty.Display;
                if (EnableEditor)
                    Result |= CEnabledFieldProperty.Editor;
                if (EnableWebEditor)
                    Result |= CEnabledFieldProperty.WebEditor;

                // Nothing is cached. The value reflects the switches at the moment of the read,
                // and the caller gets its own enum value to combine further with | or test with &.
                return Result;
            }
        }
    }
}
