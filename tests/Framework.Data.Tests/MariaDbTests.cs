/*
 * Runs the SQL command classes against a live MariaDB server. The fixture makes one database with
 * a random name, shares it with every test of the class through IClassFixture, and drops it on
 * Dispose. Each test opens its own connection and creates its own table with three rows, so tests
 * share no data. Commands are built as objects, turned into MySql text with ToSql, and run through
 * CDataHelper or a provider adapter.
 */
using System;
using System.Data;
using System.Data.Common;
using Framework.Data.Sql;
using Xunit;

namespace Framework.Data.Tests
{
	/// <summary>
	/// A database of its own on the MariaDB server named by DB_HOST, DB_PORT, DB_USER and
	/// DB_PASSWORD (defaults 127.0.0.1, 3406, tordaza, tordaza), reached through the framework's
	/// MySql provider.
	/// </summary>
	public class MariaDbFixture : IDisposable
	{
		/// <summary>
		/// Eight hex digits of a new Guid give each fixture instance its own database name, made
		/// only of letters and digits so back-quotes are enough around it.
		/// </summary>
		public readonly string DatabaseName = "t_data_" + Guid.NewGuid().ToString("N").Substring(0, 8);

		private static string Setting(string Name, string Default)
		{
			string Value = Environment.GetEnvironmentVariable(Name);
			// An unset or empty variable gives the default.
			return string.IsNullOrEmpty(Value) ? Default : Value;
		}

		public CDbConnectionInfo GetConnectionInfo(string Database)
		{
			// The connection string is built key by key with the provider's builder, with SslMode
			// None and a ten-second connect timeout.
			DbConnectionStringBuilder Builder = CDbConnectionProvider.CreateConnectionStringBuilder(CDataProviderType.Mysql);
			Builder["Server"] = Setting("DB_HOST", "127.0.0.1");
			Builder["Port"] = Setting("DB_PORT", "3406");
			Builder["User Id"] = Setting("DB_USER", "tordaza");
			Builder["Password"] = Setting("DB_PASSWORD", "tordaza");
			Builder["SslMode"] = "None";
			Builder["Connection Timeout"] = "10";
			// An empty name leaves out the Database key, so the connection reaches the server
			// without choosing a database, as creating or dropping one requires.
			if (!string.IsNullOrEmpty(Database))
				Builder["Database"] = Database;
			return new CDbConnectionInfo(CDataSourceType.Mysql, CDataProviderType.Mysql, Builder.ConnectionString);
		}

		public MariaDbFixture()
		{
			using (DbConnection Connection = GetConnectionInfo("").CreateConnection())
			{
				Connection.Open();
				CDataHelper.ExecuteNonQuery("CREATE DATABASE `" + DatabaseName + "`", Connection);
			}
		}

		public DbConnection Open()
		{
			DbConnection Connection = GetConnectionInfo(DatabaseName).CreateConnection();
			Connection.Open();
			return Connection;
		}

		public void Dispose()
		{
			using (DbConnection Connection = GetConnectionInfo("").CreateConnection())
			{
				Connection.Open();
				// Dropping the database also removes every table and the procedure the tests
				// created in it.
				CDataHelper.ExecuteNonQuery("DROP DATABASE `" + DatabaseName + "`", Connection);
			}
		}
	}

	/// <summary>
	/// The command classes run for real on MariaDB through CDbConnectionProvider and CDataHelper.
	/// </summary>
	public class MariaDbTests : IClassFixture<MariaDbFixture>
	{
		private const CDatabaseType MySql = CDatabaseType.MySql;
		private readonly MariaDbFixture Db;

		public MariaDbTests(MariaDbFixture Db)
		{
			this.Db = Db;
		}

		/// <summary>
		/// Creates the table from field schemas and fills it with three rows through inserts.
		/// </summary>
		private static CSqlTable CreateItems(DbConnection Connection, string Name)
		{
			CSqlTable Table = new CSqlTable(Name);
			CSqlFieldSchemaList Fields = new CSqlFieldSchemaList(
				new CSqlFieldSchema("Id", CSqlDataType.Int, 0, 0, 0, false, true),
				new CSqlFieldSchema("Name", CSqlDataType.Text, 50),
				new CSqlFieldSchema("Qty", CSqlDataType.Int),
				new CSqlFieldSchema("Price", CSqlDataType.Decimal, 0, 10, 2));
			// The table name and the field definitions come from ToSql; the primary key clause is
			// added as plain text.
			CDataHelper.ExecuteNonQuery("CREATE TABLE " + Table.ToSql(MySql) + " (" + Fields.ToSql(MySql) + ", PRIMARY KEY (`Id`))", Connection);
			string[][] Rows = { new[] { "apple", "3", "1.50" }, new[] { "pear", "7", "2.25" }, new[] { "plum", "5", "0.75" } };
			// Prices are parsed with the invariant culture, so "1.50" reads as 1.5 whatever the
			// current culture. Id is not given in the insert; the adapter test shows the server
			// fills it.
			foreach (string[] Row in Rows)
				CDataHelper.ExecuteNonQuery(new CSqlInsertCommand(Table,
					new CSqlFieldList(new CSqlDataField(Name, "Name"), new CSqlDataField(Name, "Qty"), new CSqlDataField(Name, "Price")),
					new CSqlValueList(Row[0], int.Parse(Row[1]), decimal.Parse(Row[2], System.Globalization.CultureInfo.InvariantCulture))).ToSql(MySql), Connection);
			return Table;
		}

		private static DataTable Fill(DbConnection Connection, CSqlSelectCommand Select)
		{
			DataTable Table = new DataTable();
			// Fill takes the column types from the result, so Price comes back as a decimal and
			// compares to 2.25m.
			using (DbDataAdapter Adapter = CDbProviderFactory.CreateDataAdapter(Select.ToSql(MySql), Connection))
				Adapter.Fill(Table);
			return Table;
		}

		[Fact]
		public void Select_with_filter_order_and_top_reads_the_inserted_rows()
		{
			using (DbConnection Connection = Db.Open())
			{
				CSqlTable Table = CreateItems(Connection, "items_select");
				CSqlSelectCommand Select = new CSqlSelectCommand(Table, new CSqlField[] { new CSqlDataField("items_select", "Name"), new CSqlDataField("items_select", "Price") });
				// Qty >= 4 keeps pear (7) and plum (5). Descending order puts pear first, and a
				// top of one unit leaves only pear.
				Select.Filter = new CSqlConditionList(new CSqlCompareCondition("items_select", "Qty", CSqlCompareOperator.GreatEqual, 4));
				Select.Orders = new CSqlOrderList(new CSqlOrder("items_select", "Qty", CSqlOrderType.Descending));
				Select.TopSelectionType = CSqlRecordTopSelectionType.Unit;
				Select.SelectionAmount = 1;

				DataTable Result = Fill(Connection, Select);
				Assert.Equal(1, Result.Rows.Count);
				Assert.Equal("pear", Result.Rows[0]["Name"]);
				Assert.Equal(2.25m, Result.Rows[0]["Price"]);

				// With no top limit, both filtered rows come back, pear then plum.
				Select.TopSelectionType = CSqlRecordTopSelectionType.None;
				Assert.Equal(new object[] { "pear", "plum" }, CDataHelper.GetDatas(Fill(Connection, Select).DefaultView, "Name"));
				// A row count over the unfiltered table gives all three rows, compared as a long.
				Assert.Equal(3L, Convert.ToInt64(CDataHelper.ExecuteScalar(
					new CSqlSelectCommand(Table, new CSqlField[] { new CSqlAggregateField(null, CSqlAggregateFunction.CountRow, "C") }).ToSql(MySql), Connection)));
			}
		}

		[Fact]
		public void Update_changes_only_the_filtered_rows()
		{
			using (DbConnection Connection = Db.Open())
			{
				CSqlTable Table = CreateItems(Connection, "items_update");
				CSqlUpdateCommand Update = new CSqlUpdateCommand(Table,
					new CSqlUpdateValueList(new CSqlUpdateValue(new CSqlDataField("items_update", "Qty"), 0)),
					new CSqlConditionList(new CSqlInListCondition(new CSqlDataField("items_update", "Name"), "apple", "plum")));

				// The IN list matches apple and plum, so two rows change, and the sum left is
				// pear's 7.
				Assert.Equal(2, CDataHelper.ExecuteNonQuery(Update.ToSql(MySql), Connection));
				Assert.Equal(7L, Convert.ToInt64(CDataHelper.ExecuteScalar("SELECT SUM(`Qty`) FROM `items_update`", Connection)));

				// The parameterised path: adapter and command builder of the MySql provider.
				Assert.True(CDataHelper.UpdateTable(Connection, "items_update", new[] { "Name" }, new object[] { "pear" }, new[] { "Qty" }, new object[] { 9 }));
				Assert.False(CDataHelper.UpdateTable(Connection, "items_update", new[] { "Name" }, new object[] { "none" }, new[] { "Qty" }, new object[] { 9 }));
				Assert.Equal(9L, Convert.ToInt64(CDataHelper.ExecuteScalar("SELECT `Qty` FROM `items_update` WHERE `Name` = 'pear'", Connection)));
			}
		}

		[Fact]
		public void Delete_removes_rows_not_in_the_view()
		{
			using (DbConnection Connection = Db.Open())
			{
				CSqlTable Table = CreateItems(Connection, "items_delete");
				CSqlSelectCommand Keep = new CSqlSelectCommand(Table, new CSqlField[] { new CSqlDataField("items_delete", "Id") });
				Keep.Filter = new CSqlConditionList(new CSqlCompareCondition("items_delete", "Name", "plum"));
				// With false as the second argument, the condition matches Ids not in the plum
				// view, so apple and pear are deleted and plum stays.
				CSqlDeleteCommand Delete = new CSqlDeleteCommand(Table, new CSqlInViewCondition(new CSqlDataField("items_delete", "Id"), false, new CSqlView(Keep, null)));

				Assert.Equal(2, CDataHelper.ExecuteNonQuery(Delete.ToSql(MySql), Connection));
				Assert.Equal("plum", CDataHelper.ExecuteScalar("SELECT `Name` FROM `items_delete`", Connection));
			}
		}

		[Fact]
		public void Adapter_insert_writes_the_new_identity_back_to_the_row()
		{
			using (DbConnection Connection = Db.Open())
			{
				CreateItems(Connection, "items_adapter");
				using (DbDataAdapter Adapter = CDbProviderFactory.CreateDataAdapter("SELECT * FROM `items_adapter`", Connection))
				using (DbCommandBuilder Builder = CDbProviderFactory.CreateCommandBuilder(Adapter))
				{
					// OnRowUpdated is hooked to the adapter's row-updated event before Update
					// runs, so it sees the inserted row.
					CDbProviderFactory.SetRowUpdatedEvent(Adapter, CDataHelper.OnRowUpdated);
					DataTable Table = new DataTable();
					Adapter.Fill(Table);
					// A negative seed and step give the new row a temporary Id that cannot clash
					// with the positive ones already read. After Update, the row is expected to
					// hold the identity the server assigned.
					Table.Columns["Id"].AutoIncrement = true;
					Table.Columns["Id"].AutoIncrementSeed = -1;
					Table.Columns["Id"].AutoIncrementStep = -1;
					DataRow Row = Table.NewRow();
					Row["Name"] = "fig";
					Table.Rows.Add(Row);
					Adapter.Update(Table);

					Assert.Equal(Convert.ToInt64(CDataHelper.ExecuteScalar("SELECT `Id` FROM `items_adapter` WHERE `Name` = 'fig'", Connection)), Convert.ToInt64(Row["Id"]));
				}
			}
		}

		[Fact]
		public void Procedure_call_returns_its_result()
		{
			using (DbConnection Connection = Db.Open())
			{
				CreateItems(Connection, "items_proc");
				// The procedure sums Qty over rows with at least MinQty.
				CDataHelper.ExecuteNonQuery("CREATE PROCEDURE `p_total`(IN MinQty INT) SELECT SUM(`Qty`) FROM `items_proc` WHERE `Qty` >= MinQty", Connection);

				CSqlExecuteProcedureCommand Call = new CSqlExecuteProcedureCommand(new CSqlDataObject("p_total"), new CSqlValueList(4));
				// With 4 as the argument, pear (7) and plum (5) give 12.
				Assert.Equal(12L, Convert.ToInt64(CDataHelper.ExecuteScalar(Call.ToSql(MySql), Connection)));
			}
		}
	}
}
