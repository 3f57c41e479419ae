/*
 * Loads the test project's metadata and a user's data from the designer and dynamic databases,
 * first with the native loaders and then through the loader factory against a WCF host serving the
 * same two configurations. AssertTestProject is the shared check both paths must pass: tables and
 * fields in order, index fields, the part with its captions, the part manager's group, the record
 * update, and the user's group with its part right. The remaining tests cover a user loaded from a
 * row with no project info, users whose manager is themselves or each other, and a column list
 * with a name MySql reserves.
 */
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Framework.Project.Info;
using Framework.Project.Info.Security;
using Framework.Project.Info.Loader.Factory;
using Framework.Project.Info.Loader.Native;
using Framework.Project.Info.Loader.Wcf;
using ProjectLoaderWcfService;
using Xunit;

namespace Framework.Project.Loader.Tests
{
	public class CProjectLoaderTests : IClassFixture<CLoaderDatabase>
	{
		/// <summary>
		/// A new configuration is built on every call from the designer database's connection info.
		/// </summary>
		static CNativeProjectLoaderConfiguration DesignerConfiguration()
		{
			return new CNativeProjectLoaderConfiguration(CLoaderDatabase.ConnectionInfo(CLoaderDatabase.DesignerDatabase));
		}

		static CNativeDynamicProjectLoaderConfiguration DynamicConfiguration()
		{
			return new CNativeDynamicProjectLoaderConfiguration(CLoaderDatabase.ConnectionInfo(CLoaderDatabase.DynamicDatabase));
		}

		/// <summary>
		/// Checks the test project (db/test-project*.sql) as the 014 classes load it: tables,
		/// fields, indexes with their fields, the part, and the user's group with its part right.
		/// </summary>
		static void AssertTestProject(CProjectLoaderBase Loader, CDynamicProjectLoaderBase DynamicLoader)
		{
			// The info list reads metadata through Loader and user data through DynamicLoader; a
			// dynamic info list is built on top of it further down.
			CProjectInfoList Projects = new CProjectInfoList(Loader, DynamicLoader);
			CProjectInfo Project = Projects.GetByNo(1);
			Assert.Equal("LoaderTest", Project.Name);

			CTableInfo Customers = Project.Tables["Customers"];
			// Tables and fields are compared as arrays, so the order the loader gives them is part
			// of what is checked.
			Assert.Equal(new[] { "Customers", "Orders" }, Project.Tables.Cast<CTableInfo>().Select(T => T.Name).ToArray());
			Assert.Equal(new[] { "CustomerId", "Name", "City" }, Customers.Fields.Cast<CFieldInfo>().Select(F => F.Name).ToArray());
			Assert.Equal(CDataType.Decimal, Project.Tables["Orders"].Fields["Amount"].DataType);
			Assert.Equal(18, Project.Tables["Orders"].Fields["Amount"].Precision);

			CIndexInfo NameIndex = Customers.Indexes["IX_Customers_Name"];
			Assert.Equal(CIndexType.PrimaryKey, Customers.Indexes["PK_Customers"].IndexType);
			// Index fields come as COrderedFieldInfo objects wrapping the table's fields.
			Assert.Equal(new[] { "Name", "City" }, NameIndex.Fields.Cast<COrderedFieldInfo>().Select(F => F.FieldInfo.Name).ToArray());

			CPartInfo Part = Project.Parts["CustomersPart"];
			// Same, not Equal: the part's main table must point at the very CTableInfo the project
			// holds.
			Assert.Same(Customers, Part.MainTableInfo.TableInfo);
			Assert.Equal(3, Part.MainTableInfo.Fields.Count);
			// Part fields carry their own captions; City's caption matches its name, Name's does
			// not.
			Assert.Equal("Customer name", Part.MainTableInfo.Fields["Name"].Caption);
			Assert.Equal("City", Part.MainTableInfo.Fields["City"].Caption);
			Assert.Equal("Managers", Project.PartManagers["CustomersManager"].GroupInfo.Name);
			// Single fails unless Orders has exactly one record update with exactly one field
			// assignment.
			CRecordUpdateInfo Update = Project.Tables["Orders"].RecordUpdates.Cast<CRecordUpdateInfo>().Single();
			Assert.Equal("City", Update.FieldAssignments.Cast<CRecordUpdateFieldAssignmentInfo>().Single().TargetFieldInfo.Name);

			CDynamicProjectInfo Dynamic = new CDynamicProjectInfoList(Projects).GetByNo(1);
			CUserInfo User = Dynamic.Users["tester"];
			// The full row, as the adapters load a signed-in user; the password stays with the loader.
			System.Data.DataTable UserRow = DynamicLoader.LoadUser(1, User.No);
			Assert.False(UserRow.Columns.Contains("Password"));
			// LoadFromRow fills the user's own fields; Load afterwards fills the group list
			// checked next.
			User.LoadFromRow(UserRow.DefaultView[0]);
			Assert.Equal("User", User.Surname);
			User.Load();
			CUserGroupInfo Group = User.Groups.Cast<CUserGroupRightInfo>().Single().GroupInfo;
			Assert.Equal("Editors", Group.Name);
			CPartRightInfo Right = Group.PartRights.Cast<CPartRightInfo>().Single();
			// The right resolves to the same part instance the project loaded.
			Assert.Same(Part, Right.PartInfo);
			Assert.Equal(CListAccessLevel.ViewEdit, Right.AccessLevel);
			Assert.Equal(CFieldAccessLevel.View, Right.FieldsAccessLevel);
		}

		[Fact]
		public void NativeLoadersLoadTheProject()
		{
			AssertTestProject(new CNativeProjectLoader(DesignerConfiguration()), new CNativeDynamicProjectLoader(DynamicConfiguration()));
		}

		[Fact]
		public void UserRowLoadsIntoAUserWithoutProjectInfo()
		{
			// A user built with no dynamic project info can still take its fields from a loaded
			// row.
			CUserInfo User = new CUserInfo();
			User.LoadFromRow(new CNativeDynamicProjectLoader(DynamicConfiguration()).LoadUser(1, 1).DefaultView[0]);
			Assert.Equal("tester", User.Name);
			Assert.Equal("User", User.Surname);
		}

		[Fact]
		public void UsersWhoManageThemselvesOrEachOtherLoad()
		{
			CNativeDynamicProjectLoader DynamicLoader = new CNativeDynamicProjectLoader(DynamicConfiguration());
			CDynamicProjectInfo Dynamic = new CDynamicProjectInfoList(new CProjectInfoList(new CNativeProjectLoader(DesignerConfiguration()), DynamicLoader)).GetByNo(1);
			CUserInfo SelfManaged = new CUserInfo(Dynamic);
			SelfManaged.LoadFromRow(DynamicLoader.LoadUser(1, 2).DefaultView[0]);
			// User 2 names itself as manager, and the reference resolves to the same instance.
			Assert.Same(SelfManaged, SelfManaged.ManagerUserInfo);
			CUserInfo ManagerOne = new CUserInfo(Dynamic);
			ManagerOne.LoadFromRow(DynamicLoader.LoadUser(1, 3).DefaultView[0]);
			Assert.Equal("managertwo", ManagerOne.ManagerUserInfo.Name);
			// Users 3 and the one named managertwo manage each other; the chain closes on the
			// existing ManagerOne instance.
			Assert.Same(ManagerOne, ManagerOne.ManagerUserInfo.ManagerUserInfo);
		}

		[Fact]
		public void NativeLoaderQuotesNamesMySqlReserves()
		{
			// Reports is read with a column list holding Accessible, a reserved word on MySql.
			Assert.True(new CNativeProjectLoader(DesignerConfiguration()).LoadReports(1).Columns.Contains("Accessible"));
		}

		[Fact]
		public void FactoryLoadsTheProjectThroughTheWcfService()
		{
			// Listening on port 0 lets the system pick a free port; the listener is stopped so the
			// host can bind it.
			TcpListener Probe = new TcpListener(IPAddress.Loopback, 0);
			Probe.Start();
			int Port = ((IPEndPoint)Probe.LocalEndpoint).Port;
			Probe.Stop();
			// Both services share the port and differ only in path.
			string Address = "http://127.0.0.1:" + Port + "/ProjectLoader/";
			string DynamicAddress = "http://127.0.0.1:" + Port + "/DynamicProjectLoader/";

			// Disposing the host at the end of the using block closes both services.
			using (new CProjectLoaderWcfHost(Address, DesignerConfiguration(), DynamicAddress, DynamicConfiguration()))
			{
				// The factory picks the loader class from the configuration type; the WCF
				// configuration yields a CWcfProjectLoader.
				CProjectLoaderBase Loader = CProjectLoaderFactory.CreateProjectLoader(new CWcfProjectLoaderConfiguration(Address, "localhost"));
				CDynamicProjectLoaderBase DynamicLoader = CProjectLoaderFactory.CreateDynamicProjectLoader(new CWcfDynamicProjectLoaderConfiguration(DynamicAddress, "localhost"));
				Assert.IsType<CWcfProjectLoader>(Loader);
				// Both loaders are initialized before loading and uninitialized in finally, so
				// they are released even when an assertion fails.
				Loader.Initialize();
				DynamicLoader.Initialize();
				try
				{
					AssertTestProject(Loader, DynamicLoader);
				}
				finally
				{
					Loader.UnInitialize();
					DynamicLoader.UnInitialize();
				}
			}
		}
	}
}
