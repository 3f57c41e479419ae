/*
 * Extends the field relation list with a reference to the numbered object that owns the relations.
 * Only the constructor taking that object sets it; the load-callback constructors leave it null
 * until ObjectInfo is assigned.
 */
using System;
using Framework;
using Framework.Data;
using Framework.Utils;

namespace Framework.Project.Info
{
	public class CFieldRelationInfoList<TObjectInfo, TRelationInfo> : CFieldRelationInfoList<TRelationInfo>
		where TObjectInfo : CNumberedObject
		where TRelationInfo : CFieldRelationInfo
	{
		protected TObjectInfo FObjectInfo = null;

		public CFieldRelationInfoList() { }
		public CFieldRelationInfoList(TObjectInfo ObjectInfo)
		{
			this.ObjectInfo = ObjectInfo;
		}
		public CFieldRelationInfoList(EventHandler OnLoadItems)
			: base(OnLoadItems)
		{
		}

		public CFieldRelationInfoList(CNoParamDelegate OwnerCallOnLoadItems)
			: base(OwnerCallOnLoadItems)
		{
		}

		public TObjectInfo ObjectInfo
		{
			get { return FObjectInfo; }
			set { FObjectInfo = value; }
		}
	}
}
