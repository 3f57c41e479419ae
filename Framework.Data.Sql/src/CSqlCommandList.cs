/*
 * A list of commands that renders as their SQL joined by Seperator, a single space unless set
 * through the constructor; the non-generic subclass fixes the element type to CSqlCommand.
 */
using System.Collections.Generic;

namespace Framework.Data.Sql
{
    public class CSqlCommandList<T> : List<T>, ISqlCommand where T : CSqlCommand
    {
        public string Seperator = " ";

        public CSqlCommandList() { }

        public CSqlCommandList(string Seperator) : this()
        {
            this.Seperator = Seperator;
        }

        public CSqlCommandList(params T[] Commands) : this()
        {
            // A null params array leaves the list empty.
            if (Commands != null) AddRange(Commands);
        }

        public virtual string ToSql(CDatabaseType DatabaseType)
        {
            string Result = "";

            foreach (T Command in this)
            {
                // The separator goes in only once some text exists, so leading empty commands add
                // nothing, but an empty one after others still adds one: "A", "", "B" gives "A
                // B".
                if (!string.IsNullOrEmpty(Result)) Result += Seperator;

                Result += Command.ToSql(DatabaseType);
            }

            return Result;
        }
    }

    public class CSqlCommandList : CSqlCommandList<CSqlCommand>
    {
        public CSqlCommandList() : base() { }

        public CSqlCommandList(params CSqlCommand[] Commands) : base(Commands) { }
    }
}
