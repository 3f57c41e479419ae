/*
 * Turns user-written script expressions into the source of static methods on a generated script
 * class, and at run time serves as the helper object those compiled methods call back into.
 * ConvertScript wraps the script with a Result declaration or a leading return, splits it into
 * tokens and rewrites Visual Basic keywords and bare field names. It then has
 * GetCustomCommandValue replace each custom command with a call on the helper parameter, and puts
 * a guard in front that returns the used field numbers. The language-indexed template arrays must
 * keep the same order, since each is read with (int)ProjectInfo.ScriptLanguage. At run time
 * LoadAssembly and GetScriptClass load the compressed assembly, Invoke calls a compiled method
 * with this helper, and the instance methods check the Object argument with CheckAndGetObject.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Reflection;
using System.Web;
using Framework.Utils;
using Framework.Web;
using Framework.Serialization;
using Framework.Drawing;
using Framework.Compression;
using Framework.Data;
using Framework.Project.Info;
using Framework.Project.Info.Security;

namespace Framework.Project.Info
{
    public partial class CScriptHelper : CDefaultInstanceObject<CScriptHelper>
    {
        /// <summary>
        /// GetScriptClass looks the generated type up by this exact name, and ClassTemplates
        /// declares the class with it, so both stay in step through this constant.
        /// </summary>
        public const string ScriptClassName = "__Script__";
        /// <summary>
        /// These parameter names are written both into MethodTemplates and into the calls
        /// GetCustomCommandValue emits, such as __Helper__.GetValue(__Object__, __Data__,
        /// "Amount"), so a generated body only compiles against the signature built from the same
        /// constants.
        /// </summary>
        public const string HelperParamName = "__Helper__";
        public const string ObjectParamName = "__Object__";
        public const string DataParamName = "__Data__";
        public const string CompareDataParamName = "__CompareData__";
        public const string UsedFieldsParamName = "__UsedFields__";
        /// <summary>
        /// Default column of the DataRowView that holds the compressed assembly bytes, read by
        /// GetAssemblyFromField and written by SetAssemblyToField.
        /// </summary>
        public const string AssemblyFieldName = "Assembly";
        /// <summary>
        /// ConvertScript checks whether the script mentions this name to decide between the Result
        /// wrapper and a plain return, and it never treats a token with this name as a field.
        /// </summary>
        public const string ResultVariableName = "Result";
        /// <summary>
        /// Imported by every class template so that TypeName, used as the helper parameter type,
        /// resolves without qualification in the generated code.
        /// </summary>
        public static readonly string Namespace = typeof(CScriptHelper).Namespace;
        public static readonly string TypeName = typeof(CScriptHelper).Name;
        /// <summary>
        /// One entry per script language, in the order of the language enum: the first is Visual
        /// Basic syntax, the other two use braces. Doubled braces are literal braces for
        /// String.Format, and {0} receives the method texts built from MethodTemplates.
        /// </summary>
        public static string[] ClassTemplates = new string[] { 
            "Imports System\r\n" + 
            "Imports System.Math\r\n" + 
            "Imports Microsoft.VisualBasic\r\n" + 
            "Imports " + Namespace + "\r\n" + 
            "Public Class " + ScriptClassName + "\r\n" + 
            "{0}" +
            "End Class"
            ,
            "using System;\r\n" + 
            "using static System.Math;\r\n" + 
            "using " + Namespace + ";\r\n" + 
            "public class " + ScriptClassName + "{{\r\n" + 
            "{0}" +
            "}}"
            ,
            "using System;\r\n" + 
            "using System.Math;\r\n" + 
            "using " + Namespace + ";\r\n" + 
            "public class " + ScriptClassName + "{{\r\n" + 
            "{0}" +
            "}}"
        };
        /// <summary>
        /// {0} is the method name and {1} the body returned by ConvertScript. The five parameters
        /// (helper, object, data, compare data, used-fields flag) are in the order of the argument
        /// array Invoke passes.
        /// </summary>
        public static string[] MethodTemplates = new string[] { 
            "Public Shared Function {0}(" + HelperParamName + " as " + TypeName + ", " + ObjectParamName + " as Object, " + DataParamName + " as Object, " + CompareDataParamName + " as Object, " + UsedFieldsParamName + " as Boolean)\r\n" +
            "{1}\r\n" + 
            "End Function"
            ,
            "public static object {0}(" + TypeName + " " + HelperParamName + ", object " + ObjectParamName + ", object " + DataParamName + ", object " + CompareDataParamName + ", bool " + UsedFieldsParamName + ") {{\r\n" + 
            "{1}\r\n" + 
            "}}"
            ,
            "public static function {0}(" + TypeName + " " + HelperParamName + ", object " + ObjectParamName + ", object " + DataParamName + ", object " + CompareDataParamName + ", bool " + UsedFieldsParamName + ") {{\r\n" + 
            "{1}\r\n" + 
            "}}"
        };
        /// <summary>
        /// {0} receives the ';'-delimited list of field identifier numbers. ConvertScript puts this
        /// line first, so a call with the flag set returns the list without evaluating the script.
        /// </summary>
        public static string[] ReturnUsedFieldsTemplates = new string[] { 
            "If " + UsedFieldsParamName + " then return \"{0}\"",
            "if (" + UsedFieldsParamName + ") return \"{0}\";",
            "if (" + UsedFieldsParamName + ") return \"{0}\";"
        };
        /// <summary>
        /// Put before the script when it assigns Result, together with the matching ReturnResult
        /// line after it.
        /// </summary>
        public static string[] ResultVariable = new string[] { 
            "Dim Result",
            "object Result;",
            "object Result;"
        };
        public static string[] ReturnResult = new string[] { 
            "return Result",
            "return Result;",
            "return Result;"
        };
        /// <summary>
        /// Makes a string literal by doubling embedded quotes, e.g. a"b becomes "a""b" including
        /// the outer quotes.
        /// </summary>
        public static string GetStringParameter(string Value)
        {
            return "\"" + Value.Replace("\"", "\"\"") + "\"";
        }
        /// <summary>
        /// A value that is a valid identifier is emitted as a quoted literal, and anything else is
        /// passed through as written. So Amount becomes , "Amount", while an already quoted
        /// "Amount" or an expression such as 1+2 is kept as is.
        /// </summary>
        public static string AddStringParameter(CProjectInfo ProjectInfo, string Value)
        {
            return ", " + (ProjectInfo.Compiler.IsValidIdentifier(Value) ? GetStringParameter(Value) : Value);
        }
        public static string AddParameter(string Value)
        {
            return ", " + Value;
        }
        /// <summary>
        /// Starting at the neighbour of Index (the next token, or the previous one when Previous is
        /// set), this skips tokens that are blank after trimming. It returns true only if the first
        /// non-blank token equals Value, and false at any other non-blank token or at the end of
        /// the array. Example: ["IsNull", " ", "(", "x", ")"] with Index 0 and Value "(" skips " "
        /// and returns true.
        /// </summary>
        public static bool IsNextItem(string[] Items, int Index, string Value, bool Previous = false)
        {
            int I = Previous ? Index - 1 : Index + 1;
            while(Previous ? I >= 0 : I < Items.Length)
            {
                if (CUtils.InvariantCompare(Items[I].Trim(), Value)) return true;
                if (Items[I].Trim() != "") return false;
                I += (Previous ? -1 : 1);
            }
            return false;
        }
        public static bool IsPreviousItem(string[] Items, int Index, string Value)
        {
            return IsNextItem(Items, Index, Value, true);
        }
        /// <summary>
        /// Returns the method body text for the script: the used-fields guard line, then the
        /// rewritten script in which field names and custom commands have become helper calls.
        /// Fields and commands that are not found throw CProjectException from here or from
        /// GetCustomCommandValue.
        /// </summary>
        public static string ConvertScript(CProjectInfo ProjectInfo, IFieldRelatedObject Object, CScriptType ScriptType, string Script)
        {
            // The field list is read through its name indexer, which gives null for an unknown
            // name; the later checks rely on that.
            CFieldInfoList Fields = Object.GetFields();
            if (Fields == null) throw new CProjectException("Script nesnesine ait alan listesi bulunamadı !" + Environment.NewLine + "Object = " + Object);
            List<CFieldInfo> UsedFields = new List<CFieldInfo>();
            // A script that assigns Result gets a declaration before it and a return after it; any
            // other script is treated as one expression, so "A + 1" becomes "return A + 1".
            if (CUtils.IsInExpression(Script, ResultVariableName))
                Script = ResultVariable[(int)ProjectInfo.ScriptLanguage] + Environment.NewLine + Script + Environment.NewLine + ReturnResult[(int)ProjectInfo.ScriptLanguage];
            else
                Script = "return " + Script;
            // Index is the character offset of the current token in the wrapped script before any
            // rewriting. It is compared against the command spans found on that same text.
            Int32 Index = 0;
            // Commands are found before any token is rewritten, so their StartIndex and Length
            // match the offsets that Index counts.
            List<CCustomCommandInfo> CustomCommands = CCustomCommandInfo.GetCommands(Script);
            String[] Items = CUtils.SplitExpression(Script);
            string Previous = "";
            for (Int32 I = 0; I < Items.Length; I++)
            {
                // Previous holds the token as it was before rewriting, so Index always advances by
                // original lengths. Example: the tokens "return", " ", "A" get offsets 0, 6 and 7.
                if (I != 0) Index += Previous.Length;
                Previous = Items[I];
                // Visual Basic only. Date and Now become Date.Today and Date.Now unless a field of
                // that name exists, so such a field keeps precedence. IsNull becomes IsNothing
                // only when the next non-blank token is "(". Each continue skips the field
                // substitution below.
                if (ProjectInfo.ScriptLanguage == CScriptLanguage.VBNet)
                {
                    if (CUtils.InvariantCompare(Items[I], "Date") && Fields["Date"] == null)
                    {
                        Items[I] = "Date.Today";
                        continue;
                    }
                    if (CUtils.InvariantCompare(Items[I], "Now") && Fields["Now"] == null)
                    {
                        Items[I] = "Date.Now";
                        continue;
                    }
                    if (CUtils.InvariantCompare(Items[I], "IsNull") && IsNextItem(Items, I, "("))
                    {
                        Items[I] = "IsNothing";
                        continue;
                    }
                    if (CUtils.InvariantCompare(Items[I], "Null"))
                    {
                        Items[I] = "Nothing";
                        continue;
                    }
                }
                // A bare identifier that names a field becomes a GetValue call, but only when it
                // lies outside every custom command and is not the Result variable.
                if (ProjectInfo.Compiler.IsValidIdentifier(Items[I]))
                {
                    Boolean Exists = false;
                    foreach (CCustomCommandInfo CustomCommand in CustomCommands)
                    {
                        CCustomCommandInfo Item = CustomCommand;
                        // The bounds are strict: a token that starts exactly at StartIndex, the
                        // command name itself, is not excluded, but tokens inside the command,
                        // such as its arguments, are left for the command handler.
                        if (Index > Item.StartIndex && Index < Item.StartIndex + Item.Length)
                        {
                            Exists = true;
                            break;
                        }
                    }
                    if (Exists) continue;
                    if (CUtils.InvariantCompare(Items[I], ResultVariableName)) continue;
                    if (Fields[Items[I]] == null) continue;
                    // A synthetic one-parameter GetValue command goes through the same path as a
                    // written one, so the field is checked and added to UsedFields. Amount becomes
                    // __Helper__.GetValue(__Object__, __Data__, "Amount").
                    Items[I] = GetCustomCommandValue(ProjectInfo, Object, ScriptType, Fields, UsedFields, new CGetCustomCommandValueEventArgs(new CCustomCommandInfo("GetValue", new string[] {Items[I]}, 0, 0)));
                }
            }
            // The field replacements change token lengths, so the old command offsets no longer
            // fit the joined text; this is why the commands are found again below.
            Script = String.Join("", Items);
            // The rescan runs only when the original script had commands, which keeps plain field
            // expressions away from a second pass.
            if (CustomCommands.Count > 0)
            {
                CustomCommands = CCustomCommandInfo.GetCommands(Script);
                foreach (CCustomCommandInfo CustomCommand in CustomCommands)
                {
                    CCustomCommandInfo Item = CustomCommand;
                    CGetCustomCommandValueEventArgs e = new CGetCustomCommandValueEventArgs(Item);
                    String Value = GetCustomCommandValue(ProjectInfo, Object, ScriptType, Fields, UsedFields, e);
                    // GetCustomCommandValue sets Found for every command it recognises and throws
                    // for any other, so each command found here is spliced into the script through
                    // SetValue.
                    if (e.Found) Script = Item.SetValue(CustomCommands, Script, Value);
                }
            }
            // Builds a list with a delimiter on both ends and drops duplicates by looking for
            // ";n;". Fields numbered 3, 5 and 3 give ";3;5;", and no used fields give an empty
            // string.
            String Numbers = UsedFields.Count > 0 ? ";" : "";
            foreach (CFieldInfo Item in UsedFields)
                if(!Numbers.Contains(";" + Item.GetIdentifierNumbers() + ";")) Numbers += Item.GetIdentifierNumbers() + ";";
            // The guard is the first statement, so the compiled method returns the field list when
            // called with the used-fields flag before any field is read.
            return String.Format(ReturnUsedFieldsTemplates[(int)ProjectInfo.ScriptLanguage], Numbers) + Environment.NewLine + Script;
        }
        /// <summary>
        /// Builds the helper call text for one command. Value starts as the command name and "(",
        /// each branch checks the argument count and appends arguments, and the end adds the
        /// "__Helper__." prefix and ")". Some branches replace Value to give a fixed method name.
        /// An unknown name throws CProjectException.
        /// </summary>
        public static string GetCustomCommandValue(CProjectInfo ProjectInfo, IFieldRelatedObject Object, CScriptType ScriptType, CFieldInfoList Fields, List<CFieldInfo> UsedFields, CGetCustomCommandValueEventArgs e)
        {
            String Value = e.CommandInfo.Name + '(';
            e.Found = true;
            if (CUtils.InvariantCompare(e.CommandInfo.Name, "GetProjectNo"))
            {
                // Example: GetProjectNo() becomes __Helper__.GetProjectNo(__Object__).
                e.CommandInfo.CheckParameterCount(0);
                Value += ObjectParamName;
            }
            else if (CUtils.InvariantCompare(e.CommandInfo.Name, "GetDependentProjectNos"))
            {
                e.CommandInfo.CheckParameterCount(0, 1);
                // The optional argument is a project name, which selects the dependencies of that
                // project instead of the current one.
                Value += ObjectParamName + (e.CommandInfo.Parameters.Count == 1 ? AddStringParameter(ProjectInfo, e.CommandInfo.Parameters[0]) : "");
            }
            else if (CUtils.InvariantCompare(e.CommandInfo.Name, "GetConstantValue"))
            {
                e.CommandInfo.CheckParameterCount(2, 3);
                // A third argument means a leading project name, which shifts the constant name
                // and value name by one. GetConstantValue(Sales, Colors, Red) gives (__Object__,
                // "Sales", "Colors", "Red").
                Int32 Offset = (e.CommandInfo.Parameters.Count == 3 ? 1 : 0);
                Value += ObjectParamName + (Offset == 1 ? AddStringParameter(ProjectInfo, e.CommandInfo.Parameters[0]) : "") + AddStringParameter(ProjectInfo, e.CommandInfo.Parameters[Offset]) + AddStringParameter(ProjectInfo, e.CommandInfo.Parameters[Offset + 1]);
            }
            else if (CUtils.InvariantCompare(e.CommandInfo.Name, "GetConstantName"))
            {
                e.CommandInfo.CheckParameterCount(2, 3);
                Int32 Offset = (e.CommandInfo.Parameters.Count == 3 ? 1 : 0);
                // The last argument is passed raw because it is the numeric value whose name is
                // wanted, e.g. (__Object__, "Colors", 2).
                Value += ObjectParamName + (Offset == 1 ? AddStringParameter(ProjectInfo, e.CommandInfo.Parameters[0]) : "") + AddStringParameter(ProjectInfo, e.CommandInfo.Parameters[Offset]) + AddParameter(e.CommandInfo.Parameters[Offset + 1]);
            }
            else if (CUtils.InvariantCompare(e.CommandInfo.Name, "GetConstantCaption"))
            {
                e.CommandInfo.CheckParameterCount(2, 3);
                Int32 Offset = (e.CommandInfo.Parameters.Count == 3 ? 1 : 0);
                double Number = 0;
                // A numeric last argument is passed raw, so the Double overload of
                // GetConstantCaption is called; anything else is quoted, so the Name overload is
                // called. "2" stays 2, Red becomes "Red".
                Boolean Result = Double.TryParse(e.CommandInfo.Parameters[Offset + 1], out Number);
                Value += ObjectParamName + (Offset == 1 ? AddStringParameter(ProjectInfo, e.CommandInfo.Parameters[0]) : "") + AddStringParameter(ProjectInfo, e.CommandInfo.Parameters[Offset]) + (Result ? AddParameter(e.CommandInfo.Parameters[Offset + 1]) : AddStringParameter(ProjectInfo, e.CommandInfo.Parameters[Offset + 1]));
            }
            else if (CUtils.InvariantCompare(e.CommandInfo.Name, "GetText"))
            {
                e.CommandInfo.CheckParameterCount(1, 2);
                Int32 Offset = (e.CommandInfo.Parameters.Count == 2 ? 1 : 0);
                // The optional leading argument is a project name, and the text name follows it.
                Value += ObjectParamName + (Offset == 1 ? AddStringParameter(ProjectInfo, e.CommandInfo.Parameters[0]) : "") + AddStringParameter(ProjectInfo, e.CommandInfo.Parameters[Offset]);
            }
            else if (CUtils.InvariantCompare(e.CommandInfo.Name, "CompanyRightsEnabled") ||
                CUtils.InvariantCompare(e.CommandInfo.Name, "CompanyRightsEnabled") ||
                CUtils.InvariantCompare(e.CommandInfo.Name, "PeriodRightsEnabled") ||
                CUtils.InvariantCompare(e.CommandInfo.Name, "CommandRightsEnabled") ||
                CUtils.InvariantCompare(e.CommandInfo.Name, "ReportRightsEnabled") ||
                CUtils.InvariantCompare(e.CommandInfo.Name, "UserReportRightsEnabled") ||
                CUtils.InvariantCompare(e.CommandInfo.Name, "PartRightsEnabled") ||
                CUtils.InvariantCompare(e.CommandInfo.Name, "PartManagerRightsEnabled") ||
                CUtils.InvariantCompare(e.CommandInfo.Name, "DataObjectRightsEnabled") ||
                CUtils.InvariantCompare(e.CommandInfo.Name, "DataObjectReportRightsEnabled") ||
                CUtils.InvariantCompare(e.CommandInfo.Name, "DataObjectUserReportRightsEnabled") ||
                CUtils.InvariantCompare(e.CommandInfo.Name, "TableRightsEnabled") ||
                CUtils.InvariantCompare(e.CommandInfo.Name, "ViewRightsEnabled") ||
                CUtils.InvariantCompare(e.CommandInfo.Name, "ManagedViewRightsEnabled") ||
                CUtils.InvariantCompare(e.CommandInfo.Name, "UnManagedViewRightsEnabled") ||
                CUtils.InvariantCompare(e.CommandInfo.Name, "UnitedViewRightsEnabled") ||
                CUtils.InvariantCompare(e.CommandInfo.Name, "ProcedureRightsEnabled") ||
                CUtils.InvariantCompare(e.CommandInfo.Name, "GetUserNo") ||
                CUtils.InvariantCompare(e.CommandInfo.Name, "GetUserName") ||
                CUtils.InvariantCompare(e.CommandInfo.Name, "GetCompanyNo") ||
                CUtils.InvariantCompare(e.CommandInfo.Name, "GetPeriodNo"))
            {
                // Each of these commands takes no arguments and is passed only the object
                // parameter.
                e.CommandInfo.CheckParameterCount(0);
                Value += ObjectParamName;
            }
            else if (
                CUtils.InvariantCompare(e.CommandInfo.Name, "FieldExists") ||
                e.CommandInfo.IsGetValueCommand() ||
                e.CommandInfo.IsGetOriginalValueCommand() ||
                e.CommandInfo.IsGetCompareValueCommand())
            {
                // These commands take a field name, or a table name followed by a field name. The
                // field is checked here, when the script is converted, so a wrong name fails at
                // conversion and not at run time.
                e.CommandInfo.CheckParameterCount(1, 2);
                Int32 Offset = (e.CommandInfo.Parameters.Count == 2 ? 1 : 0);
                String Table = Offset == 1 ? e.CommandInfo.Parameters[0] : "";
                String Field = e.CommandInfo.Parameters[Offset];
                CFieldInfo FieldInfo = null;
                // The table form works only for part fields: the table is looked up in the part
                // that owns the first field, and the field is then looked up in that table.
                if (Offset == 1)
                {
                    if (Fields.Count == 0)
                        throw new CProjectException(
                            "Alan listesi boş !" + Environment.NewLine + 
                            "CommandName = " + e.CommandInfo.Name + Environment.NewLine + 
                            "Object = " + Object + Environment.NewLine + 
                            "TableName = " + Table + Environment.NewLine + 
                            "FieldName = " + Field);
                    if (!(Fields[0] is CPartFieldInfo))
                        throw new CProjectException(
                            "Alanın tablosunu ancak bölümde belirtebilirsiniz !" + Environment.NewLine + 
                            "CommandName = " + e.CommandInfo.Name + Environment.NewLine + 
                            "Object = " + Object + Environment.NewLine + 
                            "TableName = " + Table + Environment.NewLine + 
                            "FieldName = " + Field);
                    CPartTableInfo TableInfo = (Fields[0] as CPartFieldInfo).Owner.PartInfo.Tables[e.CommandInfo.Parameters[0]];
                    if (TableInfo == null)
                        throw new CProjectException(
                            "Alanın tablosu bölümde bulunamadı !" + Environment.NewLine +
                            "CommandName = " + e.CommandInfo.Name + Environment.NewLine + 
                            (Fields[0] as CPartFieldInfo).Owner.GetIdentifierMessage() + Environment.NewLine + 
                            "Object = " + Object + Environment.NewLine + 
                            "TableName = " + Table + Environment.NewLine + 
                            "FieldName = " + Field);
                    FieldInfo = TableInfo[Field];
                }
                else
                    FieldInfo = Fields[Field];
                // Both forms require the field to exist in the chosen list.
                if (FieldInfo == null)
                    throw new CProjectException(
                        "Alan nesnede bulunamadı !" + Environment.NewLine + 
                        "CommandName = " + e.CommandInfo.Name + Environment.NewLine + 
                        "Object = " + Object + Environment.NewLine + 
                        "FieldName = " + Field);
                // FieldExists only checks the field name and does not add a Selected requirement.
                if (CUtils.InvariantCompare(e.CommandInfo.Name, "FieldExists"))
                    Value += ObjectParamName + AddParameter(DataParamName) + AddStringParameter(ProjectInfo, e.CommandInfo.Parameters[Offset]) + (Offset == 1 ? AddStringParameter(ProjectInfo, e.CommandInfo.Parameters[0]) : "");
                else
                {
                    // Value reads need the field to be selected.
                    if (!FieldInfo.Selected)
                        throw new CProjectException(
                            "Alan seçili olmalıdır !" + Environment.NewLine + 
                            "CommandName = " + e.CommandInfo.Name + Environment.NewLine + 
                            "Field = " + FieldInfo);
                    // An expression field shown in the record list may only read fields that are
                    // also in the record list.
                    if (ScriptType == CScriptType.FieldExpression && Object is CFieldInfo && (Object as CFieldInfo).VisualAndHasExpressionAndNotHasSqlExpression && !FieldInfo.RecordList && (Object as CFieldInfo).RecordList)
                        throw new CProjectException(
                            "Alan kayıt listesinde getirilmiyor fakat ifadesinde kullanılan alan kayıt listesinde getiriliyor, ikisi de kayıt listesinde getirilmeli !" + Environment.NewLine + 
                            "CommandName = " + e.CommandInfo.Name + Environment.NewLine + 
                            "Object = " + Object + Environment.NewLine + 
                            "Field = " + FieldInfo);
                    // The original and compare variants are normalised to GetValue or
                    // GetOriginalValue, and a compare read passes the compare data parameter
                    // instead of the data. The field goes before the table to match the helper
                    // signature: GetValue(Orders, Amount) becomes __Helper__.GetValue(__Object__,
                    // __Data__, "Amount", "Orders").
                    Value = (e.CommandInfo.IsGetOriginalValueCommand() ? "GetOriginalValue" : "GetValue") + '(' + ObjectParamName + AddParameter(e.CommandInfo.IsGetCompareValueCommand() ? CompareDataParamName : DataParamName) + AddStringParameter(ProjectInfo, e.CommandInfo.Parameters[Offset]) + (Offset == 1 ? AddStringParameter(ProjectInfo, e.CommandInfo.Parameters[0]) : "");
                }
                // UsedFields may be null when a caller does not collect used fields.
                if (UsedFields != null) UsedFields.Add(FieldInfo);
            }
            else if (e.CommandInfo.IsGetChangedFieldCommand())
            {
                e.CommandInfo.CheckParameterCount(0);
                Value = "GetChangedField" + '(' + ObjectParamName;
            }
            else if (CUtils.InvariantCompare(e.CommandInfo.Name, "IsNew") || CUtils.InvariantCompare(e.CommandInfo.Name, "IsModified"))
            {
                e.CommandInfo.CheckParameterCount(0, 1);
                // The data parameter is passed so the helper can test the row state; the optional
                // argument is a table name.
                Value += ObjectParamName + AddParameter(DataParamName) + (e.CommandInfo.Parameters.Count == 1 ? AddStringParameter(ProjectInfo, e.CommandInfo.Parameters[0]): "");
            }
            else if (e.CommandInfo.IsGetCountCommand())
            {
                e.CommandInfo.CheckParameterCount(0, 1);
                Value = "GetCount" + '(' + ObjectParamName + (e.CommandInfo.Parameters.Count == 1 ? AddStringParameter(ProjectInfo, e.CommandInfo.Parameters[0]) : "");
            }
            else if (e.CommandInfo.IsIsReadOnlyCommand())
            {
                e.CommandInfo.CheckParameterCount(0, 1);
                Value = "IsReadOnly" + '(' + ObjectParamName + (e.CommandInfo.Parameters.Count == 1 ? AddStringParameter(ProjectInfo, e.CommandInfo.Parameters[0]) : "");
            }
            else if (CUtils.InvariantCompare(e.CommandInfo.Name, "GetSystemValue"))
            {
                e.CommandInfo.CheckParameterCount(1, 2);
                // The optional second argument is emitted raw as the default value expression.
                Value += ObjectParamName + AddStringParameter(ProjectInfo, e.CommandInfo.Parameters[0]) + (e.CommandInfo.Parameters.Count == 2 ? ", " + e.CommandInfo.Parameters[1] : "");
            }
            else if (CUtils.InvariantCompare(e.CommandInfo.Name, "GetProperty") || CUtils.InvariantCompare(e.CommandInfo.Name, "GetPartProperty") || CUtils.InvariantCompare(e.CommandInfo.Name, "HasRole"))
            {
                e.CommandInfo.CheckParameterCount(1);
                Value += ObjectParamName + AddStringParameter(ProjectInfo, e.CommandInfo.Parameters[0]);
            }
            else if (e.CommandInfo.IsGetRoleCountCommand())
            {
                e.CommandInfo.CheckParameterCount(0);
                Value = "GetRoleCount" + '(' + ObjectParamName;
            }
            else if (e.CommandInfo.IsGetSpecialRightCountCommand())
            {
                e.CommandInfo.CheckParameterCount(0, 1);
                // The optional argument is the right type name that GetSpecialRightCount accepts.
                Value = "GetSpecialRightCount" + '(' + ObjectParamName + (e.CommandInfo.Parameters.Count > 0 ? AddStringParameter(ProjectInfo, e.CommandInfo.Parameters[0]) : "") + (e.CommandInfo.Parameters.Count == 2 ? AddStringParameter(ProjectInfo, e.CommandInfo.Parameters[1]) : "");
            }
            else if (CUtils.InvariantCompare(e.CommandInfo.Name, "GetUrlParameter"))
            {
                e.CommandInfo.CheckParameterCount(1);
                // No object parameter is passed, and the name is always quoted, even if it is not
                // an identifier.
                Value += GetStringParameter(e.CommandInfo.Parameters[0]);
            }
            else if (CUtils.InvariantCompare(e.CommandInfo.Name, "NewGuid"))
                e.CommandInfo.CheckParameterCount(0);
            else
                throw new CProjectException("Komutun karşılığı bulunamadı !" + Environment.NewLine + "CommandName = " + e.CommandInfo.Name);
            // Example: "GetUserNo(__Object__" becomes "__Helper__.GetUserNo(__Object__)".
            return HelperParamName + "." + Value + ')';
        }
        /// <summary>
        /// The stored bytes are decompressed first. Only the Default state loads and returns the
        /// assembly; the Testing state hands the bytes to the project's compiler, and all other
        /// states return null.
        /// </summary>
        public static Assembly LoadAssembly(ICompileableObject Object, Byte[] Buffer)
        {
            Buffer = CCompression.DeCompress(Buffer);
            if (Object.ProjectInfo.Projects.State == CProjectInfoState.Default)
                return Assembly.Load(Buffer);
            else
            {
                if (Object.ProjectInfo.Projects.State == CProjectInfoState.Testing)
                    Object.ProjectInfo.Compiler.LoadAssembly(Buffer);
                return null;
            }
        }
        /// <summary>
        /// Returns null whenever LoadAssembly returns null, which is every state other than
        /// Default.
        /// </summary>
        public static Type GetScriptClass(ICompileableObject Object, Byte[] Buffer)
        {
            Assembly Assembly = LoadAssembly(Object, Buffer);
            if (Assembly != null) return Assembly.GetType(ScriptClassName);
            else return null;
        }
        /// <summary>
        /// Returns the stored bytes still compressed, or null for a missing or zero-length value;
        /// LoadAssembly expects these compressed bytes.
        /// </summary>
        public static Byte[] GetAssemblyFromField(DataRowView RowView, string FieldName = AssemblyFieldName)
        {
            if (CUtils.IsNull(RowView[FieldName] as Byte[]) || (RowView[FieldName] as Byte[]).Length == 0) return null;
            else return RowView[FieldName] as Byte[];
        }
        /// <summary>
        /// Compresses before storing so that LoadAssembly can decompress, and ends the row edit to
        /// commit the value to the row.
        /// </summary>
        public static void SetAssemblyToField(DataRowView RowView, Byte[] Assembly, string FieldName = AssemblyFieldName)
        {
            RowView[FieldName] = CCompression.Compress(Assembly);
            RowView.EndEdit();
        }
        public static string CorrectMethodName(string Value)
        {
            // Example: "Foo`1" becomes "Foo1".
            return Value.Replace("`", "");
        }
        public Object Invoke(MethodInfo Method, Object Object, Object Data, Object CompareData, Type DataType, Object DefaultValue)
        {
            // The arguments follow the MethodTemplates order. The used-fields flag is false so the
            // script is evaluated, not the field list returned. An exception thrown by the script
            // comes back wrapped in TargetInvocationException, as MethodInfo.Invoke does.
            Object Value = Method.Invoke(null, new Object[] { this, Object, Data, CompareData, false });
            // A non-null result is converted to DataType with Convert.ChangeType; a null result
            // gives DefaultValue unconverted.
            if(!CUtils.IsNull(Value)) return Convert.ChangeType(Value, DataType);
            return DefaultValue;
        }
        public Object Invoke(CExpressionInfo Expression, Object Object, Object Data, Object CompareData, Type DataType, Object DefaultValue)
        {
            // The expression must have been compiled and given its Method before it can be
            // invoked.
            if (Expression.Method == null) throw new CProjectException("Derlenmiş metod bulunamadı !" + Environment.NewLine + "Script = " + Expression.Expression);
            return Invoke(Expression.Method, Object, Data, CompareData, DataType, DefaultValue);
        }
        protected Exception CreateWrongTypeException(Type Type, Type DesiredType)
        {
            return new CProjectException("Yanlış tipte nesne parametre olarak verilmiş !" + Environment.NewLine + "Type = " + Type + Environment.NewLine + "DesiredType = " + DesiredType);
        }
        public virtual T CheckAndGetObject<T>(Object Object) where T: class
        {
            // A value of the wrong type throws CProjectException naming the actual and the
            // expected type.
            if (!(Object is T)) throw CreateWrongTypeException(Object.GetType(), typeof(T));
            return Object as T;
        }
        protected CProjectInfo GetProjectInfo(CProjectInfo ProjectInfo, String ProjectName)
        {
            // Looks the project up by name in the same project collection; an unknown name throws.
            CProjectInfo Result = ProjectInfo.Projects[ProjectName];
            if (Result == null)
                throw new CProjectException("Proje bulunamadı !" + Environment.NewLine + ProjectInfo.GetIdentifierMessage() + Environment.NewLine + "ProjectName = " + ProjectName);
            return Result;
        }
        public int[] GetDependentProjectNos(Object Object, string ProjectName = null)
        {
            CProjectInfo ProjectInfo = CheckAndGetObject<CProjectInfo>(Object);
            if (!String.IsNullOrEmpty(ProjectName)) ProjectInfo = GetProjectInfo(ProjectInfo, ProjectName);
            // A project without dependencies returns { 0 }, not an empty array, so callers always
            // get at least one number.
            if (ProjectInfo.ProjectDependencies.Count > 0)
            {
                List<int> Result = new List<int>();
                foreach (CProjectInfo Item in ProjectInfo.ProjectDependencies)
                    Result.Add(Item.No);
                return Result.ToArray();
            }
            else
                return new int[] { 0 };
        }
        protected CConstantInfo GetConstantInfo(Object Object, String ProjectName, String ConstantName)
        {
            CProjectInfo ProjectInfo = CheckAndGetObject<CProjectInfo>(Object);
            if (!String.IsNullOrEmpty(ProjectName)) ProjectInfo = GetProjectInfo(ProjectInfo, ProjectName);
            CConstantInfo ConstantInfo = ProjectInfo.Constants[ConstantName];
            if (ConstantInfo == null)
                throw new CProjectException("Sabit bulunamadı !" + Environment.NewLine + ProjectInfo.GetIdentifierMessage() + Environment.NewLine + "ConstantName = " + ConstantName);
            return ConstantInfo;
        }
        protected CConstantValue GetConstantValue(Object Object, String ProjectName, String ConstantName, String Name, double Value)
        {
            CConstantInfo ConstantInfo = GetConstantInfo(Object, ProjectName, ConstantName);
            // A non-empty Name selects the value by name, otherwise by the numeric Value. So a
            // name-based caller with an empty Name ends up looking up the value 0.
            CConstantValue ConstantValue = !String.IsNullOrEmpty(Name) ? ConstantInfo.Values[Name] : ConstantInfo.Values.GetByValue(Value);
            if (ConstantValue == null)
                throw new CProjectException("Sabite ait değer bulunamadı !" + Environment.NewLine + 
                    "ConstantName = " + ConstantInfo.Name + Environment.NewLine + 
                    "Name = " + Name);
            return ConstantValue;
        }
        public double GetConstantValue(Object Object, String ProjectName, String ConstantName, String Name)
        {
            return GetConstantValue(Object, ProjectName, ConstantName, Name, 0).Value;
        }
        public double GetConstantValue(Object Object, String ConstantName, String Name)
        {
            // The empty project name keeps the object's own project; the overloads below do the
            // same.
            return GetConstantValue(Object, "", ConstantName, Name);
        }
        public string GetConstantName(Object Object, String ProjectName, String ConstantName, double Value)
        {
            return GetConstantValue(Object, ProjectName, ConstantName, null, Value).Name;
        }
        public string GetConstantName(Object Object, String ConstantName, double Value)
        {
            return GetConstantName(Object, "", ConstantName, Value);
        }
        public String GetConstantCaption(Object Object, String ProjectName, String ConstantName, String Name)
        {
            return GetConstantValue(Object, ProjectName, ConstantName, Name, 0).Caption;
        }
        public String GetConstantCaption(Object Object, String ConstantName, String Name)
        {
            return GetConstantCaption(Object, "", ConstantName, Name);
        }
        public String GetConstantCaption(Object Object, String ProjectName, String ConstantName, Double Value)
        {
            return GetConstantValue(Object, ProjectName, ConstantName, null, Value).Caption;
        }
        public String GetConstantCaption(Object Object, String ConstantName, Double Value)
        {
            return GetConstantCaption(Object, "", ConstantName, Value);
        }
        public String GetText(Object Object, String ProjectName, String Name)
        {
            CProjectInfo ProjectInfo = CheckAndGetObject<CProjectInfo>(Object);
            if (!String.IsNullOrEmpty(ProjectName)) ProjectInfo = GetProjectInfo(ProjectInfo, ProjectName);
            // The text must exist in the chosen project, otherwise CProjectException is thrown.
            CTextInfo TextInfo = ProjectInfo.Texts[Name];
            if (TextInfo == null)
                throw new CProjectException("Metin bulunamadı !" + Environment.NewLine + ProjectInfo.GetIdentifierMessage() + Environment.NewLine + "TextName = " + Name);
            return TextInfo.Value;
        }
        public bool CompanyRightsEnabled(Object Object)
        {
            // Each of these flag methods reads the flag of the same name on the CProjectInfo
            // passed as Object.
            return CheckAndGetObject<CProjectInfo>(Object).CompanyRightsEnabled;
        }
        public bool PeriodRightsEnabled(Object Object)
        {
            return CheckAndGetObject<CProjectInfo>(Object).PeriodRightsEnabled;
        }
        public bool CommandRightsEnabled(Object Object)
        {
            return CheckAndGetObject<CProjectInfo>(Object).CommandRightsEnabled;
        }
        public bool ReportRightsEnabled(Object Object)
        {
            return CheckAndGetObject<CProjectInfo>(Object).ReportRightsEnabled;
        }
        public bool UserReportRightsEnabled(Object Object)
        {
            return CheckAndGetObject<CProjectInfo>(Object).UserReportRightsEnabled;
        }
        public bool PartRightsEnabled(Object Object)
        {
            return CheckAndGetObject<CProjectInfo>(Object).PartRightsEnabled;
        }
        public bool PartManagerRightsEnabled(Object Object)
        {
            return CheckAndGetObject<CProjectInfo>(Object).PartManagerRightsEnabled;
        }
        public bool DataObjectRightsEnabled(Object Object)
        {
            return CheckAndGetObject<CProjectInfo>(Object).DataObjectRightsEnabled;
        }
        public bool DataObjectReportRightsEnabled(Object Object)
        {
            return CheckAndGetObject<CProjectInfo>(Object).DataObjectReportRightsEnabled;
        }
        public bool DataObjectUserReportRightsEnabled(Object Object)
        {
            return CheckAndGetObject<CProjectInfo>(Object).DataObjectUserReportRightsEnabled;
        }
        public bool TableRightsEnabled(Object Object)
        {
            return CheckAndGetObject<CProjectInfo>(Object).TableRightsEnabled;
        }
        public bool ViewRightsEnabled(Object Object)
        {
            return CheckAndGetObject<CProjectInfo>(Object).ViewRightsEnabled;
        }
        public bool ManagedViewRightsEnabled(Object Object)
        {
            return CheckAndGetObject<CProjectInfo>(Object).ManagedViewRightsEnabled;
        }
        public bool UnManagedViewRightsEnabled(Object Object)
        {
            return CheckAndGetObject<CProjectInfo>(Object).UnManagedViewRightsEnabled;
        }
        public bool UnitedViewRightsEnabled(Object Object)
        {
            return CheckAndGetObject<CProjectInfo>(Object).UnitedViewRightsEnabled;
        }
        public bool ProcedureRightsEnabled(Object Object)
        {
            return CheckAndGetObject<CProjectInfo>(Object).ProcedureRightsEnabled;
        }
        public int GetUserNo(Object Object)
        {
            // These four methods need a CDynamicProjectInfo, which carries the user, company and
            // period info; a plain CProjectInfo throws a wrong-type error.
            return CheckAndGetObject<CDynamicProjectInfo>(Object).UserInfo.No;
        }
        public string GetUserName(Object Object)
        {
            return CheckAndGetObject<CDynamicProjectInfo>(Object).UserInfo.Name;
        }
        public int GetCompanyNo(Object Object)
        {
            return CheckAndGetObject<CDynamicProjectInfo>(Object).CompanyInfo.No;
        }
        public int GetPeriodNo(Object Object)
        {
            return CheckAndGetObject<CDynamicProjectInfo>(Object).PeriodInfo.No;
        }
        public object GetSystemValue(Object Object, string Key, object DefaultValue = null)
        {
            CDynamicProjectInfo ProjectInfo = CheckAndGetObject<CDynamicProjectInfo>(Object);
            object Result = ProjectInfo.GetSystemValue(Key, DefaultValue);
            // In any state other than Default the value is replaced by 0, so the missing-value
            // error below can only occur in the Default state.
            if (!(ProjectInfo.ProjectInfo.Projects.State == CProjectInfoState.Default)) Result = 0;
            if (Result == null)
                throw new CProjectException("Sistem değeri bulunamadı !" + Environment.NewLine + "Key = " + Key);
            return Result;
        }
        public bool HasRole(Object Object, string Name)
        {
            CDynamicProjectInfo ProjectInfo = CheckAndGetObject<CDynamicProjectInfo>(Object);
            // The role must be defined in the project, otherwise CProjectException is thrown even
            // when the user's role check would be false.
            if (ProjectInfo.ProjectInfo.Roles[Name] == null) throw new CProjectException("Rol bulunamadı !" + Environment.NewLine + "RoleName = " + Name);
            return ProjectInfo.UserInfo.HasRole(Name);
        }
        public int GetRoleCount(Object Object)
        {
            return CheckAndGetObject<CProjectInfo>(Object).Roles.Count;
        }
        public object GetSpecialRight(Object Object, String Name)
        {
            CDynamicProjectInfo ProjectInfo = CheckAndGetObject<CDynamicProjectInfo>(Object);
            // The right is looked up in the current user's special rights, and a missing name
            // throws.
            var ParameterItemValue = ProjectInfo.UserInfo.SpecialRights[Name];
            if (ParameterItemValue == null) throw new CProjectException("Özel hak bulunamadı !" + Environment.NewLine + "Name = " + Name);
            return ParameterItemValue.Value;
        }
        public int GetSpecialRightCount(Object Object, String RightType = null)
        {
            CProjectInfo ProjectInfo = CheckAndGetObject<CProjectInfo>(Object);
            // A null or empty type gives the total count; the five type names are matched with
            // InvariantCompare, and any other name throws.
            if (!String.IsNullOrEmpty(RightType))
            {
                if (CUtils.InvariantCompare(RightType, "User"))
                    return ProjectInfo.SpecialRights.UserRights.Count;
                else
                if (CUtils.InvariantCompare(RightType, "Group"))
                    return ProjectInfo.SpecialRights.GroupRights.Count;
                else
                if (CUtils.InvariantCompare(RightType, "Company"))
                    return ProjectInfo.SpecialRights.CompanyRights.Count;
                else
                if (CUtils.InvariantCompare(RightType, "Period"))
                    return ProjectInfo.SpecialRights.PeriodRights.Count;
                else
                if (CUtils.InvariantCompare(RightType, "Part"))
                    return ProjectInfo.SpecialRights.PartRights.Count;
                else
                    throw new CProjectException("Hak tipi bulunamadı !" + Environment.NewLine + ProjectInfo.GetIdentifierMessage() + Environment.NewLine + "RightType = " + RightType);
            }
            return ProjectInfo.SpecialRights.Count;
        }
        public Guid NewGuid()
        {
            return Guid.NewGuid();
        }
        public object GetUrlParameter(String Name)
        {
            // Reads the query string of the current HTTP request, and a missing parameter gives
            // false instead of null.
            object Value = CWebHelper.GetParameter<object>(HttpContext.Current.Request.QueryString, Name);
            if (Value == null) Value = false;
            return Value;
        }
        public virtual bool IsNew(Object Object, Object Data, String TableName = "")
        {
            // Without a data row there is nothing new. TableName is not used here.
            if (Data == null) return false;
            return CDataHelper.IsNewRow(Data);
        }
        public virtual bool IsModified(Object Object, Object Data, String TableName = "")
        {
            // Same rule as IsNew: null data gives false.
            if (Data == null) return false;
            return CDataHelper.IsModifiedRow(Data);
        }
        public virtual int GetProjectNo(Object Object)
        {
            // Needs a CDynamicProjectInfo and returns the number of the project it wraps.
            return CheckAndGetObject<CDynamicProjectInfo>(Object).ProjectInfo.No;
        }
        /// <summary>
        /// The members below work on the data row alone; helpers that know the data objects
        /// (tables, parts) override them. Without a data object there is nothing to count, no
        /// changed field, no property and nothing read-only.
        /// </summary>
        public virtual int GetCount(Object Object, String Name = null)
        {
            return 0;
        }
        public virtual string GetChangedField(Object Object)
        {
            return "";
        }
        public virtual object GetProperty(Object Object, String Name)
        {
            return null;
        }
        public virtual object GetPartProperty(Object Object, String Name)
        {
            return null;
        }
        public virtual bool IsReadOnly(Object Object, String TableName = null)
        {
            return false;
        }
        public virtual bool FieldExists(Object Object, Object Data, String FieldName, String TableName = null)
        {
            if (Data == null) return false;
            // Checks the columns of the table the data row belongs to, and TableName is not used
            // here.
            return CDataHelper.GetTable(Data).Columns[FieldName] != null;
        }
        /// <summary>
        /// Reads the field from the data row; TableName is not used here. A row without an
        /// original version (a new row) gives its current value.
        /// </summary>
        public virtual object GetValue(Object Object, Object Data, String FieldName, String TableName = null, bool OriginalValue = false)
        {
            if (Data == null) return null;
            // DataRowVersion.Default gives the proposed value while a row is being edited and the
            // current value otherwise.
            return CDataHelper.GetData(Data, FieldName, OriginalValue && CDataHelper.GetDataRow(Data).HasVersion(DataRowVersion.Original) ? DataRowVersion.Original : DataRowVersion.Default);
        }
        public object GetOriginalValue(Object Object, Object Data, String FieldName, String TableName = null)
        {
            // Fixes OriginalValue to true; the generated calls from GetOriginalValue commands land
            // here.
            return GetValue(Object, Data, FieldName, TableName, true);
        }
    }
}
