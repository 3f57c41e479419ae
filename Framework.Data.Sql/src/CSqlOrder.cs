/*
 * Builds ORDER BY or index column entries: a field in prefix form plus a direction word.
 * CSqlOrderList holds them with a comma and CSqlCommand.Separator as the Seperator.
 */
using System;
using System.Collections.Generic;

namespace Framework.Data.Sql
{
	public class CSqlOrder : CSqlCommand
	{
		public CSqlField Field = null;
		public CSqlOrderType OrderType = CSqlOrderType.Ascending;

		public CSqlOrder(CSqlField Field, CSqlOrderType OrderType)
		{
			this.Field = Field;
			this.OrderType = OrderType;
		}

		public CSqlOrder(CSqlField Field)
			: this(Field, CSqlOrderType.Ascending)
		{
		}

		/// <summary>
		/// The name overloads build a CSqlDataField, with or without an object name, and default to
		/// Ascending.
		/// </summary>
		public CSqlOrder(String ObjectName, String FieldName, CSqlOrderType OrderType)
			: this(new CSqlDataField(ObjectName, FieldName), OrderType)
		{
		}

		public CSqlOrder(String ObjectName, String FieldName)
			: this(ObjectName, FieldName, CSqlOrderType.Ascending)
		{
		}

		public CSqlOrder(String FieldName, CSqlOrderType OrderType)
			: this(new CSqlDataField(FieldName), OrderType)
		{
		}

		public CSqlOrder(String FieldName)
			: this(FieldName, CSqlOrderType.Ascending)
		{
		}

		/// <summary>
		/// Ascending adds nothing because it is the SQL default, so only the other order types
		/// append their OrderTypes entry.
		/// </summary>
		public override String ToSql(CDatabaseType DatabaseType)
		{
			var Sql = this.Field.ToPrefixSql(DatabaseType);
			if (this.OrderType != CSqlOrderType.Ascending)
				Sql += " " + CSqlCommand.OrderTypes[(int)this.OrderType];
			return Sql;
		}
	}

	public class CSqlOrderList : CSqlCommandList<CSqlOrder>, ISqlCommand
	{
		public CSqlOrderList()
		{
			this.Seperator = ", " + CSqlCommand.Separator;
		}

		public CSqlOrderList(params CSqlOrder[] Orders)
			: this()
		{
			if (Orders != null)
				this.AddRange(Orders);
		}
	}
}
