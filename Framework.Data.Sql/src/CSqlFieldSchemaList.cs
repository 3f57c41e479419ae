/*
 * Lists field schema items, using a comma followed by CSqlCommand.Separator as the Seperator.
 */
namespace Framework.Data.Sql
{
	public class CSqlFieldSchemaList : CSqlCommandList<CSqlFieldSchema>, ISqlCommand
	{
		public CSqlFieldSchemaList()
		{
			this.Seperator = "," + CSqlCommand.Separator;
		}

		public CSqlFieldSchemaList(params CSqlFieldSchema[] Fields)
			: this()
		{
			if (Fields != null)
				this.AddRange(Fields);
		}
	}
}
