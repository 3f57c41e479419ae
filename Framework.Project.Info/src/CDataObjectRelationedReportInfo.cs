/*
 * Describes a report linked to a data object: the object type and object, the report kind and
 * report, and a list of field relations between them. The list type loads itself through the base
 * list and then asks every item it holds to load. Each item's Load then loads its field relations,
 * so one Load on the list reaches every item's relations.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Framework;
using Framework.Data;
using Framework.Serialization;
using Framework.Utils;

namespace Framework.Project.Info
{
	/// <summary>
	/// Data object list of relationed report.
	/// </summary>
	public class CDataObjectRelationedReportInfoList : CNamedObjectList<CDataObjectRelationedReportInfo>
	{
		public CDataObjectRelationedReportInfoList() { }
		public CDataObjectRelationedReportInfoList(IEnumerable<CDataObjectRelationedReportInfo> collection)
			: base(collection)
		{
		}

		public CDataObjectRelationedReportInfoList(EventHandler OnLoadItems)
			: base(OnLoadItems)
		{
		}

		public CDataObjectRelationedReportInfoList(CNoParamDelegate OwnerCallOnLoadItems)
			: base(OwnerCallOnLoadItems)
		{
		}

		public override void Load()
		{
			// The base list fills itself first; the loop then runs over whatever items that load
			// left in the list.
			base.Load();
			foreach (CDataObjectRelationedReportInfo ReportInfo in this)
				ReportInfo.Load();
		}
	}

	public class CDataObjectRelationedReportInfo : CExplanationedObject, ILoadableObject
	{
		/// <summary>
		/// Defaults are a table object of project report kind, with no object or report assigned
		/// until set.
		/// </summary>
		protected CReportableObjectType FObjectType = CReportableObjectType.Table;
		protected CDataObjectInfo FObjectInfo = null;
		protected CReportKind FReportKind = CReportKind.Project;
		protected CReportInfo FReportInfo = null;
		protected CDataObjectRelationedReportFieldRelationInfoList FFieldRelations = null;

		public CDataObjectRelationedReportInfo()
		{
			// Created here so that FieldRelations, which has no setter, is never null for an
			// instance built through either constructor.
			FFieldRelations = new CDataObjectRelationedReportFieldRelationInfoList();
		}

		public CDataObjectRelationedReportInfo(CReportableObjectType ObjectType, CDataObjectInfo ObjectInfo)
			: this()
		{
			this.ObjectType = ObjectType;
			this.ObjectInfo = ObjectInfo;
		}

		public CReportableObjectType ObjectType
		{
			get { return FObjectType; }
			set { FObjectType = value; }
		}

		public CDataObjectInfo ObjectInfo
		{
			get { return FObjectInfo; }
			set { FObjectInfo = value; }
		}

		public CReportKind ReportKind
		{
			get { return FReportKind; }
			set { FReportKind = value; }
		}

		public CReportInfo ReportInfo
		{
			get { return FReportInfo; }
			set { FReportInfo = value; }
		}

		public CDataObjectRelationedReportFieldRelationInfoList FieldRelations
		{
			get { return FFieldRelations; }
		}

		public void Load()
		{
			FieldRelations.Load();
		}
	}
}
