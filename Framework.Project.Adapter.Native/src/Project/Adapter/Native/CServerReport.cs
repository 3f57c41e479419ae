/*
 * Loads a report's data from the native project adapter's database connection into the report's
 * tables. PrepareDataObjects builds the tables, one data adapter per data object and then the
 * relations. LoadRecords fills each top-level data object using a copy of its filter that holds
 * the parameter values, then recursively fills child objects with SQL limited by the rows already
 * loaded. FillTable replaces custom commands in the SQL for parameter-container objects and
 * evaluates script expressions per row. DataAdapters and Data.Tables are both looked up by
 * ObjectIndex, so their positions must match.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;
using Framework.Data;
using Framework.Data.Sql;
using Framework.Project.Common;
using Framework.Project.Data;
using Framework.Project.Info;
using Framework.Utils;

namespace Framework.Project.Adapter.Native
{
    public class CServerReport : CReportBase
    {
        /// <summary>
        /// Passed to DbCommand.CommandTimeout, which is in seconds, so 1200 allows twenty minutes
        /// per query; zero or a negative value leaves the provider's default in place.
        /// </summary>
        public static Int32 DefaultCommandTimeout = 1200;
        /// <summary>
        /// Filled by PrepareDataAdapters in ReportInfo.DataObjects order, one adapter per data
        /// object, and read by ObjectIndex during loading.
        /// </summary>
        public List<DbDataAdapter> DataAdapters = null;

        public CServerReport()
        {
            DataAdapters = new List<DbDataAdapter>();
        }

        public static CServerReport Create(CProjectAdapterBase ProjectAdapter, CReportInfo ReportInfo, CParameterItemValueList Parameters, CShowMessageEventHandler OnShowMessage, CExceptionEventHandler OnException)
        {
            // The concrete class comes from ReportInfo.ServerClassInfo, with CServerReport as the
            // required base type; Prepare then binds the adapter, report info, parameters and
            // handlers before the instance is returned.
            CServerReport ServerReport = CLibraryHelper.CreateObject(ReportInfo.ServerClassInfo, typeof(CServerReport)) as CServerReport;
            ServerReport.Prepare(ProjectAdapter, ReportInfo, Parameters, OnShowMessage, OnException);
            return ServerReport;
        }

        public static CServerReport Create(CProjectAdapterBase ProjectAdapter, CReportInfo ReportInfo, CParameterItemValueList Parameters)
        {
            // The same as the full overload, but with no message or exception handlers attached.
            return Create(ProjectAdapter, ReportInfo, Parameters, null, null);
        }

        /// <summary>
        /// The 'as' cast yields null when the base adapter is not a CNativeProjectAdapter, and
        /// every connection, factory and builder property below reads through it.
        /// </summary>
        protected CNativeProjectAdapter ProjectAdapter
        {
            get { return base.ProjectAdapter as CNativeProjectAdapter; }
            set { base.ProjectAdapter = value; }
        }

        public DbProviderFactory ProviderFactory
        {
            get { return ProjectAdapter.ProviderFactory; }
        }

        public DbConnection Connection
        {
            get { return ProjectAdapter.Connection; }
        }

        public CSqlBuilder SqlBuilder
        {
            get { return ProjectAdapter.SqlBuilder; }
        }

        public CTableBuilder TableBuilder
        {
            get { return ProjectAdapter.TableBuilder; }
        }

        public CDatabaseType DatabaseType
        {
            get { return SqlBuilder.DatabaseType; }
        }

        /// <summary>
        /// Tables come first and relations last; FillTable later pairs each adapter with the table
        /// at the same index.
        /// </summary>
        public override void PrepareDataObjects()
        {
            PrepareTables();
            PrepareDataAdapters();
            PrepareTableRelations();
        }

        public void PrepareDataAdapters()
        {
            foreach (CReportDataObjectInfo ObjectInfo in ReportInfo.DataObjects)
            {
                DbDataAdapter DataAdapter = ProviderFactory.CreateDataAdapter();
                {
                    DataAdapter.SelectCommand = ProviderFactory.CreateCommand();
                    DataAdapter.SelectCommand.Connection = Connection;
                    // This default text only sets up the command; every load passes its own SQL
                    // into FillTable.
                    DataAdapter.SelectCommand.CommandText = SqlBuilder.GetSimpleSelectSql(ObjectInfo.ObjectInfo);
                    if (DefaultCommandTimeout > 0)
                        DataAdapter.SelectCommand.CommandTimeout = DefaultCommandTimeout;
                }
                DataAdapters.Add(DataAdapter);
            }
        }

        public override void LoadRecords()
        {
            // The access check runs before ClearData, so existing data is discarded only after the
            // check has been made.
            ProjectAdapter.CheckIsAccessible(ReportInfo, false);
            ClearData();
            {
                foreach (CReportDataObjectInfo ObjectInfo in ReportInfo.DataObjects)
                {
                    // Only root objects are queried here, and children are reached through
                    // LoadChildRecords from their parent.
                    if (ObjectInfo.ParentDataObjectInfo == null)
                    {
                        CConditionInfo Filter;
                        #region Set Filter Values

                        Filter = ObjectInfo.Filter;
                        if (Parameters != null && Parameters.Count > 0)
                        {
                            // The filter is copied so that the shared ObjectInfo.Filter keeps its
                            // original values. Every condition item whose name equals a parameter
                            // item's name takes that value; for example, two items named after one
                            // parameter both receive it. Parameters with no matching item leave
                            // the filter unchanged.
                            Filter = ObjectInfo.Filter.Copy();
                            foreach (CParameterItemValue ParameterValue in Parameters)
                            {
                                CConditionItemInfo[] ConditionItems = Filter.GetByName(ParameterValue.Item.Name);
                                for (Int32 I = 0; I < ConditionItems.Length; I++)
                                {
                                    CConditionItemInfo ConditionItem = ConditionItems[I];
                                    ConditionItem.Value = ParameterValue.Value;
                                }
                            }
                        }	
                        #endregion
                        // ResumeAll sits in finally, so it still runs when a fill or a child load
                        // throws.
                        SuspendAll();
                        try
                        {
                            FillTable(DataAdapters[ObjectInfo.ObjectIndex], Data.Tables[ObjectInfo.ObjectIndex], ObjectInfo, SqlBuilder.GetObjectSelect(ObjectInfo.ObjectInfo, ObjectInfo.SelectedFields, Filter).ToSql(DatabaseType));
                            // Child objects are queried only when the parent's default view has
                            // rows, because their conditions are built from those rows.
                            if (Data.Tables[ObjectInfo.ObjectIndex].DefaultView.Count > 0 && ObjectInfo.ChildDataObjects.Count > 0)
                                LoadChildRecords(ObjectInfo.ChildDataObjects, Data.Tables[ObjectInfo.ObjectIndex]);
                        }
                        finally
                        {
                            ResumeAll();
                        }
                    }
                }
            }
            // One audit entry is written per load, after all roots and children are filled. The
            // process and object types follow UserReport, and the parameters are recorded as text
            // or as an empty string.
            if (ProjectAdapter.CheckAuditEnabled())
                ProjectAdapter.AddToAuditDatas(ReportInfo.UserReport ? CAuditProcessType.LoadUserReport : CAuditProcessType.LoadReport, ReportInfo.ProjectInfo.No, ReportInfo.UserReport ? CProjectObjectType.UserReport : CProjectObjectType.Report, ReportInfo.No, 0, "", "", "", Parameters != null ? Parameters.GetAsString() : "", "");
        }

        /// <summary>
        /// Recurses depth-first through the hierarchy. MainTable stays the root table at every
        /// level, while each object's immediate parent table is found in GetChildRecordSelectSql
        /// through ParentDataObjectInfo.
        /// </summary>
        public void LoadChildRecords(CReportDataObjectInfoList ChildDataObjects, DataTable MainTable)
        {
            foreach (CReportDataObjectInfo ObjectInfo in ChildDataObjects)
            {
                FillTable(DataAdapters[ObjectInfo.ObjectIndex], Data.Tables[ObjectInfo.ObjectIndex], ObjectInfo, GetChildRecordSelectSql(ObjectInfo, MainTable));
                if (ObjectInfo.ChildDataObjects.Count > 0)
                    LoadChildRecords(ObjectInfo.ChildDataObjects, MainTable);
            }
        }

        public void FillTable(DbDataAdapter DataAdapter, DataTable Table, CReportDataObjectInfo ObjectInfo, string CommandText)
        {
            bool HaveFieldCalcExpression = false;
            CFieldInfoList FieldInfoList;

            // Custom commands are substituted only for parameter-container objects, and with no
            // row data.
            if (ObjectInfo.ObjectInfo is IParameterContainer)
                CommandText = SetCustomCommands(CommandText);

            {
                TableBuilder.FillTable(ref DataAdapter, ref Table, ObjectInfo.ObjectInfo, CommandText);
            }
            {//check for expression
                HaveFieldCalcExpression = false;
                FieldInfoList = ObjectInfo.Fields;
                // If the report object lists no fields of its own, the object's full field list is
                // checked and used instead.
                if (FieldInfoList.Count == 0)
                    FieldInfoList = ObjectInfo.ObjectInfo.Fields;
                foreach (CFieldInfo FieldInfo in FieldInfoList)
                {
                    if (FieldInfo.VisualAndHasExpressionAndNotHasSqlExpression)
                    {
                        HaveFieldCalcExpression = true;
                        break;
                    }
                }
            }//check for expression
            if (HaveFieldCalcExpression)
            {//calc state
                #region calc state
                // Rows are visited through DefaultView. Expressions are evaluated only while the
                // project state is Designing, but EndEdit runs on every row either way.
                foreach (DataRowView DataRow in Table.DefaultView)
                {
                    foreach (CFieldInfo FieldInfo in FieldInfoList)
                    {
                        if (FieldInfo.VisualAndHasExpressionAndNotHasSqlExpression){
                            if (ReportInfo.ProjectInfo.Projects.State == CProjectInfoState.Designing)
                                CDataHelper.SetData(DataRow, FieldInfo.Name, CScriptHelper.Default.Invoke(FieldInfo.Expression, this, DataRow, DataRow, FieldInfo.SystemType, FieldInfo.GetEmptyValue()), true);
                        }
                    }
                    DataRow.EndEdit();
                }
                #endregion
            }// calc state
        }

        public string GetChildRecordSelectSql(CReportDataObjectInfo ObjectInfo, DataTable MainTable)
        {
            // Conditions are derived from the loaded parent table and the root table.
            CSqlConditionList SelectCondition = SqlBuilder.GetChildRecordSelectCondition(ObjectInfo, Data.Tables[ObjectInfo.ParentDataObjectInfo.ObjectIndex], MainTable);
            {
                // With no parent conditions on a table object, each identity unique index field is
                // compared to its empty value, and the object's own filter is not applied in this
                // branch.
                if (SelectCondition.Count == 0 && ObjectInfo.ObjectInfo is CTableInfo)
                    foreach (CFieldInfo FieldInfo in (ObjectInfo.ObjectInfo as CTableInfo).Indexes.IdentityUniqueIndex.Fields.Fields)
                        SelectCondition.Add(new CSqlCompareCondition(SqlBuilder.GetSqlField(FieldInfo), FieldInfo.GetEmptyValue()));
                else if (ObjectInfo.Filter.Count > 0)
                {
                    // The object's filter becomes the base condition list. Any parent conditions
                    // are wrapped in one group that keeps their own logic operator, so for example
                    // "A = 1 OR B = 2" remains a single unit inside the filter.
                    CSqlConditionList FilterCondition = SqlBuilder.GetCondition(ObjectInfo.Filter);
                    if (SelectCondition.Count > 0)
                    {
                        CSqlConditionGroup Group = new CSqlConditionGroup(SelectCondition.LogicOperator);
                        Group.AddRange(SelectCondition);
                        FilterCondition.Add(Group);
                    }
                    SelectCondition = FilterCondition;
                }
                CSqlSelectCommand Select = SqlBuilder.GetObjectSelect(ObjectInfo.ObjectInfo, ObjectInfo.SelectedFields);
                Select.Filter = SelectCondition;
                return Select.ToSql(DatabaseType);

            }
        }

        public virtual String GetCustomCommandValue(Object Data, CGetCustomCommandValueEventArgs e)
        {
            // Found starts as true for get-value and get-original-value commands. These read the
            // field named by the single parameter from Data, using the original row version when
            // IsOriginal is set, and format it with GetValueText.
            e.Found = true;
            bool IsOriginal = false;
            // The assignment to IsOriginal runs only when the first test fails, because ||
            // short-circuits.
            if (e.CommandInfo.IsGetValueCommand() || (IsOriginal = e.CommandInfo.IsGetOriginalValueCommand()))
            {
                e.CommandInfo.CheckParameterCount(1);
                return CFieldScripter.GetValueText(CDataHelper.GetData(Data, e.CommandInfo.Parameters[0], CDataHelper.GetDataRowVersion(IsOriginal)));
            }
            else 
            {
                // Found is reset before the parameter helper gets the same arguments, so the
                // helper's handling of them decides whether the command counts as resolved.
                e.Found = false;
                return CProjectHelper.GetParameterCommandValue(Parameters, SqlBuilder, e);
            }
        }

        public String SetCustomCommands(String Expression, Object Data, List<CCustomCommandInfo> Commands)
        {
            // Commands are resolved in list order, and only those marked Found are written into
            // the expression; unresolved commands stay as text.
            foreach (CCustomCommandInfo CommandInfo in Commands)
            {
                CGetCustomCommandValueEventArgs e = new CGetCustomCommandValueEventArgs(CommandInfo);
                String CommandValue = GetCustomCommandValue(Data, e);
                if (e.Found)
                    Expression = CommandInfo.SetValue(Commands, Expression, CommandValue);
            }
            return Expression;
        }

        public String SetCustomCommands(String Expression, Object Data)
        {
            // The command list is parsed from the expression itself.
            return SetCustomCommands(Expression, Data, CCustomCommandInfo.GetCommands(Expression));
        }

        public String SetCustomCommands(String Expression)
        {
            // No row data is passed; this is the form FillTable uses.
            return SetCustomCommands(Expression, null);
        }

    }
}
