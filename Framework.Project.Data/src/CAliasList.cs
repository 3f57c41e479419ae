/*
 * Keeps table aliases whose values stay unique under CUtils.InvariantCompare. GetOrCreate finds or
 * makes an entry by up to four keys; only a new entry is named, from the first non-null key, with
 * a numeric suffix added when that name is taken.
 */
namespace Framework.Project.Data {
	using System;
	using System.Data.Common;
	using Framework.Utils;
	using Framework.Project.Info;
	
	/// <summary>
	/// Tablo takma isimlerini yönetmeye yarayan sınıf
	/// </summary>
	public class CAliasList : CKeyList<CAlias, string> {
		public CAliasList() : base() { }
		
		public CAlias this[string Alias] {
			get {
				foreach(CAlias LKey in this) {
					if(CUtils.InvariantCompare(LKey.Value, Alias)) return LKey;
				}
				return null;
			}
		}
		
		public override void Add(CAlias item) {
			// Refusing duplicates keeps one entry per value, which the indexer and GetNewAlias
			// rely on.
			if(this[item.Value] != null) throw new CProjectException("Bu takma isim listede zaten var !" + Environment.NewLine + "Alias = " + item.Value);
			base.Add(item);
		}
		
		public string GetNewAlias(string Alias) {
			string Result = Alias;
			int LIndex = 0;
			while(this[Result] != null) Result = Alias + "_" + ++LIndex;
			return Result;
		}

		public string GetFromKeys(object Key1, object Key2, object Key3, object Key4) {
			if(Key1 != null) return GetFromKey(Key1);
			if(Key2 != null) return GetFromKey(Key2);
			if(Key3 != null) return GetFromKey(Key3);
			return GetFromKey(Key4);
		}
		
		public string GetFromKeys(object Key1, object Key2, object Key3) {
			return GetFromKeys(Key1, Key2, Key3, null);
		}
		public string GetFromKeys(object Key1, object Key2) {
			return GetFromKeys(Key1, Key2, null);
		}
		
		public string GetFromKey(object Key) {
			if(Key != null) {
				if(Key is CDataObjectInfo) return GetNewAlias((Key as CDataObjectInfo).Name);
				if(Key is CFieldInfo) return GetNewAlias((Key as CFieldInfo).Owner.Name);
				if(Key is CObjectRelationItemInfo) return GetNewAlias((Key as CObjectRelationItemInfo).RelationObjectInfo.Name);
			}
			// Null keys and keys of other types get "T", which is returned as is, without
			// GetNewAlias.
			return "T";
		}
		
		public override CAlias GetOrCreate(object Key1, object Key2, object Key3, object Key4, out bool IsNew) {
			CAlias LResult = base.GetOrCreate(Key1, Key2, Key3, Key4, out IsNew);
			// An existing entry keeps its value; only a new one is named from the keys.
			if(IsNew) LResult.Value = GetFromKeys(Key1, Key2, Key3, Key4);
			return LResult;
		}
	}
}
