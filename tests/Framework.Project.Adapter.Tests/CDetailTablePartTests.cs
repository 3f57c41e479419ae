using System;
using System.Data;
using Framework.Project.Adapter.Native;
using Framework.Project.Info;
using Xunit;

namespace Framework.Project.Adapter.Tests
{
	public class CDetailTablePartTests : IClassFixture<CAdapterDatabase>
	{
		readonly CAdapterDatabase Database;

		public CDetailTablePartTests(CAdapterDatabase Database)
		{
			this.Database = Database;
		}

		// The CustomerOrders part loads a customer with its orders, and an order added under it is
		// saved with the customer's key.
		[Fact]
		public void PartLoadsDetailRowsAndSavesANewOneWithTheParentsKey()
		{
			using (CServerPart Part = CServerPart.Create(Database.Adapter, Database.Adapter.Projects.GetByNo(303).Parts["CustomerOrders"]))
			{
				Part.LoadRecord(new object[] { 1 });
				CServerPartTable Orders = Part.Tables["Orders"];
				Assert.Equal(2, Orders.ActiveCount);

				DataRowView Order = Orders.AddNewRowView();
				Order["Amount"] = 30;
				Assert.True(Part.SaveRecord(), Part.LastError);
				Assert.Equal(1L, CAdapterDatabase.Execute("ZalraDor", "SELECT COUNT(*) FROM Orders WHERE CustomerId = 1 AND Amount = 30"));
				Assert.Equal(3L, CAdapterDatabase.Execute("ZalraDor", "SELECT COUNT(*) FROM Orders WHERE CustomerId = 1"));
			}
		}

		// Amount numbered as a virtual auto-increment field: a new order whose 10 is taken in the
		// database goes past the next number, which another new order already holds.
		[Fact]
		public void NewRowIsNumberedPastTheNumberAnotherNewRowHolds()
		{
			using (CServerPart Part = CServerPart.Create(Database.Adapter, Database.Adapter.Projects.GetByNo(303).Parts["CustomerOrders"]))
			{
				Part.LoadRecord(new object[] { 1 });
				CServerPartTable Orders = Part.Tables["Orders"];
				int Max = Convert.ToInt32(CAdapterDatabase.Execute("ZalraDor", "SELECT MAX(Amount) FROM Orders"));
				Orders.AddNewRowView()["Amount"] = Max + 1;
				DataRowView Order = Orders.AddNewRowView();
				Order["Amount"] = 10;
				Assert.True(Part.SetVirtualAutoIncrementField((CPartFieldInfo)Part.PartInfo.Tables["Orders"].Fields["Amount"], Order.Row, true, true));
				Assert.Equal(Max + 2, Order["Amount"]);
			}
		}

		// With no customer loaded, an order row has no parent row to take the key from.
		[Fact]
		public void RowWithNoParentRowKeepsItsRelationFieldEmpty()
		{
			using (CServerPart Part = CServerPart.Create(Database.Adapter, Database.Adapter.Projects.GetByNo(303).Parts["CustomerOrders"]))
			{
				DataRow Order = Part.Tables["Orders"].Table.NewRow();
				Part.SetParentTableFieldRelationValues(Order);
				Assert.Equal(0, Order["CustomerId"]);
			}
		}
	}
}
