using System;
using System.Collections.Generic;

namespace Framework.Utils
{
    /// <summary>
    /// A list of strings.
    /// </summary>
    public class CStringList : CList<string>
    {
        public CStringList()
            : base()
        {
        }

        public CStringList(IEnumerable<string> collection)
            : base(collection)
        {
        }
    }
}
