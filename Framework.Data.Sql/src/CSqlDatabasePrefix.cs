namespace Framework.Data.Sql
{
    public class CSqlDatabasePrefix : CSqlCommand
    {
        public string DatabaseName = "";
        public string UserName = "";

        public CSqlDatabasePrefix() { }

        public CSqlDatabasePrefix(string DatabaseName, string UserName) : this()
        {
            this.DatabaseName = DatabaseName;
            this.UserName = UserName;
        }

        /// <summary>
        /// Produces either "db.user." or "db.." when the user is missing. The second form keeps the
        /// database qualifier valid by leaving the schema part empty. MySql has no schema part, so
        /// there it is "db." and the user is left out. With both names empty the result is an
        /// empty string, so an unqualified name follows.
        /// </summary>
        public override string ToSql(CDatabaseType DatabaseType)
        {
            string Result = "";

            if (!string.IsNullOrEmpty(DatabaseName)) Result = GetQuotedName(DatabaseName, DatabaseType);

            if (!string.IsNullOrEmpty(UserName) && DatabaseType != CDatabaseType.MySql)
            {
                if (!string.IsNullOrEmpty(Result)) Result += ".";
                Result += GetQuotedName(UserName, DatabaseType);
            }
            else
            {
                if (!string.IsNullOrEmpty(DatabaseName) && DatabaseType != CDatabaseType.MySql) Result += ".";
            }

            if (!string.IsNullOrEmpty(Result)) Result += ".";

            return Result;
        }
    }
}
