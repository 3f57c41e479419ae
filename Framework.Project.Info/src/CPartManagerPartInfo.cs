/*
 * Describes one part entry in a part manager: the part it refers to, an optional condition
 * expression and flags. It also owns four lists, for field relations, field assignments, value
 * assignments and default value assignments, and each list is created on first access with this
 * entry as its owner. Load loads the four lists in a fixed order. Clear empties only the lists
 * that already exist. GetScript turns the condition into a named method script. GetFields gives
 * the lists the manager's fields to work against.
 */
using System;
using Framework.Utils;

namespace Framework.Project.Info
{
	//Parça yöneticisi parça bilgisi nesnesi.
	public class CPartManagerPartInfo : CNumberedObject, IFieldRelatedObject, ILoadableObject
	{
		//Durum script metot ismi.
		public const string ConditionName = "Condition";

		//Yönetici bilgisi.
		protected CPartManagerInfo FManagerInfo = null;

		//Parça bilgisi.
		protected CPartInfo FPartInfo = null;

		//Durum.
		protected CExpressionInfo FCondition = CExpressionInfo.Empty;

		//Birebir mi?
		protected bool FRelationWithIdentityUniqueIndex = true;

		//Varsayılan değerleri parça değerlerine atansın mı?
		protected bool FAssignDefaultValues = true;

		//Aynı alanlar yönetici alanlarına atansın mı?
		protected bool FAssignSameFields = true;

		//Alan ilişkileri.
		protected CFieldRelationInfoList<CPartManagerPartInfo, CPartManagerPartFieldRelationInfo> FFieldRelations = null;

		//Alan atamaları.
		protected CFieldAssignmentInfoList<CPartManagerPartInfo, CPartManagerPartFieldAssignmentInfo> FFieldAssignments = null;

		//Değer atamaları.
		protected CPartManagerPartValueAssignmentInfoList FValueAssignments = null;

		//Varsayılan değer atamaları.
		protected CFieldAssignmentInfoList<CPartManagerPartInfo, CPartManagerPartDefaultValueAssignmentInfo> FDefaultValueAssignments = null;

		//Yapıcı metot.
		public CPartManagerPartInfo()
			: base()
		{
		}

		//Yapıcı metot.
		public CPartManagerPartInfo(CPartManagerInfo ManagerInfo)
			: this()
		{
			// GetScript, GetFields and ConditionMethodName dereference ManagerInfo or PartInfo
			// without null checks, and the parameterless constructor leaves both null.
			this.ManagerInfo = ManagerInfo;
		}

		//Yönetici.
		public CPartManagerInfo ManagerInfo
		{
			get
			{
				return FManagerInfo;
			}
			set
			{
				FManagerInfo = value;
			}
		}

		//Parça bilgisi.
		public CPartInfo PartInfo
		{
			get
			{
				return FPartInfo;
			}
			set
			{
				FPartInfo = value;
			}
		}

		//Durum.
		public CExpressionInfo Condition
		{
			get
			{
				return FCondition;
			}
			set
			{
				FCondition = value;
			}
		}

		//Durum tanımlanmış mı?
		public bool HasCondition
		{
			get
			{
				return CExpressionInfo.HasExpression(Condition);
			}
		}

		//Birebir mi?
		public bool RelationWithIdentityUniqueIndex
		{
			get
			{
				return FRelationWithIdentityUniqueIndex;
			}
			set
			{
				FRelationWithIdentityUniqueIndex = value;
			}
		}

		//Varsayılan değerleri parça değerlerine atansın mı?
		public bool AssignDefaultValues
		{
			get
			{
				return FAssignDefaultValues;
			}
			set
			{
				FAssignDefaultValues = value;
			}
		}

		//Aynı alanlar yönetici alanlarına atansın mı?
		public bool AssignSameFields
		{
			get
			{
				return FAssignSameFields;
			}
			set
			{
				FAssignSameFields = value;
			}
		}

		//Alan ilişkileri.
		public CFieldRelationInfoList<CPartManagerPartInfo, CPartManagerPartFieldRelationInfo> FieldRelations
		{
			get
			{
				// Any read of the property creates the list, so callers never receive null.
				if (FFieldRelations == null) FFieldRelations = new CFieldRelationInfoList<CPartManagerPartInfo, CPartManagerPartFieldRelationInfo>(this);
				return FFieldRelations;
			}
		}

		//Alan atamaları.
		public CFieldAssignmentInfoList<CPartManagerPartInfo, CPartManagerPartFieldAssignmentInfo> FieldAssignments
		{
			get
			{
				if (FFieldAssignments == null) FFieldAssignments = new CFieldAssignmentInfoList<CPartManagerPartInfo, CPartManagerPartFieldAssignmentInfo>(this);
				return FFieldAssignments;
			}
		}

		//Değer atamaları.
		public CPartManagerPartValueAssignmentInfoList ValueAssignments
		{
			get
			{
				if (FValueAssignments == null) FValueAssignments = new CPartManagerPartValueAssignmentInfoList(this);
				return FValueAssignments;
			}
		}

		//Varsayılan değer atamaları.
		public CFieldAssignmentInfoList<CPartManagerPartInfo, CPartManagerPartDefaultValueAssignmentInfo> DefaultValueAssignments
		{
			get
			{
				if (FDefaultValueAssignments == null) FDefaultValueAssignments = new CFieldAssignmentInfoList<CPartManagerPartInfo, CPartManagerPartDefaultValueAssignmentInfo>(this);
				return FDefaultValueAssignments;
			}
		}

		//Durum script metot ismi.
		public string ConditionMethodName
		{
			get
			{
				// Joins the type name, part name, No and "Condition" with underscores before
				// correction. For example, part "Invoice" with No 3 gives
				// "CPartManagerPartInfo_Invoice_3_Condition", and two entries for the same part
				// get different names through No.
				return CScriptHelper.CorrectMethodName(GetType().Name + "_" + PartInfo.Name + "_" + No + "_" + ConditionName);
			}
		}

		//Script al.
		public string GetScript()
		{
			// Without a condition the result is an empty string. With one, the trailing newline
			// separates this method from the next script it is joined with.
			if (HasCondition) return ManagerInfo.ProjectInfo.GetMethodScript(ConditionMethodName, Info.CScriptHelper.ConvertScript(ManagerInfo.ProjectInfo, this, CScriptType.PartManagerPartCondition, Condition.Expression)) + Environment.NewLine;
			else return "";
		}

		//Alanları al.
		public CFieldInfoList GetFields()
		{
			// Returns the manager's field list rather than the part's fields.
			return ManagerInfo.Fields;
		}

		//Dizgiye çevir.
		public override string InternalToString()
		{
			// Falls back to the base text while either link is missing, such as before the entry
			// is fully set up.
			if ((ManagerInfo != null) && (PartInfo != null)) return CProjectInfoHelper.JoinObjectNames(ManagerInfo.InternalToString(), PartInfo.InternalToString());
			else return base.InternalToString();
		}

		//Listeleri yükle.
		public void Load()
		{
			// Going through the properties means each list is created before it is loaded.
			FieldRelations.Load();
			FieldAssignments.Load();
			ValueAssignments.Load();
			DefaultValueAssignments.Load();
		}

		//Temizle.
		public void Clear()
		{
			ClearFieldRelations();
			ClearFieldAssignments();
			ClearValueAssignments();
			ClearDefaultValueAssignments();
		}

		//Alan ilişkilerini temizle.
		public void ClearFieldRelations()
		{
			// The null check keeps clearing from creating lists that were never used.
			if (FFieldRelations != null) FFieldRelations.Clear();
		}

		//Alan atamalarını temizle.
		public void ClearFieldAssignments()
		{
			if (FFieldAssignments != null) FFieldAssignments.Clear();
		}

		//Değer atamalarını temizle.
		public void ClearValueAssignments()
		{
			if (FValueAssignments != null) FValueAssignments.Clear();
		}

		//Varsayılan değer atamalarını temizle.
		public void ClearDefaultValueAssignments()
		{
			if (FDefaultValueAssignments != null) FDefaultValueAssignments.Clear();
		}
	}
}
