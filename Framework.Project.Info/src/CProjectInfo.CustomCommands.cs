/*
 * Resolves custom script commands for a project by name. GetCustomCommandValue compares the
 * command name against a fixed set of names and checks the parameter count. It then forwards the
 * call to the shared default CScriptHelper instance, passing this project as context. Results come
 * back as strings: counts and flags go through ToString, and dependent project numbers are joined
 * into a comma-separated list. The caller reads e.Found to tell a handled command from an unknown
 * one, because both can yield an empty string. GetCustomCommandProjectInfo resolves a project
 * named in a command's first parameter and throws when it is missing.
 */
using System;
using Framework.Data.Sql;
using Framework.Utils;

namespace Framework.Project.Info
{
    #region CProjectInfo
    public partial class CProjectInfo
    {
        /// <summary>
        /// Each branch calls CheckParameterCount with the counts it accepts before it reads any
        /// parameter, then returns the helper's result as text.
        /// </summary>
        public string GetCustomCommandValue(CGetCustomCommandValueEventArgs e)
        {
            // Found is set up front and cleared only on the fall-through path at the end, so every
            // branch that returns leaves it true.
            e.Found = true;
            int ArrayIndex = 0;
            string Result;
            string FirstParameter;
            string SecondParameter;
            string ThirdParameter;
            double ConstantValue;
            bool Numeric;
            // GetDependentProjectNos takes an optional single parameter, which is passed to the
            // helper as null when absent.
            if (CUtils.InvariantCompare(e.CommandInfo.Name, "GetDependentProjectNos"))
            {
                e.CommandInfo.CheckParameterCount(0, 1);
                Result = "";
                foreach (int OneProjectNo in CDefaultInstanceObject<CScriptHelper>.Default.GetDependentProjectNos(this, e.CommandInfo.Parameters.Count == 1 ? e.CommandInfo.Parameters[0] : null))
                {
                    // The separator goes before every number except the first. Projects 3 and 7
                    // give "3, 7", and with no dependent projects the result stays empty.
                    if (Result != "") Result += ", ";
                    Result += OneProjectNo;
                }
                return Result;
            }
            else if ((CUtils.InvariantCompare(e.CommandInfo.Name, "GetConstantValue")) || (CUtils.InvariantCompare(e.CommandInfo.Name, "GetConstantName")) || (CUtils.InvariantCompare(e.CommandInfo.Name, "GetConstantCaption")))
            {
                e.CommandInfo.CheckParameterCount(2, 3);
                // A third parameter means the optional leading one is present, so the fixed pair
                // shifts right by one. For ("P", "G", "5") ArrayIndex is 1, giving First "P",
                // Second "G", Third "5". For ("G", "5") First is null, Second "G", Third "5".
                if (e.CommandInfo.Parameters.Count == 3) ArrayIndex = 1;
                if (e.CommandInfo.Parameters.Count >= 2)
                {
                    FirstParameter = (ArrayIndex == 1) ? e.CommandInfo.Parameters[0] : null;
                    SecondParameter = e.CommandInfo.Parameters[ArrayIndex];
                    ThirdParameter = e.CommandInfo.Parameters[ArrayIndex + 1];
                    // GetConstantValue passes the third parameter as raw text, with no numeric
                    // check.
                    if (CUtils.InvariantCompare(e.CommandInfo.Name, "GetConstantValue")) return CDefaultInstanceObject<CScriptHelper>.Default.GetConstantValue(this, FirstParameter, SecondParameter, ThirdParameter).ToString();
                    else
                    {
                        ConstantValue = 0;
                        // double.TryParse uses the current culture's number format, so a decimal
                        // separator valid in one culture can fail to parse in another.
                        Numeric = double.TryParse(e.CommandInfo.Parameters[ArrayIndex + 1], out ConstantValue);
                        // Only GetConstantName requires a number; a non-numeric value throws a
                        // CProjectException that carries the command name.
                        if ((!Numeric) && (CUtils.InvariantCompare(e.CommandInfo.Name, "GetConstantName"))) throw new CProjectException("Komut parametresinde belirtilen sabit değeri uygun formatta değil !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "CommandName = " + e.CommandInfo.Name + Environment.NewLine + "ConstantValue = " + ConstantValue);
                        if (CUtils.InvariantCompare(e.CommandInfo.Name, "GetConstantCaption"))
                        {
                            // GetConstantCaption accepts either form: a parsed value selects the
                            // numeric overload, otherwise the raw text goes to the string
                            // overload.
                            if (Numeric) return CDefaultInstanceObject<CScriptHelper>.Default.GetConstantCaption(this, FirstParameter, SecondParameter, ConstantValue);
                            else return CDefaultInstanceObject<CScriptHelper>.Default.GetConstantCaption(this, FirstParameter, SecondParameter, ThirdParameter);
                        }
                        else return CDefaultInstanceObject<CScriptHelper>.Default.GetConstantName(this, FirstParameter, SecondParameter, ConstantValue);
                    }
                }
            }
            else if (CUtils.InvariantCompare(e.CommandInfo.Name, "GetText"))
            {
                e.CommandInfo.CheckParameterCount(1, 2);
                if (e.CommandInfo.Parameters.Count == 2) ArrayIndex = 1;
                // GetText takes one or two parameters. With two, the first is the optional leading
                // one; with one, null is passed in its place.
                return CDefaultInstanceObject<CScriptHelper>.Default.GetText(this, (ArrayIndex == 1) ? e.CommandInfo.Parameters[0] : null, e.CommandInfo.Parameters[ArrayIndex]);
            }
            else if (e.CommandInfo.IsGetRoleCountCommand())
            {
                // Role and special right commands are matched by CommandInfo's own predicates
                // rather than by a name comparison here. Special right count also takes an
                // optional parameter that defaults to null.
                e.CommandInfo.CheckParameterCount(0);
                return CDefaultInstanceObject<CScriptHelper>.Default.GetRoleCount(this).ToString();
            }
            else if (e.CommandInfo.IsGetSpecialRightCountCommand())
            {
                e.CommandInfo.CheckParameterCount(0, 1);
                return CDefaultInstanceObject<CScriptHelper>.Default.GetSpecialRightCount(this, e.CommandInfo.Parameters.Count == 1 ? e.CommandInfo.Parameters[0] : null).ToString();
            }
            else if (CUtils.InvariantCompare(e.CommandInfo.Name, "CompanyRightsEnabled"))
            {
                // This flag and every rights flag after it take no parameters and return the
                // helper's bool through ToString, giving "True" or "False".
                e.CommandInfo.CheckParameterCount(0);
                return CDefaultInstanceObject<CScriptHelper>.Default.CompanyRightsEnabled(this).ToString();
            }
            else if (CUtils.InvariantCompare(e.CommandInfo.Name, "PeriodRightsEnabled"))
            {
                e.CommandInfo.CheckParameterCount(0);
                return CDefaultInstanceObject<CScriptHelper>.Default.PeriodRightsEnabled(this).ToString();
            }
            else if (CUtils.InvariantCompare(e.CommandInfo.Name, "CommandRightsEnabled"))
            {
                e.CommandInfo.CheckParameterCount(0);
                return CDefaultInstanceObject<CScriptHelper>.Default.CommandRightsEnabled(this).ToString();
            }
            else if (CUtils.InvariantCompare(e.CommandInfo.Name, "ReportRightsEnabled"))
            {
                e.CommandInfo.CheckParameterCount(0);
                return CDefaultInstanceObject<CScriptHelper>.Default.ReportRightsEnabled(this).ToString();
            }
            else if (CUtils.InvariantCompare(e.CommandInfo.Name, "UserReportRightsEnabled"))
            {
                e.CommandInfo.CheckParameterCount(0);
                return CDefaultInstanceObject<CScriptHelper>.Default.UserReportRightsEnabled(this).ToString();
            }
            else if (CUtils.InvariantCompare(e.CommandInfo.Name, "PartRightsEnabled"))
            {
                e.CommandInfo.CheckParameterCount(0);
                return CDefaultInstanceObject<CScriptHelper>.Default.PartRightsEnabled(this).ToString();
            }
            else if (CUtils.InvariantCompare(e.CommandInfo.Name, "PartManagerRightsEnabled"))
            {
                e.CommandInfo.CheckParameterCount(0);
                return CDefaultInstanceObject<CScriptHelper>.Default.PartManagerRightsEnabled(this).ToString();
            }
            else if (CUtils.InvariantCompare(e.CommandInfo.Name, "DataObjectRightsEnabled"))
            {
                e.CommandInfo.CheckParameterCount(0);
                return CDefaultInstanceObject<CScriptHelper>.Default.DataObjectRightsEnabled(this).ToString();
            }
            else if (CUtils.InvariantCompare(e.CommandInfo.Name, "DataObjectReportRightsEnabled"))
            {
                e.CommandInfo.CheckParameterCount(0);
                return CDefaultInstanceObject<CScriptHelper>.Default.DataObjectReportRightsEnabled(this).ToString();
            }
            else if (CUtils.InvariantCompare(e.CommandInfo.Name, "DataObjectUserReportRightsEnabled"))
            {
                e.CommandInfo.CheckParameterCount(0);
                return CDefaultInstanceObject<CScriptHelper>.Default.DataObjectUserReportRightsEnabled(this).ToString();
            }
            else if (CUtils.InvariantCompare(e.CommandInfo.Name, "TableRightsEnabled"))
            {
                e.CommandInfo.CheckParameterCount(0);
                return CDefaultInstanceObject<CScriptHelper>.Default.TableRightsEnabled(this).ToString();
            }
            else if (CUtils.InvariantCompare(e.CommandInfo.Name, "ViewRightsEnabled"))
            {
                e.CommandInfo.CheckParameterCount(0);
                return CDefaultInstanceObject<CScriptHelper>.Default.ViewRightsEnabled(this).ToString();
            }
            else if (CUtils.InvariantCompare(e.CommandInfo.Name, "ManagedViewRightsEnabled"))
            {
                e.CommandInfo.CheckParameterCount(0);
                return CDefaultInstanceObject<CScriptHelper>.Default.ManagedViewRightsEnabled(this).ToString();
            }
            else if (CUtils.InvariantCompare(e.CommandInfo.Name, "UnManagedViewRightsEnabled"))
            {
                e.CommandInfo.CheckParameterCount(0);
                return CDefaultInstanceObject<CScriptHelper>.Default.UnManagedViewRightsEnabled(this).ToString();
            }
            else if (CUtils.InvariantCompare(e.CommandInfo.Name, "UnitedViewRightsEnabled"))
            {
                e.CommandInfo.CheckParameterCount(0);
                return CDefaultInstanceObject<CScriptHelper>.Default.UnitedViewRightsEnabled(this).ToString();
            }
            else if (CUtils.InvariantCompare(e.CommandInfo.Name, "ProcedureRightsEnabled"))
            {
                e.CommandInfo.CheckParameterCount(0);
                return CDefaultInstanceObject<CScriptHelper>.Default.ProcedureRightsEnabled(this).ToString();
            }
            else if (CUtils.InvariantCompare(e.CommandInfo.Name, "NewGuid"))
            {
                e.CommandInfo.CheckParameterCount(0);
                // The GUID text is wrapped in double quote characters, and they are part of the
                // returned string.
                return "\"" + CDefaultInstanceObject<CScriptHelper>.Default.NewGuid().ToString() + "\"";
            }
            // No name matched, so Found is cleared and the empty result must not be taken as a
            // value.
            e.Found = false;
            return "";
        }

        protected CProjectInfo GetCustomCommandProjectInfo(CCustomCommandInfo CommandInfo)
        {
            // Projects is indexed by the first parameter. A null result becomes a
            // CProjectException naming the command and the requested project.
            CProjectInfo Result = Projects[CommandInfo.Parameters[0]];
            if (Result == null) throw new CProjectException("Komut parametresinde belirtilen proje bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "CommandName = " + CommandInfo.Name + Environment.NewLine + "ProjectName = " + CommandInfo.Parameters[0]);
            return Result;
        }
    }
    #endregion
}
