/*
 * Pairs a database description with a database name and a user name; CSqlDatabaseAccessInfoList
 * stores these entries and searches them.
 */
using Framework.Utils;
using Framework.Globalization;

namespace Framework.Project.Info
{
	public class CSqlDatabaseAccessInfo
	{
		protected CDatabaseInfo FDatabaseInfo = null;
		protected string FDatabaseName = "";
		protected string FUserName = "";

		/// <summary>
		/// Shared instance with a null DatabaseInfo and empty names; its properties have setters,
		/// so changing them affects every holder of Empty.
		/// </summary>
		public static readonly CSqlDatabaseAccessInfo Empty = new CSqlDatabaseAccessInfo();

		#region Конструкторы
		public CSqlDatabaseAccessInfo()
		{
		}

		/// <summary>
		/// Assigns through the properties after the parameterless constructor.
		/// </summary>
		public CSqlDatabaseAccessInfo(CDatabaseInfo DatabaseInfo, string DatabaseName, string UserName)
			: this()
		{
			this.DatabaseInfo = DatabaseInfo;
			this.DatabaseName = DatabaseName;
			this.UserName = UserName;
		}
		#endregion Конструкторы

		#region CDatabaseInfo DatabaseInfo
		public CDatabaseInfo DatabaseInfo
		{
			get { return FDatabaseInfo; }
			set { FDatabaseInfo = value; }
		}
		#endregion CDatabaseInfo DatabaseInfo

		#region string DatabaseName
		public string DatabaseName
		{
			get { return FDatabaseName; }
			set { FDatabaseName = value; }
		}
		#endregion string DatabaseName

		#region string UserName
		public string UserName
		{
			get { return FUserName; }
			set { FUserName = value; }
		}
		#endregion string UserName
	}
}
