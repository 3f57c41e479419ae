namespace Framework.Data.Sql
{
    /// <summary>
    /// Gets the time/date of server.
    /// </summary>
    public class CSqlGetTimeCommand : CSqlCommand
    {
        /// <summary>
        /// Indexes GetTimeFunctions by the numeric value of the enum: MSSqlServer is 0, MSAccess is
        /// 1 and MySql is 2. The array order must follow the enum values. This command is not
        /// logged.
        /// </summary>
        public override string ToSql(CDatabaseType DatabaseType)
        {
            return "SELECT "+GetTimeFunctions[(int)DatabaseType];
        }

        public CSqlGetTimeCommand()
        {
        } 
    }   
}
