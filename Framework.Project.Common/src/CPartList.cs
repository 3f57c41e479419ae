/*
 * A list of parts with three lookup indexers: by part name compared with CUtils.InvariantCompare,
 * by PartInfo reference, and by ID. Each indexer scans linearly, returns the first match, and
 * returns null when nothing matches.
 */
using System;
using System.Collections.Generic;

using Framework.Utils;

using Framework.Project.Info;

namespace Framework.Project.Common
{
    public class CPartList<T> : List<T>
        where T : CPartBase
    {
        #region Properties

        public T this[string PartName]
        {
            get
            {
                foreach (T Part in this)
                    if (CUtils.InvariantCompare(Part.PartName, PartName))
                        return Part;
                return null;
            }
        }

        public T this[CPartInfo PartInfo]
        {
            get
            {
                foreach (T Part in this)
                    if (Part.PartInfo == PartInfo)
                        return Part;
                return null;
            }
        }

        public T this[Guid ID]
        {
            get
            {
                foreach (T Part in this)
                    if (Part.ID == ID)
                        return Part;
                return null;
            }
        }

        #endregion
    }
}
