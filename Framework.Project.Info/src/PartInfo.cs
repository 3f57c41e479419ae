/*
 * Keeps named lists of parts and of part tables. The part list finds a ready part by main table
 * name or through an object relation, and one variant throws when no usable part exists. The
 * part-table list keeps a derived list of the underlying tables, built from its own items and
 * cleared whenever the list is cleared. Both Load overrides load the list first, then each item.
 */
using System;
using Framework.Utils;

namespace Framework.Project.Info
{
    public class CPartInfoList : CNamedObjectList<CPartInfo>
    {
        public CPartInfoList() : base() { }

        public CPartInfoList(EventHandler OnLoadItems) : base(OnLoadItems) { }

        public CPartInfoList(CNoParamDelegate OwnerCallOnLoadItems) : base(OwnerCallOnLoadItems) { }
		
		/// <summary>
		/// Skips parts that aren't ready and returns the first ready part whose main table name
		/// matches by CUtils.InvariantCompare, or null.
		/// </summary>
		public CPartInfo GetByTableInfo(CTableInfo TableInfo)
		{
			foreach (CPartInfo PartInfo in this)
				if (PartInfo.IsReady && CUtils.InvariantCompare(PartInfo.MainTableInfo.TableInfo.Name, TableInfo.Name)) 
					return PartInfo;
			return null;
		}
		
		public CPartInfo GetByTableInfoAndUnManagedFilter(CDataObjectInfo ObjectInfo, string Filter)
		{
			return null;
		}

		/// <summary>
		/// The relation's own ProcessPartInfo takes precedence; the lookup by relation object and
		/// filter is only a fallback.
		/// </summary>
		public CPartInfo GetByRelationInfo(CObjectRelationItemInfo RelationInfo)
		{
			CPartInfo Result = RelationInfo.ProcessPartInfo;
			if (Result == null) Result = GetByTableInfoAndUnManagedFilter(RelationInfo.RelationObjectInfo, RelationInfo.RelationFilter);
			return Result;
		}

		/// <summary>
		/// Throws CProjectException when no part is found or the found part isn't ready, so callers
		/// get either a usable part or an exception.
		/// </summary>
		public CPartInfo GetByRelationInfoWithException(CObjectRelationItemInfo RelationInfo)
		{
			CPartInfo Result = GetByRelationInfo(RelationInfo);
            if (Result == null)
                throw new CProjectException("Nesne bağlantısına ait uygun bölüm bulunamadı !" + Environment.NewLine + 
                    RelationInfo.Owner.GetIdentifierMessage() + Environment.NewLine +
                    "ObjectRelation = " + RelationInfo.ObjectRelationInfo + Environment.NewLine + 
                    "ObjectRelationItem = " + RelationInfo + Environment.NewLine + 
                    "RelationObjectName = " + RelationInfo.RelationObjectInfo.Name);
			if (!Result.IsReady) throw new CProjectException("Nesne bağlantısı için seçilmiş bölüm hazır değil !" + Environment.NewLine + Result.GetIdentifierMessage());
			return Result;
		}

        public override void Load()
        {
            base.Load();
            foreach (CPartInfo PartInfo in this) PartInfo.Load();
        }
    }

    public class CPartTableInfoList : CNamedObjectList<CPartTableInfo>
    {
        public CPartTableInfoList() : base() { }

        public CPartTableInfoList(EventHandler OnLoadItems) : base(OnLoadItems) { }

        public CPartTableInfoList(CNoParamDelegate OwnerCallOnLoadItems) : base(OwnerCallOnLoadItems) { }

		protected CNamedObjectList<CTableInfo> FRealTables = null;

		/// <summary>
		/// Created on first access, with LoadRealTables as its load handler.
		/// </summary>
		public CNamedObjectList<CTableInfo> RealTables
		{
			get 
			{
				if (FRealTables == null) FRealTables = new CNamedObjectList<CTableInfo>(new EventHandler(LoadRealTables));
				return FRealTables;
			}
		}

		/// <summary>
		/// The derived table list is cleared first so it doesn't keep tables of removed items.
		/// </summary>
		protected override void OnClear()
		{
			ClearRealTables();
			base.OnClear();
		}

        public override void Load()
        {
            base.Load();
            foreach (CPartTableInfo ResultTableInfo in this) ResultTableInfo.Load();
        }
        
        /// <summary>
        /// Rebuilds from scratch with each part table's TableInfo in list order. On failure, the
        /// partial list is cleared before the exception is rethrown.
        /// </summary>
        protected void LoadRealTables(object Sender, EventArgs e)
		{
			try
			{
				ClearRealTables();
				foreach (CPartTableInfo ResultTableInfo in this) RealTables.Add(ResultTableInfo.TableInfo);
			}
			catch (Exception EE)
			{
				ClearRealTables();
				throw EE;
			}
		}
		
        public virtual void ClearRealTables()
		{
			if (FRealTables != null) FRealTables.Clear();
		}
    }
}
