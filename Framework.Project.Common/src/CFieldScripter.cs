/*
 * Turns a value into script literal text: null or untyped values give Null, bools their ToString
 * text, dates a CDate call and strings a quoted literal. Other types use their invariant text.
 */
using System;
using Framework.Utils;

namespace Framework.Project.Common
{
    public class CFieldScripter
    {
        public static string GetValueText(object Value, Type DataType)
        {
            // Environment.NewLine is replaced before a lone \n, so a CR LF pair becomes one
            // vbcrlf; quotes are doubled.
            return CUtils.IsNull(Value) || (DataType == null) ? "Null" :
                (DataType == typeof(bool)) ? Value.ToString() :
                (DataType == typeof(DateTime)) ? string.Format("CDate(\"{0:yyyy-MM-dd HH:mm:ss}\")", Value) :
                (DataType == typeof(string)) ? "\"" + Value.ToString().Replace("\"", "\"\"").Replace(Environment.NewLine, "\" & vbcrlf & \"").Replace("\n", "\" & vbcrlf & \"") + "\"" :
                CUtils.GetInvariantStringValue(Value);
        }

        public static string GetValueText(object Value)
        {
            return GetValueText(Value, Value != null ? Value.GetType() : null);
        }
    }
}
