/*
 * Lists fields with a comma and a space as the Seperator. The string constructor wraps each name
 * in a CSqlDataField and, unlike the field constructor, does not accept a null array.
 */
using System;

namespace Framework.Data.Sql
{
	public class CSqlFieldList : CSqlCommandList<CSqlField>, ISqlCommand
	{
		public CSqlFieldList()
		{
			this.Seperator = ", ";
		}

		public CSqlFieldList(params CSqlField[] Fields)
			: this()
		{
			if (Fields != null)
				this.AddRange(Fields);
		}

		public CSqlFieldList(params String[] Fields)
			: this()
		{
			foreach (var Field in Fields)
				this.Add(new CSqlDataField(Field));
		}
	}
}
