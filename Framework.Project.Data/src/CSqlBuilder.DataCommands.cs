/*
 * Builds SQL command objects and their rendered text, for the builder's DatabaseType, from table,
 * index, procedure and data-row metadata. Each Sql-suffixed method calls its command-building
 * counterpart and renders the result with ToSql. The insert, update and delete builders take the
 * SyncRoot lock and run a protected Synchronized method. The insert and update ones also reset the
 * shared alias state before and after building, so one command's aliases do not carry into
 * another. Child-record and index conditions take their values from DataRow or DataRowView
 * objects, read by field name.
 */
namespace Framework.Project.Data
{
using Framework.Data;
using Framework.Data.Sql;
using Framework;
using Framework.Project.Info;
	
	public partial class CSqlBuilder
	{
		public CSqlUpdateValue GetRecordUpdate(CFieldAssignmentType AssignmentType, CFieldInfo TargetField, CFieldInfo SourceField, object Data)
		{
			// Reads the source field's value out of Data by SourceField.Name, using the default
			// row version, and passes it to the overload that takes the value directly.
			return this.GetRecordUpdate(AssignmentType, TargetField, CDataHelper.GetData(Data, SourceField.Name, System.Data.DataRowVersion.Default));
		}
		
		public CSqlConditionList GetChildRecordSelectCondition<TDataObject, TFieldRelation>(Framework.Project.Info.IParentObjectOwner<TDataObject, TFieldRelation> ChildObjectInfo, System.Data.DataTable ParentTable, System.Data.DataTable MainTable) where TDataObject : CExplanationedObject where TFieldRelation : CFieldRelationInfo
		{
			// Each row contributes one alternative, so the result matches child records linked to
			// any of the rows. With no rows it stays empty.
			CSqlConditionList ReturnValue = new CSqlConditionList(((CSqlLogicOperator)(CSqlLogicOperator.Or)));
			// When bottom-level relations exist, the rows come from MainTable; otherwise they come
			// from ParentTable through the direct parent relations.
			if (ChildObjectInfo.BottomLevelParentObjectFieldRelations.Count > 0)
			{
				foreach (System.Data.DataRowView Row in MainTable.DefaultView)
				{
					CSqlConditionList SubConditionList = ReturnValue;
					// With a single relation, the comparison goes straight into the Or list. With
					// several, each row's comparisons are grouped in their own nested list. For
					// example, two relations and three rows give three nested lists of two
					// comparisons each.
					if (ChildObjectInfo.BottomLevelParentObjectFieldRelations.Count > 1)
						SubConditionList = new CSqlConditionList();
					for (int I = 0; I < ChildObjectInfo.BottomLevelParentObjectFieldRelations.Count; ++I)
					{
						// The compared column comes from the bottom-level relation, but the row
						// value is read under the name of the top-level relation's field at the
						// same index. Both lists must therefore line up, and the top-level list
						// must be at least as long.
						SubConditionList.Add(new CSqlCompareCondition(this.GetField(ChildObjectInfo.BottomLevelParentObjectFieldRelations[I].RelationedFieldInfo, null, false, false, false, true), new CSqlValue(Row[ChildObjectInfo.TopLevelParentObjectFieldRelations[I].RelationFieldInfo.Name], ChildObjectInfo.BottomLevelParentObjectFieldRelations[I].RelationFieldInfo.SystemType)));
					}
					// This skips the single-relation case, where SubConditionList is the Or list
					// itself and adding it would nest the list inside itself.
					if ((object)ReturnValue != (object)SubConditionList)
						ReturnValue.Add(SubConditionList);
				}
			}
			else
			{
				// A null or empty ParentTable leaves the condition list empty.
				if (((ParentTable != null) && (ParentTable.DefaultView.Count > 0)))
				{
					foreach (System.Data.DataRowView Row in ParentTable.DefaultView)
					{
						CSqlConditionList SubConditionList = ReturnValue;
						if (ChildObjectInfo.ParentObjectFieldRelations.Count > 1)
							SubConditionList = new CSqlConditionList();
						for (int I = 0; I < ChildObjectInfo.ParentObjectFieldRelations.Count; ++I)
						{
							SubConditionList.Add(new CSqlCompareCondition(this.GetField(ChildObjectInfo.ParentObjectFieldRelations[I].RelationedFieldInfo, null, false, false, false, true), new CSqlValue(Row[ChildObjectInfo.ParentObjectFieldRelations[I].RelationFieldInfo.Name], ChildObjectInfo.ParentObjectFieldRelations[I].RelationFieldInfo.SystemType)));
						}
						if ((object)ReturnValue != (object)SubConditionList)
							ReturnValue.Add(SubConditionList);
					}
				}
			}
			return ReturnValue;
		}
		
		public CSqlConditionList GetChildRecordSelectCondition(CPartTableInfo ChildTableInfo, System.Data.DataTable ParentTable, System.Data.DataTable MainTable)
		{
			return this.GetChildRecordSelectCondition<CTableInfo, CParentTableFieldRelationInfo>(((Framework.Project.Info.IParentObjectOwner<CTableInfo, CParentTableFieldRelationInfo>)(ChildTableInfo)), ParentTable, MainTable);
		}
		
		public string GetChildRecordSelectFilter(CPartTableInfo ChildTableInfo, System.Data.DataTable ParentTable, System.Data.DataTable MainTable)
		{
			return this.GetChildRecordSelectCondition(ChildTableInfo, ParentTable, MainTable).ToSql(this.DatabaseType);
		}
		
		public CSqlConditionList GetChildRecordSelectCondition(CReportDataObjectInfo ChildDataObjectInfo, System.Data.DataTable ParentTable, System.Data.DataTable MainTable)
		{
			return this.GetChildRecordSelectCondition<CReportDataObjectInfo, CParentReportDataObjectFieldRelationInfo>(((Framework.Project.Info.IParentObjectOwner<CReportDataObjectInfo, CParentReportDataObjectFieldRelationInfo>)(ChildDataObjectInfo)), ParentTable, MainTable);
		}
		
		public string GetChildRecordSelectFilter(CReportDataObjectInfo ChildDataObjectInfo, System.Data.DataTable ParentTable, System.Data.DataTable MainTable)
		{
			return this.GetChildRecordSelectCondition(ChildDataObjectInfo, ParentTable, MainTable).ToSql(this.DatabaseType);
		}
		
		public CSqlConditionList GetRecordByIndexConditions(CIndexInfo IndexInfo, System.Data.DataRow Row)
		{
			CSqlConditionList ReturnValue = new CSqlConditionList();
			// Adds one comparison per index field, taking its value from the row under that
			// field's name. Memo fields are compared with Like instead of Equal.
			foreach (COrderedFieldInfo Field in IndexInfo.Fields)
			{
				CSqlCompareOperator CompareOperator = CSqlCompareOperator.Equal;
				if (Field.FieldInfo.IsMemo)
					CompareOperator = CSqlCompareOperator.Like;
				ReturnValue.Add(new CSqlCompareCondition(((CSqlField)(this.GetSqlField(Field.FieldInfo))), CompareOperator, new CSqlValue(Row[Field.FieldInfo.Name], Field.FieldInfo.SystemType)));
			}
			return ReturnValue;
		}
		
		public string GetRecordByIndexConditionsSql(CIndexInfo IndexInfo, System.Data.DataRow Row)
		{
			return this.GetRecordByIndexConditions(IndexInfo, Row).ToSql(this.DatabaseType);
		}
		
		public CSqlSelectCommand GetRecordByIndex(CIndexInfo IndexInfo, System.Data.DataRow Row, bool SelectIdentityUniqueIndexFields, bool ControlIdentityUniqueIndex)
		{
			CSqlSelectCommand ReturnValue = new CSqlSelectCommand(((CSqlDataSource)(this.GetSqlTable(IndexInfo.TableInfo, IndexInfo.TableInfo.Name)))
					, new CSqlField[0]);
			// Either only the identity unique index fields are returned, or every column through
			// an all-fields item.
			if (SelectIdentityUniqueIndexFields)
			{
				foreach (CFieldInfo ParentFieldInfo in IndexInfo.TableInfo.Indexes.IdentityUniqueIndex.Fields.Fields)
				{
					ReturnValue.Fields.Add(this.GetSqlField(ParentFieldInfo));
				}
			}
			else
				ReturnValue.Fields.Add(new CSqlAllField());
			ReturnValue.Filter = this.GetRecordByIndexConditions(IndexInfo, Row);
			// Adds a NotEqual comparison for each identity unique index field against the row's
			// own value. The row itself is left out, so only other records that share its index
			// values can match.
			if (ControlIdentityUniqueIndex)
			{
				foreach (CFieldInfo Field in IndexInfo.TableInfo.Indexes.IdentityUniqueIndex.Fields.Fields)
				{
					ReturnValue.Filter.Add(new CSqlCompareCondition(((CSqlField)(this.GetSqlField(Field))), CSqlCompareOperator.NotEqual, new CSqlValue(Row[Field.Name], Field.SystemType)));
				}
			}
			return ReturnValue;
		}
		
		public string GetRecordByIndexSql(CIndexInfo IndexInfo, System.Data.DataRow Row, bool SelectIdentityUniqueIndexFields, bool ControlIdentityUniqueIndex)
		{
			return this.GetRecordByIndex(IndexInfo, Row, SelectIdentityUniqueIndexFields, ControlIdentityUniqueIndex).ToSql(this.DatabaseType);
		}
		
		public CSqlSelectCommand GetRecordByIndex(CIndexInfo IndexInfo, System.Data.DataRow Row, bool ControlIdentityUniqueIndex)
		{
			// Defaults to selecting only the identity unique index fields.
			return this.GetRecordByIndex(IndexInfo, Row, true, ControlIdentityUniqueIndex);
		}
		
		public string GetRecordByIndexSql(CIndexInfo IndexInfo, System.Data.DataRow Row, bool ControlIdentityUniqueIndex)
		{
			return this.GetRecordByIndex(IndexInfo, Row, ControlIdentityUniqueIndex).ToSql(this.DatabaseType);
		}
		
		public CSqlInsertCommand GetInsert(CTableInfo TableInfo, CFieldInfoList Fields, object[] Values)
		{
			// The lock keeps concurrent callers from interleaving with the alias resets in the
			// synchronized body.
			lock(this.SyncRoot)
			{
				return this.SynchronizedGetInsert(TableInfo, Fields, Values);
			}
		}
		
		public CSqlInsertCommand GetInsert(CTableInfo TableInfo, CFieldInfo[] Fields, object[] Values)
		{
			// A null array passes through as null, which gives an insert with an empty field list.
			return this.GetInsert(TableInfo, ((Fields != null) ? new CFieldInfoList(Fields) : null), Values);
		}

		protected CSqlInsertCommand SynchronizedGetInsert(CTableInfo TableInfo, CFieldInfoList Fields, object[] Values)
		{
			// Aliases are reset before building so earlier calls do not affect this command's
			// names, and again afterwards so this command leaves none behind.
			this.ResetAliases();
			CSqlFieldList cFields = new CSqlFieldList();
			if ((Fields != null))
				foreach (CFieldInfo Field in Fields)
				{
					cFields.Add(this.GetSqlField(Field));
				}
			CSqlValueList cValues = new CSqlValueList();
			// Fields and Values are paired by position, and their counts are not compared here. A
			// null Values gives an empty value list.
			if ((Values != null))
				foreach (object Value in Values)
				{
					cValues.Add(new CSqlValue(Value));
				}
			CSqlInsertCommand ReturnValue = new CSqlInsertCommand(this.GetSqlTable(TableInfo), cFields, cValues);
			this.ResetAliases();
			return ReturnValue;
		}
		
		public string GetInsertSql(CTableInfo TableInfo, CFieldInfoList Fields, params object[] Values)
		{
			return this.GetInsert(TableInfo, Fields, Values).ToSql(this.DatabaseType);
		}
		
		public string GetInsertSql(CTableInfo TableInfo, CFieldInfo[] Fields, params object[] Values)
		{
			return this.GetInsert(TableInfo, Fields, Values).ToSql(this.DatabaseType);
		}
		
		public CSqlUpdateCommand GetUpdate(CTableInfo TableInfo, CFieldValueList Values, CConditionInfo Filter)
		{
			lock(this.SyncRoot)
			{
				return this.SynchronizedGetUpdate(TableInfo, Values, Filter);
			}
		}
		
		public CSqlUpdateCommand GetUpdate(CTableInfo TableInfo, CConditionInfo Filter, params CFieldValue[] Values)
		{
			// A null or empty Values array becomes a null list, which produces an update with no
			// assigned values.
			return this.GetUpdate(TableInfo, ((Values != null) && (Values.Length > 0) ? new CFieldValueList(Values) : null), Filter);
		}

		protected CSqlUpdateCommand SynchronizedGetUpdate(CTableInfo TableInfo, CFieldValueList Values, CConditionInfo Filter)
		{
			this.ResetAliases();
			CSqlUpdateValueList cValues = new CSqlUpdateValueList();
			if ((Values != null))
				foreach (CFieldValue Value in Values)
				{
					cValues.Add(new CSqlUpdateValue(this.GetSqlField(Value.FieldInfo), Value.Value));
				}
			CSqlUpdateCommand ReturnValue = new CSqlUpdateCommand(this.GetSqlTable(TableInfo), cValues, this.GetCondition(TableInfo, Filter));
			this.ResetAliases();
			return ReturnValue;
		}
		
		public string GetUpdateSql(CTableInfo TableInfo, CFieldValueList Values, CConditionInfo Filter)
		{
			return this.GetUpdate(TableInfo, Values, Filter).ToSql(this.DatabaseType);
		}
		
		public string GetUpdateSql(CTableInfo TableInfo, CConditionInfo Filter, params CFieldValue[] Values)
		{
			return this.GetUpdate(TableInfo, Filter, Values).ToSql(this.DatabaseType);
		}
		
		public CSqlDeleteCommand GetDelete(CTableInfo TableInfo, CConditionInfo Filter)
		{
			lock(this.SyncRoot)
			{
				return this.SynchronizedGetDelete(TableInfo, Filter);
			}
		}

		protected CSqlDeleteCommand SynchronizedGetDelete(CTableInfo TableInfo, CConditionInfo Filter)
		{
			return new CSqlDeleteCommand(this.GetSqlTable(TableInfo), this.GetCondition(TableInfo, Filter));
		}
		
		public string GetDeleteSql(CTableInfo TableInfo, CConditionInfo Filter)
		{
			return this.GetDelete(TableInfo, Filter).ToSql(this.DatabaseType);
		}
		
		public CSqlExecuteProcedureCommand GetExecuteProcedure(CProcedureInfo ProcedureInfo, CParameterItemValueList Parameters)
		{
			// The procedure is addressed by the database and user names from its access info,
			// together with the name of its database object.
			CSqlDatabaseAccessInfo DatabaseAccessInfo = this.GetDatabaseAccessInfo(ProcedureInfo);
			CSqlDataObject DataObject = new CSqlDataObject(DatabaseAccessInfo.DatabaseName, DatabaseAccessInfo.UserName, ProcedureInfo.DatabaseObject.Name, "");
			CSqlValueList Parameters2 = null;
			// Parameter values are passed in list order without their names. A null or empty list
			// leaves Parameters2 null rather than empty.
			if (((Parameters != null) && (Parameters.Count > 0)))
			{
				Parameters2 = new CSqlValueList();
				foreach (CParameterItemValue Parameter in Parameters)
				{
					Parameters2.Add(new CSqlValue(Parameter.Value));
				}
			}
			return new CSqlExecuteProcedureCommand(DataObject, Parameters2);
		}
		
		public string GetExecuteProcedureSql(CProcedureInfo ProcedureInfo, CParameterItemValueList Parameters)
		{
			return this.GetExecuteProcedure(ProcedureInfo, Parameters).ToSql(this.DatabaseType);
		}
		
		public CSqlGetTimeCommand GetTime()
		{
			return new CSqlGetTimeCommand();
		}
		
		public string GetTimeSql()
		{
			return this.GetTime().ToSql(this.DatabaseType);
		}
		
		/// <summary>
		/// A shared builder fixed to MSSqlServer, created once when the class is initialized.
		/// </summary>
		public static CSqlBuilder InvariantSqlBuilder = new CSqlBuilder(CDatabaseType.MSSqlServer);
		
		public static string CountFieldName = "___COUNT___";
	}
}
