/*
 * Describes a foreign key. The inherited relation list holds the field pairs, and the fields add
 * the constraint name, both tables, three enforcement flags and the update and delete rules. A
 * default instance checks and enforces everything and uses NoAction for both rules.
 */
using System;

namespace Framework.Data.Sql
{
	public class CSqlForeignKeySchema : CSqlFieldRelationList
	{
		public String ConstraintName = String.Empty;
		public CSqlTable Table = null;
		public CSqlTable RelationedTable = null;
		public Boolean CheckExistingData = true;
		public Boolean EnforceForeignKeyConstraint = true;
		public Boolean EnforceForReplication = true;
		public CSqlForeignKeyRule UpdateRule = CSqlForeignKeyRule.NoAction;
		public CSqlForeignKeyRule DeleteRule = CSqlForeignKeyRule.NoAction;

		public CSqlForeignKeySchema()
		{
		}

		public CSqlForeignKeySchema(String ConstraintName, CSqlTable Table, CSqlTable RelationedTable, Boolean CheckExistingData, Boolean EnforceForeignKeyConstraint, Boolean EnforceForReplication, CSqlForeignKeyRule UpdateRule, CSqlForeignKeyRule DeleteRule)
			: this()
		{
			this.ConstraintName = ConstraintName;
			this.Table = Table;
			this.RelationedTable = RelationedTable;
			this.CheckExistingData = CheckExistingData;
			this.EnforceForeignKeyConstraint = EnforceForeignKeyConstraint;
			this.EnforceForReplication = EnforceForReplication;
			this.UpdateRule = UpdateRule;
			this.DeleteRule = DeleteRule;
		}
	}
}
