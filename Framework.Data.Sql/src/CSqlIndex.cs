/*
 * Names an index, a constraint and an index definition for schema statements. CSqlIndex and
 * CSqlConstraint render references to existing objects, while CSqlIndexSchema carries the ordered
 * columns of an index to create.
 */
using System;

namespace Framework.Data.Sql
{
	public class CSqlIndex : CSqlCommand
	{
		public CSqlTable Table = null;
		public String IndexName = String.Empty;

		public CSqlIndex(CSqlTable Table, String IndexName)
		{
			this.Table = Table;
			this.IndexName = IndexName;
		}

		public CSqlIndex(String TableName, String IndexName)
			: this(new CSqlTable(TableName), IndexName)
		{
		}

		/// <summary>
		/// The name-only overload sets Table to a CSqlTable with an empty name rather than null, so
		/// ToSql does not hit a null Table.
		/// </summary>
		public CSqlIndex(String IndexName)
			: this(String.Empty, IndexName)
		{
		}

		/// <summary>
		/// MSSqlServer gets the table, a dot and the quoted index name. Other databases get the
		/// quoted index name, then ON, then the table.
		/// </summary>
		public override String ToSql(CDatabaseType DatabaseType)
		{
			if (DatabaseType == CDatabaseType.MSSqlServer)
				return this.Table.ToSql(DatabaseType) + "." + CSqlCommand.GetQuotedName(this.IndexName, DatabaseType);
			else
				return CSqlCommand.GetQuotedName(this.IndexName, DatabaseType) + " ON " + this.Table.ToSql(DatabaseType);
		}
	}

	public class CSqlConstraint : CSqlCommand
	{
		public CSqlTable Table = null;
		public String ConstraintName = String.Empty;

		public CSqlConstraint(CSqlTable Table, String ConstraintName)
		{
			this.Table = Table;
			this.ConstraintName = ConstraintName;
		}

		public CSqlConstraint(String TableName, String ConstraintName)
			: this(new CSqlTable(TableName), ConstraintName)
		{
		}

		public CSqlConstraint(String ConstraintName)
			: this(String.Empty, ConstraintName)
		{
		}

		/// <summary>
		/// Only the quoted name is rendered; Table is carried but not used here.
		/// </summary>
		public override String ToSql(CDatabaseType DatabaseType)
		{
			return CSqlCommand.GetQuotedName(this.ConstraintName, DatabaseType);
		}
	}

	public class CSqlIndexSchema : CSqlOrderList
	{
		public String IndexName = String.Empty;
		public CSqlIndexType IndexType = CSqlIndexType.Index;
		public Boolean Clustered = false;

		public CSqlIndexSchema()
		{
		}

		public CSqlIndexSchema(String IndexName, CSqlIndexType IndexType, Boolean Clustered, params CSqlOrder[] Orders)
			: base(Orders)
		{
			this.IndexName = IndexName;
			this.IndexType = IndexType;
			this.Clustered = Clustered;
		}

		/// <summary>
		/// Passes a null Orders array, which the base constructor's null check allows.
		/// </summary>
		public CSqlIndexSchema(String IndexName, CSqlIndexType IndexType, Boolean Clustered)
			: this(IndexName, IndexType, Clustered, null)
		{
		}

		public CSqlIndexSchema(params CSqlOrder[] Orders)
			: base(Orders)
		{
		}
	}
}
