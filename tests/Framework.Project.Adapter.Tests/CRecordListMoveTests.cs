using System;
using Framework.Project.Adapter.Native;
using Framework.Project.Common;
using Framework.Project.Info;
using Xunit;

// Each class fixture makes the adapter's databases anew: the classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Framework.Project.Adapter.Tests
{
	public class CRecordListMoveTests : IClassFixture<CAdapterDatabase>
	{
		readonly CAdapterDatabase Database;

		public CRecordListMoveTests(CAdapterDatabase Database)
		{
			this.Database = Database;
		}

		CServerDataObject LoadDepartments()
		{
			CServerDataObject List = CServerDataObject.CreateRecordList(Database.Adapter, Database.Adapter.ProjectInfo.Tables["Departments"]);
			List.LoadRecords();
			return List;
		}

		static int DisplayTypeOf(int DepartmentID)
		{
			return Convert.ToInt32(CAdapterDatabase.Execute("ZalraDor", "SELECT DisplayType FROM Departments WHERE DepartmentID = @p0", DepartmentID));
		}

		// Refresh reads the list from the database again.
		[Fact]
		public void RefreshReadsTheListAgain()
		{
			CServerDataObject List = LoadDepartments();
			int Count = List.ActiveCount;
			CAdapterDatabase.Execute("ZalraDor", "INSERT INTO Departments (DepartmentName) VALUES ('Refreshed')");
			try
			{
				List.Refresh();
				Assert.Equal(Count + 1, List.ActiveCount);
			}
			finally
			{
				CAdapterDatabase.Execute("ZalraDor", "DELETE FROM Departments WHERE DepartmentName = 'Refreshed'");
			}
		}

		// A row moves only in a list ordered first by a virtual auto-increment field: it trades that
		// value with its neighbour, both rows are saved, and the list comes back in the new order.
		[Fact]
		public void MoveRowTradesTheOrderValueWithTheNeighbour()
		{
			CTableInfo TableInfo = Database.Adapter.ProjectInfo.Tables["Departments"];
			CFieldInfo DisplayType = TableInfo["DisplayType"];
			COrderedFieldInfo Order = new COrderedFieldInfo(DisplayType, COrderType.Ascending);
			CAdapterDatabase.Execute("ZalraDor", "UPDATE Departments SET DisplayType = DepartmentID");
			try
			{
				CServerDataObject List = LoadDepartments();
				Assert.True(List.LocateRecordByCorrectedKeyValue("1"));
				Assert.False(List.MoveRowAndUpdate(true));
				Assert.False(List.LocateRecordByCorrectedKeyValue("99"));
				Assert.Equal(1, Convert.ToInt32(List.ActiveKeyValue));

				TableInfo.OrderedFields.Add(Order);
				DisplayType.VirtualAutoIncrement = true;
				List.Refresh();
				Assert.True(List.LocateRecordByCorrectedKeyValue("1"));
				Assert.Equal(0, List.Position);

				Assert.True(List.MoveRowAndUpdate(true));
				Assert.Equal(2, DisplayTypeOf(1));
				Assert.Equal(1, DisplayTypeOf(2));
				Assert.Equal(1, List.Position);
				Assert.Equal(1, Convert.ToInt32(List.ActiveKeyValue));
				Assert.Equal(2, Convert.ToInt32(List.ActiveView[0]["DepartmentID"]));

				Assert.False(List.MoveRowAndUpdate(true));
			}
			finally
			{
				DisplayType.VirtualAutoIncrement = false;
				TableInfo.OrderedFields.Remove(Order);
				CAdapterDatabase.Execute("ZalraDor", "UPDATE Departments SET DisplayType = 0");
			}
		}
	}
}
