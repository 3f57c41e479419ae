/*
 * Concatenates joins with no separator, since each join starts with CSqlCommand.Separator. For
 * MSAccess it closes each join with a parenthesis, so the opening parentheses must be written by
 * whatever renders the source before the joins.
 */
using System;

namespace Framework.Data.Sql
{
	public class CSqlJoinList : CSqlCommandList<CSqlJoin>, ISqlCommand
	{
		public CSqlJoinList()
		{
		}

		public CSqlJoinList(params CSqlJoin[] Joins)
		{
			if (Joins != null)
				this.AddRange(Joins);
		}

		public override String ToSql(CDatabaseType DatabaseType)
		{
			var Sql = String.Empty;
			foreach (var Join in this)
			{
				Sql += Join.ToSql(DatabaseType);
				if (DatabaseType == CDatabaseType.MSAccess)
					Sql += ")";
			}
			return Sql;
		}
	}
}
