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
        /// database qualifier valid by leaving the schema part empty. With both names empty the
        /// result is an empty string, so an unqualified name follows.
        /// </summary>
        public override string ToSql(CDatabaseType DatabaseType)
        {
            string Result = "";

            if (!string.IsNullOrEmpty(DatabaseName)) Result = GetQuotedName(DatabaseName, DatabaseType);

            if (!string.IsNullOrEmpty(UserName))
            {
                if (!string.IsNullOrEmpty(Result)) Result += ".";
                Result += GetQuotedName(UserName, DatabaseType);
            }
            else
            {
                if (!string.IsNullOrEmpty(DatabaseName)) Result += ".";
            }

            if (!string.IsNullOrEmpty(Result)) Result += ".";

            return Result;
        }
    }
}
