namespace Framework.Data.Sql
{
	/// <summary>
	/// Functionality for converting to plain old SQL queries.
	/// </summary>
	public interface ISqlCommand
	{
		/// <summary>
		/// Converts an SQL command to plain old SQL representation.
		/// </summary>
		/// <param name="DatabaseType">Type of underlying database access.</param>
		/// <returns>SQL string.</returns>
		string ToSql(CDatabaseType DatabaseType);
	}
}
