/*
 * Renders one JOIN clause: the join keyword from JoinTypes, the data source, then ON with the join
 * conditions and, if present, extra filter conditions. The array and name constructors convert
 * their inputs into the list types and a data object, and all of them chain to the full
 * constructor.
 */
using System;

namespace Framework.Data.Sql
{
	public class CSqlJoin : CSqlCommand
	{
		public CSqlDataSource DataSource = null;
		public CSqlJoinType JoinType = CSqlJoinType.Inner;
		public CSqlJoinConditionList JoinConditions = null;
		public CSqlConditionList Conditions = null;

		public CSqlJoin()
		{
		}

		public CSqlJoin(CSqlDataSource DataSource, CSqlJoinType JoinType, CSqlJoinConditionList JoinConditions, CSqlConditionList Conditions)
			: this()
		{
			this.DataSource = DataSource;
			this.JoinType = JoinType;
			this.JoinConditions = JoinConditions;
			this.Conditions = Conditions;
		}

		public CSqlJoin(CSqlDataSource DataSource, CSqlJoinType JoinType, CSqlJoinConditionList JoinConditions)
			: this(DataSource, JoinType, JoinConditions, null)
		{
		}

		/// <summary>
		/// Null arrays stay null lists. ToSql skips null Conditions but needs JoinConditions to be
		/// set.
		/// </summary>
		public CSqlJoin(CSqlDataSource DataSource, CSqlJoinType JoinType, CSqlJoinCondition[] JoinConditions, CSqlCondition[] Conditions)
			: this(DataSource, JoinType, JoinConditions == null ? null : new CSqlJoinConditionList(JoinConditions), Conditions == null ? null : new CSqlConditionList(Conditions))
		{
		}

		public CSqlJoin(CSqlDataSource DataSource, CSqlJoinType JoinType, params CSqlJoinCondition[] JoinConditions)
			: this(DataSource, JoinType, JoinConditions, null)
		{
		}

		public CSqlJoin(String ObjectName, CSqlJoinType JoinType, CSqlJoinCondition[] JoinConditions, CSqlCondition[] Conditions)
			: this(new CSqlDataObject(ObjectName), JoinType, JoinConditions, Conditions)
		{
		}

		public CSqlJoin(String ObjectName, CSqlJoinType JoinType, params CSqlJoinCondition[] JoinConditions)
			: this(ObjectName, JoinType, JoinConditions, null)
		{
		}

		/// <summary>
		/// For example, join conditions a = b with one extra condition c end in ON a = b AND (c).
		/// The extra conditions are parenthesized so that an Or list cannot change the AND.
		/// </summary>
		public override String ToSql(CDatabaseType DatabaseType)
		{
			var Sql = CSqlCommand.Separator + CSqlCommand.JoinTypes[(int)this.JoinType] + " " + this.DataSource.ToSql(DatabaseType) + CSqlCommand.Separator + "ON " + this.JoinConditions.ToSql(DatabaseType);
			if (this.Conditions != null && this.Conditions.Count > 0)
				Sql += " AND (" + this.Conditions.ToSql(DatabaseType) + ")";
			return Sql;
		}
	}
}
