/*
 * List of access entries that can be looked up by database and user name or by database
 * description.
 */
using System.Collections.Generic;

using Framework.Utils;

namespace Framework.Project.Info
{
	public class CSqlDatabaseAccessInfoList : List<CSqlDatabaseAccessInfo>
	{
		/// <summary>
		/// Compares both names with CUtils.InvariantCompare and returns the first match, or null.
		/// </summary>
		public CSqlDatabaseAccessInfo this[string DatabaseName, string UserName]
		{
			get
			{
				foreach (CSqlDatabaseAccessInfo vInfo in this)
					if (CUtils.InvariantCompare(vInfo.DatabaseName, DatabaseName) && CUtils.InvariantCompare(vInfo.UserName, UserName))
						return vInfo;

				return null;
			}
		}

		/// <summary>
		/// Matches on the project number and the database number rather than on the reference; a
		/// null argument gives null, and every stored entry needs a DatabaseInfo with a
		/// ProjectInfo.
		/// </summary>
		public CSqlDatabaseAccessInfo this[CDatabaseInfo DatabaseInfo]
		{
			get
			{
				if (DatabaseInfo != null)
				{
					foreach (CSqlDatabaseAccessInfo vInfo in this)
						if (vInfo.DatabaseInfo.ProjectInfo.No == DatabaseInfo.ProjectInfo.No && vInfo.DatabaseInfo.No == DatabaseInfo.No)
							return vInfo;
				}
				return null;
			}
		}
	}
}
