using Framework.Data.Sql;
using Xunit;

namespace Framework.Project.Adapter.Tests
{
	public class DatabasePrefixTests
	{
		// The adapter names tables of other databases through their access info (database, user):
		// SQL Server takes database.schema.table, MySql has no schema part.
		[Fact]
		public void TableOfAnotherDatabaseIsNamedPerDatabaseType()
		{
			Assert.Equal("`designer`.`Users`", new CSqlTable("designer", "", "Users", "").ToSql(CDatabaseType.MySql));
			Assert.Equal("`designer`.`Users`", new CSqlTable("designer", "dbo", "Users", "").ToSql(CDatabaseType.MySql));
			Assert.Equal("[designer].[dbo].[Users]", new CSqlTable("designer", "dbo", "Users", "").ToSql(CDatabaseType.MSSqlServer));
			Assert.Equal("[designer]..[Users]", new CSqlTable("designer", "", "Users", "").ToSql(CDatabaseType.MSSqlServer));
		}
	}
}
