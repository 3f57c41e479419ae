/*
 * Holds the trigger definitions of one table and can load or copy them as a whole. Copying rebinds
 * each copied trigger to a target table, so a table's trigger list can be duplicated onto another
 * table.
 */
using System;
using Framework.Utils;

namespace Framework.Project.Info
{
    public class CTriggerInfoList : CNamedObjectList<CTriggerInfo>
    {
        /// <summary>
        /// Table that owns these triggers; the parameterless constructor leaves it null until
        /// CopyTo assigns it.
        /// </summary>
        public CTableInfo
            TableInfo = null;

        public CTriggerInfoList()
            : base()
        {
        }

        public CTriggerInfoList(CTableInfo TableInfo, EventHandler OnLoadItems)
            : base(OnLoadItems)
        {
            this.TableInfo = TableInfo;
        }

        public override void Load()
        {
            base.Load();

            // Each trigger's own Load runs only after the list itself has loaded, so it sees the
            // populated list.
            foreach (CTriggerInfo TriggerInfo in this) TriggerInfo.Load();
        }

        public CTriggerInfoList CopyTo(CTableInfo TableInfo, CTriggerInfoList Value)
        {
            // The target list is emptied first, so copying never merges with what it held, and its
            // owning table is replaced. Each trigger is copied against the given table, not
            // against this list's table.
            Value.Clear();
            Value.TableInfo = TableInfo;
            foreach (CTriggerInfo TriggerInfo in this) Value.Add(TriggerInfo.Copy(TableInfo));
            return Value;
        }

        /// <summary>
        /// Keeps the current owning table, so the copy points at the same table as this list.
        /// </summary>
        public CTriggerInfoList CopyTo(CTriggerInfoList Value)
        {
            return CopyTo(TableInfo, Value);
        }

        public CTriggerInfoList Copy(CTableInfo TableInfo)
        {
            return CopyTo(TableInfo, new CTriggerInfoList());
        }

        public CTriggerInfoList Copy()
        {
            return Copy(TableInfo);
        }
    }
}
