using System;
using Framework.Project.Adapter.Native;
using Framework.Project.Common;
using Framework.Project.Designer.Server.Library;
using Xunit;
using ZalraDor.Admin.Web.Library;

namespace Framework.Project.Adapter.Tests
{
	public class CServerPartTests : IClassFixture<CAdapterDatabase>
	{
		readonly CAdapterDatabase Database;

		public CServerPartTests(CAdapterDatabase Database)
		{
			this.Database = Database;
		}

		CServerPart CreatePart(string Name, int ProjectNo = 303)
		{
			return CServerPart.Create(Database.Adapter, Database.Adapter.Projects.GetByNo(ProjectNo).Parts[Name]);
		}

		static object Users(string Field, int UserNo)
		{
			return CAdapterDatabase.Execute("ChangeableDatas", "SELECT " + Field + " FROM Users WHERE ProjectNo = 303 AND UserNo = @p0", UserNo);
		}

		/// <summary>
		/// Sets the password of the user loaded in the part and saves it; the saved password.
		/// </summary>
		string SavePassword(CServerPart Part, int UserNo, string Password)
		{
			Part.Tables["Users"].ActiveRowView["Password"] = Password;
			Assert.True(Part.SaveRecord(), Part.LastError);
			return (string)Users("Password", UserNo);
		}

		static object Departments(string Field, string Where = "TRUE", params object[] Values)
		{
			return CAdapterDatabase.Execute("ZalraDor", "SELECT " + Field + " FROM Departments WHERE " + Where, Values);
		}

		// The Departments part is made of the class its metadata names (CDepartmentPart in the
		// ZalraDor library) and carries a record to the database and back.
		[Fact]
		public void PartFromMetadataLoadsInsertsUpdatesAndDeletes()
		{
			using (CServerPart Part = CreatePart("Departments"))
			{
				Assert.IsType<CDepartmentPart>(Part);
				Part.LoadRecords();
				Assert.Equal(2, Part.MainTable.ActiveCount);

				Assert.True(Part.NewRecord(), Part.LastError);
				Part.MainTable.ActiveRowView["DepartmentName"] = "Billing";
				Assert.True(Part.SaveRecord(), Part.LastError);
				int Id = Convert.ToInt32(Part.MainTable.ActiveRowView["DepartmentID"]);
				Assert.Equal("Billing", Departments("DepartmentName", "DepartmentID = @p0", Id));

				Part.MainTable.ActiveRowView["DepartmentName"] = "Accounts";
				Assert.True(Part.SaveRecord(), Part.LastError);
				Assert.Equal("Accounts", Departments("DepartmentName", "DepartmentID = @p0", Id));

				Assert.True(Part.DeleteRecord(), Part.LastError);
				Assert.Equal(0L, Departments("COUNT(*)", "DepartmentID = @p0", Id));
				Assert.Equal(2L, Departments("COUNT(*)"));
			}
		}

		// A property set under a new name is added to the part's property table and read back.
		[Fact]
		public void PropertyValueSetUnderANewNameIsReadBack()
		{
			using (CServerPart Part = CreatePart("Departments"))
			{
				Part.SetPropertyValue("Shown", 5);
				Assert.Equal(5, Part.GetPropertyValue<int>("Shown"));
			}
		}
	
		// CStaffPart (the Staff part's class) stores a plain password hashed, in the confirmation
		// too, and an already hashed one as it is.
		[Fact]
		public void StaffPartHashesAPlainPasswordAndKeepsAHashedOne()
		{
			using (CServerPart Part = CreatePart("Staff"))
			{
				Assert.IsType<CStaffPart>(Part);
				Part.LoadRecord(new object[] { 303, 2 });
				Assert.Equal(Database.Adapter.GetHashedPassword("secret"), SavePassword(Part, 2, "secret"));
				Assert.Equal(Database.Adapter.GetHashedPassword("secret"), Users("PasswordConfirmation", 2));
				string Hashed = Database.Adapter.GetHashedPassword("other");
				Assert.Equal(Hashed, SavePassword(Part, 2, Hashed));
			}
		}

		[Fact]
		public void StaffPartRefusesToDeleteTheSignedInUsersOwnAccount()
		{
			using (CServerPart Part = CreatePart("Staff"))
			{
				Part.LoadRecord(new object[] { 303, Database.Adapter.UserInfo.No });
				Assert.False(Part.DeleteRecord());
				Assert.Equal(CApplicationRes.CommonRes["Msg_UserCanNotDelete"], Part.LastError);
				Assert.Equal(1L, CAdapterDatabase.Execute("ChangeableDatas", "SELECT COUNT(*) FROM Users WHERE UserNo = @p0", Database.Adapter.UserInfo.No));
			}
		}

		// The designer's Users part (CUsersPart with CUsersPartTable) hashes a plain password and
		// writes user names with a plain i for the Turkish dotless and capital I.
		[Fact]
		public void UsersPartHashesPasswordsAndCorrectsTheTurkishIOfUserNames()
		{
			using (CServerPart Part = CreatePart("Users", 1))
			{
				Assert.IsType<CUsersPart>(Part);
				Part.LoadRecord(new object[] { 303, 2 });
				Part.Tables["Users"].ActiveRowView["UserName"] = "Irmak.ılgın";
				Assert.Equal(Database.Adapter.GetHashedPassword("plain"), SavePassword(Part, 2, "plain"));
				Assert.Equal("irmak.ilgin", Users("UserName", 2));
			}
		}
	}
}
