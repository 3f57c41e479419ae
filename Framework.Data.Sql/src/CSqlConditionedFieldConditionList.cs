/*
 * Renders a list of conditioned-field items as a conditional expression. On most databases this is
 * a CASE … ELSE … END block. On MSAccess the items are comma-separated and closed by parentheses,
 * with no CASE keyword.
 */
using System;
using System.Collections.Generic;

namespace Framework.Data.Sql
{
	public class CSqlConditionedFieldConditionList : CSqlCommandList<CSqlBaseConditionedFieldCondition>, ISqlCommand
	{
		public CSqlValue ElseValue = null;

		public CSqlConditionedFieldConditionList()
		{
		}

		public CSqlConditionedFieldConditionList(params CSqlBaseConditionedFieldCondition[] Conditions)
		{
			if (Conditions != null)
				this.AddRange(Conditions);
		}

		public override String ToSql(CDatabaseType DatabaseType)
		{
			var Sql = CSqlCommand.Separator;
			if (DatabaseType != CDatabaseType.MSAccess)
				Sql += "CASE";
			for (var i = 0; i < this.Count; i++)
			{
				if (DatabaseType == CDatabaseType.MSAccess)
				{
					if (i > 0)
						Sql += "," + CSqlCommand.Separator;
				}
				else
					Sql += CSqlCommand.Separator;
				Sql += this[i].ToSql(DatabaseType);
			}
			// Access gets one closing parenthesis per item that is not a
			// CSqlConditionedFieldElseCondition, e.g. three items with one else item end with two
			// parentheses. ElseValue, if set, is added as the last comma-separated part.
			if (DatabaseType == CDatabaseType.MSAccess)
			{
				var i = 0;
				foreach (var Condition in this)
					if (Condition is CSqlConditionedFieldElseCondition)
						i++;
				if (this.ElseValue != null)
					Sql += "," + CSqlCommand.Separator + this.ElseValue.ToSql(DatabaseType);
				Sql += new String(')', this.Count - i);
			}
			else
			{
				if (this.ElseValue != null)
					Sql += CSqlCommand.Separator + "ELSE " + this.ElseValue.ToSql(DatabaseType);
				Sql += CSqlCommand.Separator + "END";
			}
			return Sql;
		}
	}
}
