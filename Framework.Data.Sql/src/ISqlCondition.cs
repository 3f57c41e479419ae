namespace Framework.Data.Sql
{
	/// <summary>
	/// A single condition or a list of conditions, as used in WHERE and HAVING clauses.
	/// </summary>
	public interface ISqlCondition : ISqlCommand
	{
	}
}
