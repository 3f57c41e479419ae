using System;
using System.Threading;
using Framework.Project.Info;
using Xunit;

namespace Framework.Project.Adapter.Tests
{
	public class CachingTests : IClassFixture<CAdapterDatabase>
	{
		readonly CAdapterDatabase Database;

		public CachingTests(CAdapterDatabase Database)
		{
			this.Database = Database;
		}

		// The adapter with caching on loads a data object with a caching duration once and keeps it in
		// its cache manager (CProjectAdapterBase.LoadDataObjectFromCache) until it was not read for
		// that many seconds.
		[Fact]
		public void CachedLoadGivesTheKeptTableUntilItsSlidingTimeHasPassed()
		{
			CTableInfo Departments = Database.Adapter.ProjectInfo.Tables["Departments"];
			int Count = Database.Adapter.LoadDataObject(Departments, 1).Rows.Count;
			CAdapterDatabase.Execute("ZalraDor", "INSERT INTO Departments (DepartmentName) VALUES ('Cached')");
			try
			{
				Assert.Equal(Count, Database.Adapter.LoadDataObject(Departments, 1).Rows.Count);
				Thread.Sleep(TimeSpan.FromSeconds(2.5));
				Assert.Equal(Count + 1, Database.Adapter.LoadDataObject(Departments, 1).Rows.Count);
			}
			finally
			{
				CAdapterDatabase.Execute("ZalraDor", "DELETE FROM Departments WHERE DepartmentName = 'Cached'");
			}
		}
	}
}
