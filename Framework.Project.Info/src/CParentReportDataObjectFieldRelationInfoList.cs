/*
 * Binds the parent field relation list to report data objects and their parent relation items.
 * Each constructor passes the owning report data object, and optionally a load callback, straight
 * to the base list.
 */
using System;
using Framework;
using Framework.Utils;

namespace Framework.Project.Info
{
	public class CParentReportDataObjectFieldRelationInfoList : CParentObjectFieldRelationInfoList<CReportDataObjectInfo, CParentReportDataObjectFieldRelationInfo>
	{
		public CParentReportDataObjectFieldRelationInfoList() { }

		public CParentReportDataObjectFieldRelationInfoList(CReportDataObjectInfo ObjectInfo, EventHandler OnLoadItems)
			: base(ObjectInfo, OnLoadItems)
		{
		}

		public CParentReportDataObjectFieldRelationInfoList(CReportDataObjectInfo ObjectInfo, CNoParamDelegate OwnerCallOnLoadItems)
			: base(ObjectInfo, OwnerCallOnLoadItems)
		{
		}

		public CParentReportDataObjectFieldRelationInfoList(CReportDataObjectInfo ObjectInfo)
			: base(ObjectInfo)
		{
		}
	}
}
