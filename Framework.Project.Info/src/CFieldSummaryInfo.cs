/*
 * Describes a summary that takes one field of a part table, applies a summary type and writes the
 * result to a field of a summary table, optionally only where a condition holds. When a condition
 * is present, GetScript turns the expression into a method named from the runtime type, table name
 * and number. TableInfo and its ProjectInfo must therefore be set before ConditionMethodName or
 * GetScript is used. Field relations are created on first access and loaded through Load.
 */
using System;
using Framework;
using Framework.Utils;

namespace Framework.Project.Info
{
	public class CFieldSummaryInfo : CExplanationedObject, IFieldRelatedObject, ILoadableObject
	{
		public const string ConditionName = "Condition";

		protected CFieldSummaryInfoList FSummaries = null;
		protected CPartTableInfo FTableInfo = null;
		protected CFieldInfo FFieldInfo = null;
		protected CPartTableInfo FSummaryTableInfo = null;
		protected CFieldInfo FSummaryFieldInfo = null;
		protected CSummaryItemType FSummaryType = CSummaryItemType.None;
		/// <summary>
		/// Starts as the empty expression, so HasCondition is false until an expression is
		/// assigned.
		/// </summary>
		protected CExpressionInfo FCondition = CExpressionInfo.Empty;
		protected CFieldRelationInfoList<CFieldSummaryFieldRelationInfo> FFieldRelations = null;

		public CFieldSummaryInfo() { }

		public CFieldSummaryInfo(CFieldSummaryInfoList Summaries)
		{
			this.Summaries = Summaries;
		}

		public CFieldSummaryInfoList Summaries
		{
			get { return FSummaries; }
			set { FSummaries = value; }
		}

		public CPartTableInfo TableInfo
		{
			get { return FTableInfo; }
			set { FTableInfo = value; }
		}

		public CFieldInfo FieldInfo
		{
			get { return FFieldInfo; }
			set { FFieldInfo = value; }
		}

		public CPartTableInfo SummaryTableInfo
		{
			get { return FSummaryTableInfo; }
			set { FSummaryTableInfo = value; }
		}

		public CFieldInfo SummaryFieldInfo
		{
			get { return FSummaryFieldInfo; }
			set { FSummaryFieldInfo = value; }
		}

		public CSummaryItemType SummaryType
		{
			get { return FSummaryType; }
			set { FSummaryType = value; }
		}

		public CExpressionInfo Condition
		{
			get { return FCondition; }
			set { FCondition = value; }
		}

		public bool HasCondition
		{
			get { return CExpressionInfo.HasExpression(Condition); }
		}

		public CFieldRelationInfoList<CFieldSummaryFieldRelationInfo> FieldRelations
		{
			get
			{
				// Created on first read. ClearFieldRelations skips the list when it was never
				// created, while Load creates it.
				if (FFieldRelations == null)
					FFieldRelations = new CFieldRelationInfoList<CFieldSummaryFieldRelationInfo>();
				return FFieldRelations;
			}
		}

		public string ConditionMethodName
		{
			// For a table named Orders and No 3 this builds CFieldSummaryInfo_Orders_3_Condition
			// before correction; GetType gives the runtime type, so a derived class gets its own
			// prefix.
			get { return CScriptHelper.CorrectMethodName(GetType().Name + "_" + TableInfo.Name + "_" + No + "_Condition"); }
		}

		public string GetScript()
		{
			if (HasCondition)
				return TableInfo.ProjectInfo.GetMethodScript(ConditionMethodName, CScriptHelper.ConvertScript(TableInfo.ProjectInfo, this, CScriptType.FieldSummaryCondition, Condition.Expression)) + Environment.NewLine;
			else
				return "";
		}

		public CFieldInfoList GetFields()
		{
			return TableInfo.Fields;
		}

		public override string InternalToString()
		{
			if ((FieldInfo != null) && (SummaryFieldInfo != null))
				return string.Join(" -> ", new string[] { SummaryType + "(" + FieldInfo.InternalToString() + ")", SummaryFieldInfo.InternalToString() });
			else
				return base.InternalToString();
		}

		public void ClearFieldRelations()
		{
			if (FFieldRelations != null)
				FFieldRelations.Clear();
		}

		public void Clear()
		{
			ClearFieldRelations();
		}

		public void Load()
		{
			FieldRelations.Load();
		}
	}
}
