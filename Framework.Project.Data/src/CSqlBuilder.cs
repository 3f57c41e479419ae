/*
 * Turns project metadata into SQL text for one database type: quoted names, literal values,
 * qualified field and table references, database and user prefixes, and custom commands embedded
 * in expression strings. Each custom command found in an expression is resolved in turn: row or
 * view values when a DataRow or DataView is supplied, then the built-in prefix commands, then the
 * project, then the OnGetCustomCommandValue event. Only commands that report Found are replaced in
 * the text. Field expressions are split into pieces, pieces that name fields are rewritten with
 * aliases or nested SQL, and the pieces are concatenated again. Alias and join-key state lives on
 * the instance between calls and is cleared by ResetAliases and ResetJoinKeys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Framework.Data;
using Framework.Data.Sql;
using Framework.Utils;
using Framework.Project.Info;

namespace Framework.Project.Data
{
    public partial class CSqlBuilder
    {
        /// <summary>
        /// Defaults to SQL Server, but every constructor overwrites it with its DatabaseType
        /// argument.
        /// </summary>
        public CDatabaseType DatabaseType = CDatabaseType.MSSqlServer;
        /// <summary>
        /// The access info of the builder's own database. GetDatabaseAccessInfo returns Empty when
        /// asked about this same database.
        /// </summary>
        public CSqlDatabaseAccessInfo DatabaseAccessInfo = new CSqlDatabaseAccessInfo();
        /// <summary>
        /// The access infos for other databases, looked up by CDatabaseInfo when a target differs
        /// from DatabaseAccessInfo.
        /// </summary>
        public CSqlDatabaseAccessInfoList DatabaseAccessInfos = new CSqlDatabaseAccessInfoList();
        private CAliasList Aliases = new CAliasList();
        private CKeyList JoinKeys = new CKeyList();
        /// <summary>
        /// Holds a relation item for SQL expression fields. It is never assigned in the code shown
        /// here.
        /// </summary>
        private CObjectRelationItemInfo SqlExpressionFieldObjectRelationItem = null;
        private int AliasRecursive = 0;
        private int JoinRecursive = 0;
        private int RelationItemIndex = 0;
        /// <summary>
        /// The last resolver tried for a custom command, after the built-in commands and
        /// ProjectInfo.GetCustomCommandValue.
        /// </summary>
        public event CGetCustomCommandValueEventHandler OnGetCustomCommandValue = null;

        /// <summary>
        /// Null access-info arguments keep the non-null defaults from the field initializers, so
        /// later lookups can dereference DatabaseAccessInfos without a null check.
        /// </summary>
        public CSqlBuilder(CDatabaseType DatabaseType, CSqlDatabaseAccessInfo DatabaseAccessInfo, CSqlDatabaseAccessInfoList DatabaseAccessInfos, CGetCustomCommandValueEventHandler OnGetCustomCommandValue)
        {
            this.DatabaseType = DatabaseType;
            if (DatabaseAccessInfo != null)
                this.DatabaseAccessInfo = DatabaseAccessInfo;
            if (DatabaseAccessInfos != null)
                this.DatabaseAccessInfos = DatabaseAccessInfos;
            this.OnGetCustomCommandValue = OnGetCustomCommandValue;
        }

        public CSqlBuilder(CDatabaseType DatabaseType, CSqlDatabaseAccessInfo DatabaseAccessInfo, CSqlDatabaseAccessInfoList DatabaseAccessInfos) : this(DatabaseType, DatabaseAccessInfo, DatabaseAccessInfos, null) { }
        public CSqlBuilder(CDatabaseType DatabaseType) : this(DatabaseType, null, null, null) { }

        /// <summary>
        /// Returns the builder itself, so callers that lock on SyncRoot and callers that lock on
        /// the instance share one lock.
        /// </summary>
        public object SyncRoot
        {
            get
            {
                return this;
            }
        }

        public string GetQuotedName(string Name)
        {
            return CSqlCommand.GetQuotedName(Name, DatabaseType);
        }

        /// <summary>
        /// Returns Empty when DatabaseInfo is null, when it refers to the same project number and
        /// database number as DatabaseAccessInfo, or when DatabaseAccessInfos has no entry for it.
        /// For example, a table in the builder's own database gets Empty and so no cross-database
        /// prefix. A table in another database gets that database's entry.
        /// </summary>
        public CSqlDatabaseAccessInfo GetDatabaseAccessInfo(CDatabaseInfo DatabaseInfo)
        {
            CSqlDatabaseAccessInfo oResult = CSqlDatabaseAccessInfo.Empty;
            CSqlDatabaseAccessInfo oDatabaseAccessInfo;
            // A database whose data file belongs to another database is resolved to that owner, so
            // both share one access info.
            if (DatabaseInfo != null && DatabaseInfo.DataFileOwnerDatabase != null)
                DatabaseInfo = DatabaseInfo.DataFileOwnerDatabase;
            if (DatabaseInfo != null && (DatabaseAccessInfo == null || DatabaseAccessInfo.DatabaseInfo == null || DatabaseAccessInfo.DatabaseInfo.ProjectInfo.No != DatabaseInfo.ProjectInfo.No || DatabaseAccessInfo.DatabaseInfo.No != DatabaseInfo.No))
            {
                oDatabaseAccessInfo = DatabaseAccessInfos[DatabaseInfo];
                if (oDatabaseAccessInfo != null)
                    oResult = oDatabaseAccessInfo;
            }
            return oResult;
        }

        /// <summary>
        /// Only objects implementing IDatabaseObject carry a database. Any other object falls
        /// through with null and gets Empty.
        /// </summary>
        public CSqlDatabaseAccessInfo GetDatabaseAccessInfo(CDataObjectInfo ObjectInfo)
        {
            CDatabaseInfo DatabaseInfo = null;
            if (ObjectInfo is IDatabaseObject)
                DatabaseInfo = (ObjectInfo as IDatabaseObject).DatabaseInfo;
            return GetDatabaseAccessInfo(DatabaseInfo);
        }

        /// <summary>
        /// The parameter count picks the database. Zero picks the project's master database, one is
        /// a database name in ProjectInfo, and two or three are a project name followed by a
        /// database name. The third parameter is ignored here. Four or more leave DatabaseInfo
        /// null, which yields Empty.
        /// </summary>
        public CSqlDatabaseAccessInfo GetDatabaseAccessInfo(CProjectInfo ProjectInfo, string CommandName, CStringList Parameters)
        {
            CDatabaseInfo DatabaseInfo = null;
            CProjectInfo oProjectInfo;
            if (Parameters == null || Parameters.Count == 0)
                DatabaseInfo = ProjectInfo.MasterDatabaseInfo;
            else if (Parameters.Count == 1)
            {
                DatabaseInfo = ProjectInfo.Databases[Parameters[0]];
                // Throws with the command and database names so the bad command parameter can be
                // located.
                if (DatabaseInfo == null)
                    throw new CProjectException("Komut parametresinde belirtilen veritabanı bulunamadı !" + Environment.NewLine + "CommandName = " + CommandName + Environment.NewLine + "DatabaseName = " + Parameters[0]);
            }
            else if (Parameters.Count == 2 || Parameters.Count == 3)
            {
                oProjectInfo = ProjectInfo.Projects[Parameters[0]];
                if (oProjectInfo == null)
                    throw new CProjectException("Komut parametresinde belirtilen veritabanı projesi bulunamadı !" + Environment.NewLine + "CommandName = " + CommandName + Environment.NewLine + "ProjectName = " + Parameters[0]);
                DatabaseInfo = oProjectInfo.Databases[Parameters[1]];
                if (DatabaseInfo == null)
                    throw new CProjectException("Komut parametresinde belirtilen veritabanı bulunamadı !" + Environment.NewLine + "CommandName = " + CommandName + Environment.NewLine + "DatabaseName = " + Parameters[1]);
            }
            return GetDatabaseAccessInfo(DatabaseInfo);
        }

        /// <summary>
        /// Clears the alias list and its recursion counter together, so the next SQL generation
        /// starts without aliases from earlier calls.
        /// </summary>
        public void ResetAliases()
        {
            Aliases.Clear();
            AliasRecursive = 0;
        }

        /// <summary>
        /// Clears the collected join keys and their recursion counter in the same way.
        /// </summary>
        public void ResetJoinKeys()
        {
            JoinKeys.Clear();
            JoinRecursive = 0;
        }

        /// <summary>
        /// Commands are resolved in list order. Each value is spliced into the current Expression
        /// through oCommand.SetValue, which also receives the whole command list. A command whose
        /// value is not Found is left untouched in the text.
        /// </summary>
        public string SetCustomCommands(CProjectInfo ProjectInfo, string Expression, List<CCustomCommandInfo> Commands)
        {
            string oValue;
            foreach (CCustomCommandInfo oCommand in Commands)
            {
                CGetCustomCommandValueEventArgs e = new CGetCustomCommandValueEventArgs(oCommand);
                oValue = GetCustomCommandValue(ProjectInfo, e);
                if (e.Found)
                    Expression = oCommand.SetValue(Commands, Expression, oValue);
            }
            return Expression;
        }

        public string SetCustomCommands(CProjectInfo ProjectInfo, string Expression)
        {
            return SetCustomCommands(ProjectInfo, Expression, CCustomCommandInfo.GetCommands(Expression));
        }

        /// <summary>
        /// e.Found is set before the checks so the built-in commands count as resolved when they
        /// return. GetDatabasePrefix takes 0, 1 or 2 parameters, as in GetDatabaseAccessInfo, and
        /// uses that database's user name. GetUserPrefix takes either 1 parameter (the user, with
        /// the master database) or 3 parameters (project, database, user). A null access info falls
        /// through to the project lookup.
        /// </summary>
        public string GetCustomCommandValue(CProjectInfo ProjectInfo, CGetCustomCommandValueEventArgs e)
        {
            e.Found = true;
            CSqlDatabaseAccessInfo oDatabaseAccessInfo;
            string oResult;
            if (CUtils.InvariantCompare(e.CommandInfo.Name, "GetDatabasePrefix"))
            {
                e.CommandInfo.CheckParameterCount(0, 1, 2);
                oDatabaseAccessInfo = GetDatabaseAccessInfo(ProjectInfo, e.CommandInfo.Name, e.CommandInfo.Parameters);
                if (oDatabaseAccessInfo != null)
                    return new CSqlDatabasePrefix(oDatabaseAccessInfo.DatabaseName, oDatabaseAccessInfo.UserName).ToSql(DatabaseType);
            }
            else if (CUtils.InvariantCompare(e.CommandInfo.Name, "GetUserPrefix"))
            {
                e.CommandInfo.CheckParameterCount(1, 3);
                if (e.CommandInfo.Parameters.Count == 1)
                {
                    oDatabaseAccessInfo = GetDatabaseAccessInfo(ProjectInfo, e.CommandInfo.Name, null);
                    if (oDatabaseAccessInfo != null)
                        return new CSqlDatabasePrefix(oDatabaseAccessInfo.DatabaseName, e.CommandInfo.Parameters[0]).ToSql(DatabaseType);
                }
                else if (e.CommandInfo.Parameters.Count == 3)
                {
                    oDatabaseAccessInfo = GetDatabaseAccessInfo(ProjectInfo, e.CommandInfo.Name, e.CommandInfo.Parameters);
                    if (oDatabaseAccessInfo != null)
                        return new CSqlDatabasePrefix(oDatabaseAccessInfo.DatabaseName, e.CommandInfo.Parameters[2]).ToSql(DatabaseType);
                }
            }
            // Anything not handled above goes to the project. The event is consulted only if
            // e.Found is false after that lookup, and its result replaces the project's.
            oResult = ProjectInfo.GetCustomCommandValue(e);
            if (!e.Found && OnGetCustomCommandValue != null)
                oResult = OnGetCustomCommandValue(this, e);
            return oResult;
        }

        /// <summary>
        /// Same loop as the row-less overload, but each command is resolved against the given row,
        /// parent row and view first.
        /// </summary>
        public string SetCustomCommands(CProjectInfo ProjectInfo, string Expression, List<CCustomCommandInfo> Commands, DataRow Row, DataRow ParentRow, DataView View)
        {
            string oValue;
            foreach (CCustomCommandInfo oCommand in Commands)
            {
                CGetCustomCommandValueEventArgs e = new CGetCustomCommandValueEventArgs(oCommand);
                oValue = GetCustomCommandValue(ProjectInfo, Row, ParentRow, View, e);
                if (e.Found)
                    Expression = oCommand.SetValue(Commands, Expression, oValue);
            }
            return Expression;
        }

        public string SetCustomCommands(CProjectInfo ProjectInfo, string Expression, DataRow Row, DataRow ParentRow, DataView View)
        {
            return SetCustomCommands(ProjectInfo, Expression, CCustomCommandInfo.GetCommands(Expression), Row, ParentRow, View);
        }

        /// <summary>
        /// With neither a row nor a view, the command is marked not Found and returns "". It stays
        /// in the text, and the project-level resolvers are not tried.
        /// </summary>
        public string GetCustomCommandValue(CProjectInfo ProjectInfo, DataRow Row, DataRow ParentRow, DataView View, CGetCustomCommandValueEventArgs e)
        {
            if (Row == null && View == null)
            {
                e.Found = false;
                return "";
            }
            else
            {
                bool Original;
                DataColumn oField;
                object oValue;
                DataRowVersion oRowVersion;
                e.Found = true;
                Original = false;
                // Because || short-circuits, Original is assigned only when the command is not a
                // GetValue command. It is true only for GetOriginalValue.
                if (e.CommandInfo.IsGetValueCommand() || (Original = e.CommandInfo.IsGetOriginalValueCommand()))
                {
                    e.CommandInfo.CheckParameterCount(1);
                    oField = null;
                    // The column is taken from the row's table, or from the view's table when
                    // there is no row. A missing column throws with the field name.
                    if (Row != null)
                        oField = Row.Table.Columns[e.CommandInfo.Parameters[0]];
                    else if (View != null)
                        oField = View.Table.Columns[e.CommandInfo.Parameters[0]];
                    if (oField == null)
                        throw new CProjectException("Komut parametresinde belirtilen alan bulunamadı !" + Environment.NewLine + "CommandName = " + e.CommandInfo.Name + Environment.NewLine + "FieldName = " + e.CommandInfo.Parameters[0]);
                    oValue = null;
                    // Maps the Original flag to the DataRowVersion used for every read below, so
                    // GetOriginalValue reads the original version instead of the current one.
                    oRowVersion = CDataHelper.GetDataRowVersion(Original);
                    if (Row != null)
                        oValue = Row[e.CommandInfo.Parameters[0], oRowVersion];
                    else if (ParentRow != null)
                    {
                        bool Found;
                        DataRelation oRelation;
                        int Index;
                        Found = false;
                        oRelation = oField.Table.ParentRelations[0];
                        for (Index = 0; Index < oRelation.ChildColumns.Length; Index++)
                        {
                            if (oRelation.ChildColumns[Index] == oField)
                            {
                                oValue = ParentRow[oRelation.ParentColumns[Index].ColumnName, oRowVersion];
                                Found = true;
                                break;
                            }
                        }
                        // A column that is not part of the relation gets the empty value of its
                        // data type. If there is neither a row nor a parent row, oValue stays null
                        // and is formatted as a null SQL value.
                        if (!Found)
                            oValue = CUtils.GetEmptyValue(oField.DataType);
                    }
                    return GetSqlValue(oValue, oField.DataType);
                }
                else if (e.CommandInfo.IsGetFieldValuesCommand())
                {
                    e.CommandInfo.CheckParameterCount(1);
                    if (View.Count > 0)
                        return GetFieldValues(View, e.CommandInfo.Parameters[0]);
                    else
                        return CUtils.GetEmptyValue(View.Table.Columns[e.CommandInfo.Parameters[0]].DataType).ToString();
                }
                return GetCustomCommandValue(ProjectInfo, e);
            }
        }

        /// <summary>
        /// Each row contributes one SQL literal, and literals after the first are preceded by ", ".
        /// For example, three rows give three literals separated by two commas, which suits an IN
        /// list. This uses the CSqlCommand overload without a database type.
        /// </summary>
        public static string GetFieldValues(DataView View, string FieldName)
        {
            string oResult = "";
            foreach (DataRowView oRow in View)
            {
                if (!String.IsNullOrEmpty(oResult))
                    oResult += ", ";
                oResult += CSqlCommand.GetSqlValue(oRow[FieldName], View.Table.Columns[FieldName].DataType);
            }
            return oResult;
        }

        /// <summary>
        /// Concatenates without separators, so any spacing and operators must already be inside the
        /// pieces.
        /// </summary>
        public static string JoinExpressionPieces(string[] Pieces)
        {
            string oResult = "";
            foreach (string oPiece in Pieces)
                oResult += oPiece;
            return oResult;
        }

        /// <summary>
        /// Rewrites Pieces in place and returns the same array. A piece is changed only if it names
        /// a field of ObjectInfo other than SourceField, which keeps a field's own expression from
        /// expanding itself. Every matched field is appended to UsedFields, which is created on
        /// first use and may contain duplicates.
        /// </summary>
        public string[] AddAliasToExpressionFieldNames(CDataObjectInfo ObjectInfo, CObjectRelationInfo MainRelationInfo, CFieldInfo SourceField, string[] Pieces, string Alias, ref CFieldInfoList UsedFields)
        {
            int Index;
            CFieldInfo oFieldInfo;
            CSqlField oField;
            for (Index = 0; Index < Pieces.Length; Index++)
            {                
                oFieldInfo = ObjectInfo[Pieces[Index]];
                if (oFieldInfo != null && oFieldInfo != SourceField)
                {
                    // Visual fields of a physical, or physically derived, owner are replaced by
                    // their underlying SQL. A visual field with neither a source relation nor an
                    // expression or aggregate keeps its piece text but is still recorded.
                    if (oFieldInfo.Visual && oFieldInfo.Owner.IsPhysicalOrDerivedObjectPhysical())
                    {
                        if (oFieldInfo.SourceObjectRelation != null)
                        {
                            // Uses the first item of the field's source relation. MainRelationInfo
                            // is passed only when it belongs to a different owner than the field;
                            // otherwise the field's own relation is used.
                            oField = GetVisualField(oFieldInfo, oFieldInfo.SourceObjectRelation.Items[0], (MainRelationInfo != null && MainRelationInfo.Owner != oFieldInfo.Owner) ? MainRelationInfo : oFieldInfo.SourceObjectRelation, false);
                            // The alias is blanked before ToSql so the field is emitted inside the
                            // surrounding expression without its column alias.
                            oField.Alias = "";
                            Pieces[Index] = oField.ToSql(DatabaseType);
                        }
                        else if (oFieldInfo.HasSqlExpression || oFieldInfo.AggregateInfo != null)
                        {
                            oField = GetField(ObjectInfo, oFieldInfo, MainRelationInfo, false, false, false, true);
                            oField.Alias = "";
                            Pieces[Index] = oField.ToSql(DatabaseType);
                        }
                    }
                    else
                        Pieces[Index] = GetSqlFieldName(oFieldInfo, Alias);
                    if (UsedFields == null)
                        UsedFields = new CFieldInfoList();
                    UsedFields.Add(oFieldInfo);
                }
            }
            return Pieces;
        }

        public string[] AddAliasToExpressionFieldNames(CDataObjectInfo ObjectInfo, CObjectRelationInfo MainRelationInfo, CFieldInfo SourceField, string[] Pieces, string Alias)
        {
            CFieldInfoList UsedFields = null;
            return AddAliasToExpressionFieldNames(ObjectInfo, MainRelationInfo, SourceField, Pieces, Alias, ref UsedFields);
        }

        /// <summary>
        /// Splits the expression into pieces, rewrites the field-name pieces and joins them back
        /// into a single string.
        /// </summary>
        public string AddAliasToExpression(CDataObjectInfo ObjectInfo, CObjectRelationInfo MainRelationInfo, CFieldInfo SourceField, string Expression, string Alias, ref CFieldInfoList UsedFields)
        {
            return JoinExpressionPieces(AddAliasToExpressionFieldNames(ObjectInfo, MainRelationInfo, SourceField, CUtils.SplitExpression(Expression), Alias, ref UsedFields));
        }

        public string AddAliasToExpression(CDataObjectInfo ObjectInfo, CObjectRelationInfo MainRelationInfo, CFieldInfo SourceField, string Expression, string Alias)
        {
            CFieldInfoList UsedFields = null;
            return AddAliasToExpression(ObjectInfo, MainRelationInfo, SourceField, Expression, Alias, ref UsedFields);
        }

        /// <summary>
        /// Uses the object's own name as the qualifying alias.
        /// </summary>
        public string AddAliasToExpression(CDataObjectInfo ObjectInfo, CObjectRelationInfo MainRelationInfo, CFieldInfo SourceField, string Expression, ref CFieldInfoList UsedFields)
        {
            return AddAliasToExpression(ObjectInfo, MainRelationInfo, SourceField, Expression, ObjectInfo.Name, ref UsedFields);
        }

        public string AddAliasToExpression(CDataObjectInfo ObjectInfo, CObjectRelationInfo MainRelationInfo, CFieldInfo SourceField, string Expression)
        {
            CFieldInfoList UsedFields = null;
            return AddAliasToExpression(ObjectInfo, MainRelationInfo, SourceField, Expression, ref UsedFields);
        }

        /// <summary>
        /// Aliases are cleared before and after the call, in a finally block, so alias state from
        /// this expression never leaks into later SQL, even when an exception is thrown.
        /// </summary>
        public string AddAliasToExpressionWithReset(CDataObjectInfo ObjectInfo, CObjectRelationInfo MainRelationInfo, CFieldInfo SourceField, string Expression)
        {
            ResetAliases();
            try
            {
                return AddAliasToExpression(ObjectInfo, MainRelationInfo, SourceField, Expression);
            }
            finally
            {
                ResetAliases();
            }
        }

        public string GetSqlValue(object Value, Type Type)
        {
            return CSqlCommand.GetSqlValue(Value, Type, DatabaseType);
        }

        /// <summary>
        /// Visual fields are referenced by their bare name. Other fields are qualified with the
        /// object name.
        /// </summary>
        public CSqlDataField GetSqlField(CDataObjectInfo ObjectInfo, CFieldInfo FieldInfo)
        {
            if (FieldInfo.Visual)
                return new CSqlDataField(FieldInfo.Name);
            else
                return new CSqlDataField(ObjectInfo.Name, FieldInfo.Name);
        }

        public CSqlDataField GetSqlField(CFieldInfo FieldInfo)
        {
            return GetSqlField(FieldInfo.Owner, FieldInfo);
        }

        public string GetSqlFieldName(CDataObjectInfo ObjectInfo, CFieldInfo FieldInfo)
        {
            return GetSqlField(ObjectInfo, FieldInfo).ToSql(DatabaseType);
        }

        public string GetSqlFieldName(CFieldInfo FieldInfo)
        {
            return GetSqlField(FieldInfo).ToSql(DatabaseType);
        }

        public CSqlDataField GetSqlField(CDataObjectInfo ObjectInfo, CFieldInfo FieldInfo, string OwnerAlias)
        {
            // An alias applies unless the field is a visual field of a table. It is built from the
            // database object's name plus OwnerAlias. An empty alias falls back to the object-name
            // qualification.
            if (!(FieldInfo.Owner is CTableInfo && FieldInfo.Visual) && !String.IsNullOrEmpty(OwnerAlias))
                return new CSqlDataField(new CSqlDataObject(ObjectInfo.DatabaseObject.Name, OwnerAlias), FieldInfo.Name);
            else
                return GetSqlField(ObjectInfo, FieldInfo);
        }

        public CSqlDataField GetSqlField(CFieldInfo FieldInfo, string OwnerAlias)
        {
            return GetSqlField(FieldInfo.Owner, FieldInfo, OwnerAlias);
        }

        public string GetSqlFieldName(CDataObjectInfo ObjectInfo, CFieldInfo FieldInfo, string OwnerAlias)
        {
            return GetSqlField(ObjectInfo, FieldInfo, OwnerAlias).ToSql(DatabaseType);
        }

        public string GetSqlFieldName(CFieldInfo FieldInfo, string OwnerAlias)
        {
            return GetSqlField(FieldInfo, OwnerAlias).ToSql(DatabaseType);
        }

        /// <summary>
        /// The database and user prefix come from the access info, which is Empty for the builder's
        /// own database. A null TableInfo produces a table from the alias alone.
        /// </summary>
        public CSqlTable GetSqlTable(CTableInfo TableInfo, string Alias)
        {
            CSqlDatabaseAccessInfo oDatabaseAccessInfo;
            if (TableInfo != null)
            {
                oDatabaseAccessInfo = GetDatabaseAccessInfo(TableInfo);
                return new CSqlTable(oDatabaseAccessInfo.DatabaseName, oDatabaseAccessInfo.UserName, TableInfo.Name, Alias);
            }
            else
                return new CSqlTable(Alias);
        }

        public CSqlTable GetSqlTable(CTableInfo TableInfo)
        {
            return GetSqlTable(TableInfo, "");
        }

        /// <summary>
        /// Only visual fields need relations. A field with a source relation adds it once. A field
        /// with a SQL expression recurses into the fields of the same owner that the expression
        /// names, skipping itself and fields that have their own expression. That skip stops chains
        /// of expression fields and keeps the recursion finite.
        /// </summary>
        public void GetRequiredObjectRelations(CFieldInfo FieldInfo, CObjectRelationInfoList Target)
        {
            if (FieldInfo.Visual)
            {
                if (FieldInfo.SourceObjectRelation != null)
                    Target.AddIfNotContains(FieldInfo.SourceObjectRelation);
                else if (FieldInfo.HasSqlExpression)
                {
                    string[] Pieces = CUtils.SplitExpression(FieldInfo.SqlExpression);
                    foreach (string oPiece in Pieces)
                    {
                        CFieldInfo oField = FieldInfo.Owner[oPiece];
                        if (oField != null && !oField.HasSqlExpression && oField != FieldInfo)
                            GetRequiredObjectRelations(oField, Target);
                    }
                }
            }
        }

        public void GetRequiredObjectRelations(CFieldInfoList Fields, CObjectRelationInfoList Target)
        {
            foreach (CFieldInfo oField in Fields)
                GetRequiredObjectRelations(oField, Target);
        }

        /// <summary>
        /// Relations only supplies the owner of the new list. Relations are collected from
        /// whichever of the five field lists are non-null, without duplicates.
        /// </summary>
        public CObjectRelationInfoList GetRequiredObjectRelations(CObjectRelationInfoList Relations, CFieldInfoList Fields, CFieldInfoList FilterFields, CFieldInfoList GroupFields, CFieldInfoList GroupFilterFields, CFieldInfoList OrderFields)
        {
            CObjectRelationInfoList Result = new CObjectRelationInfoList(Relations.Owner);
            if (Fields != null)
                GetRequiredObjectRelations(Fields, Result);
            if (FilterFields != null)
                GetRequiredObjectRelations(FilterFields, Result);
            if (GroupFields != null)
                GetRequiredObjectRelations(GroupFields, Result);
            if (GroupFilterFields != null)
                GetRequiredObjectRelations(GroupFilterFields, Result);
            if (OrderFields != null)
                GetRequiredObjectRelations(OrderFields, Result);
            return Result;
        }

        /// <summary>
        /// Repeats until no new relation appears. Each pass clears the related fields, reads the
        /// fields the current relations need, and adds any relations they require. For example, if
        /// relation A needs a field sourced from relation B, the first pass grows the count from 1
        /// to 2, and the second pass adds nothing and stops.
        /// </summary>
        public void GetRequiredObjectRelations(CObjectRelationInfoList Target)
        {
            int ItemCount = Target.Count;
            Target.ClearRelationedFields();
            GetRequiredObjectRelations(Target.RelationedFields, Target);
            if (ItemCount != Target.Count)
                GetRequiredObjectRelations(Target);
        }
    }
}
