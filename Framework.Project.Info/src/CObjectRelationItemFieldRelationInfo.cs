/*
 * Describes how one field of an object relation item pairs with a field of the related object,
 * along with the comparison operator, object type and choose, cancel, open and selection-filter
 * flags. The relationed field belongs to the item's owner, and the relation field belongs to the
 * item's RelationObjectInfo. LoadFromRow fills these from a data row, resolves both field numbers
 * and throws CProjectException when a check fails. Copy rebinds the pairing to another item by
 * looking up both fields by name. Modifiable checks the sibling relations in the same collection
 * before it falls back to the field's own Modifiable flag.
 */
using System;
using System.Data;
using Framework.Globalization;

namespace Framework.Project.Info
{
	//CObjectRelationItemFieldRelationInfo sınıfı.
	public class CObjectRelationItemFieldRelationInfo : CFieldRelationInfo<CObjectRelationItemInfo>
	{
		//Nesne türü.
		protected CRelationFieldObjectType FObjectType = CRelationFieldObjectType.Relation;

		//İşaretleme tanımlarında kullanılsın mı?
		protected bool FUseForSelectionFilter = true;

		//Operatör.
		protected CRelationOperator FOperator = CRelationOperator.Equal;

		//Seçilebilir mi?
		protected bool FCanChoose = false;

		//İptal edilebilir mi?
		protected bool FCanCancel = false;

		//Açılabilir mi?
		protected bool FCanOpen = false;

		//Yapıcı metot.
		public CObjectRelationItemFieldRelationInfo()
			: base()
		{
		}

		//Yapıcı metot.
		public CObjectRelationItemFieldRelationInfo(CObjectRelationItemInfo ObjectInfo)
			: base(ObjectInfo)
		{
		}

		//Sahip.
		public CDataObjectInfo Owner
		{
			get
			{
				// ObjectInfo is read without a null check, so it must be set through the
				// constructor before Owner, Modifiable or LoadFromRow are used.
				return ObjectInfo.Owner;
			}
		}

		//Nesne türü.
		public CRelationFieldObjectType ObjectType
		{
			get
			{
				return FObjectType;
			}
			set
			{
				FObjectType = value;
			}
		}

		//İşaretleme tanımlarında kullanılsın mı?
		public bool UseForSelectionFilter
		{
			get
			{
				return FUseForSelectionFilter;
			}
			set
			{
				FUseForSelectionFilter = value;
			}
		}

		//Operatör.
		public CRelationOperator Operator
		{
			get
			{
				return FOperator;
			}
			set
			{
				FOperator = value;
			}
		}

		//Seçilebilir mi?
		public bool CanChoose
		{
			get
			{
				return FCanChoose;
			}
			set
			{
				FCanChoose = value;
			}
		}

		//İptal edilebilir mi?
		public bool CanCancel
		{
			get
			{
				return FCanCancel;
			}
			set
			{
				FCanCancel = value;
			}
		}

		//Açılabilir mi?
		public bool CanOpen
		{
			get
			{
				return FCanOpen;
			}
			set
			{
				FCanOpen = value;
			}
		}

		//Değiştirilebilir mi?
		public bool Modifiable
		{
			get
			{
				// Walks every relation in the collection that holds this item's relation and skips
				// this item's own relation, so only other relations can block modification.
				foreach (CObjectRelationInfo ObjectRelationInfo in ObjectInfo.ObjectRelationInfo.ObjectRelations)
				{
					if (ObjectInfo.ObjectRelationInfo == ObjectRelationInfo) continue;

					CObjectRelationItemFieldRelationInfo FieldRelationInfo = null;
					CObjectRelationItemFieldSelectionInfo FieldSelectionInfo = null;
					// The lookup fills FieldRelationInfo by ref, and that value is used only when
					// the call returns non-null.
					if (ObjectRelationInfo.Items.GetByFieldRelationsRelationedFieldName(RelationedFieldInfo.Name, ref FieldRelationInfo) != null)
					{
						// Another item that relates the same owner field through fewer field
						// relations makes this pairing unmodifiable. For example, if this item
						// pairs 2 fields and the other pairs only this field, 1 < 2 returns false.
						if (FieldRelationInfo.ObjectInfo.FieldRelations.Count < ObjectInfo.FieldRelations.Count) return false;
						// Also returns false when this item's relationed fields do not contain the
						// other item's relationed fields and the other item marks this field as
						// not used for the selection filter.
						if (!ObjectInfo.FieldRelations.RelationedFields.Contains(FieldRelationInfo.ObjectInfo.FieldRelations.RelationedFields) && FieldRelationInfo.ObjectInfo.NotUseForSelectionFilterRelationedFields.Contains(FieldRelationInfo.RelationedFieldInfo)) return false;
					}
					else if (ObjectRelationInfo.Items.GetByFieldSelectionsTargetFieldName(RelationedFieldInfo.Name, ref FieldSelectionInfo) != null)
					{
						// When another item targets the field through a field selection instead,
						// it blocks modification if it has fewer selections than this item has
						// field relations.
						if (FieldSelectionInfo.ObjectInfo.FieldSelections.Count < ObjectInfo.FieldRelations.Count) return false;
					}
				}

				// Reached only when no sibling relation blocks the pairing.
				return RelationedFieldInfo.Modifiable;
			}
		}

		//Kopyasını al.
		public CObjectRelationItemFieldRelationInfo Copy(CObjectRelationItemInfo ObjectInfo)
		{
			CObjectRelationItemFieldRelationInfo FieldRelationInfo = new CObjectRelationItemFieldRelationInfo(ObjectInfo);
			FieldRelationInfo.No = No;
			// Both fields are resolved by name against the target item's owner and relation
			// object, so the copy refers to the target's own field objects.
			FieldRelationInfo.RelationedFieldInfo = ObjectInfo.Owner[RelationedFieldInfo.Name];
			FieldRelationInfo.RelationFieldInfo = ObjectInfo.RelationObjectInfo[RelationFieldInfo.Name];
			FieldRelationInfo.ObjectType = ObjectType;
			FieldRelationInfo.UseForSelectionFilter = UseForSelectionFilter;
			FieldRelationInfo.Operator = Operator;
			FieldRelationInfo.CanChoose = CanChoose;
			FieldRelationInfo.CanCancel = CanCancel;
			FieldRelationInfo.CanOpen = CanOpen;
			return FieldRelationInfo;
		}

		//Satırdan yükle.
		public override void LoadFromRow(DataRowView RowView)
		{
			No = (int)RowView["RelationNo"];
			RelationedFieldInfo = Owner.GetByNo((int)RowView["RelationedFieldNo"]);
			// The relationed field is checked before the relation field, and both must be non-null
			// before the visual-source and IsSimilar checks below can dereference them.
			if (RelationedFieldInfo == null) throw new CProjectException("Nesne bağlantı parçası alan bağlantısına ait bağlantılı alan bulunamadı !" + Environment.NewLine + Owner.GetIdentifierMessage() + Environment.NewLine + "ObjectRelation = " + ObjectInfo.ObjectRelationInfo + Environment.NewLine + "ObjectRelationItem = " + ObjectInfo + Environment.NewLine + "RelationedFieldNo = " + RowView["RelationedFieldNo"]);
			RelationFieldInfo = ObjectInfo.RelationObjectInfo.GetByNo((int)RowView["RelationFieldNo"]);
			if (RelationFieldInfo == null) throw new CProjectException("Nesne bağlantı parçası alan bağlantısına ait bağlantı alanı bulunamadı !" + Environment.NewLine + Owner.GetIdentifierMessage() + Environment.NewLine + "ObjectRelation = " + ObjectInfo.ObjectRelationInfo + Environment.NewLine + "ObjectRelationItem = " + ObjectInfo + Environment.NewLine + "RelationFieldNo = " + RowView["RelationFieldNo"]);
			// A visual field of a table that has no SQL expression must come with a source object
			// relation.
			if (RelationFieldInfo.Owner is CTableInfo && RelationFieldInfo.Visual && !RelationFieldInfo.HasSqlExpression && RelationFieldInfo.SourceObjectRelation == null) throw new CProjectException("Nesne bağlantısı parçası alan bağlantısına ait görsel bağlantı alanına ait kaynak nesne bağlantısı bulunamadı !" + Environment.NewLine + Owner.GetIdentifierMessage() + Environment.NewLine + "ObjectRelation = " + ObjectInfo.ObjectRelationInfo + Environment.NewLine + "ObjectRelationItem = " + ObjectInfo + Environment.NewLine + "RelationedFieldName = " + RelationedFieldInfo.Name + Environment.NewLine + "RelationFieldName = " + RelationFieldInfo.Name);
			if (!RelationedFieldInfo.IsSimilar(RelationFieldInfo)) throw new CProjectException("Nesne bağlantı parçası alan bağlantısına ait bağlantılı alan ile bağlantı alanı benzer veri tipine sahip değil !" + Environment.NewLine + Owner.GetIdentifierMessage() + Environment.NewLine + "ObjectRelation = " + ObjectInfo.ObjectRelationInfo + Environment.NewLine + "ObjectRelationItem = " + ObjectInfo + Environment.NewLine + "RelationedFieldName = " + RelationedFieldInfo.Name + Environment.NewLine + "RelationedFieldDataType = " + RelationedFieldInfo.DataType + Environment.NewLine + "RelationFieldName = " + RelationFieldInfo.Name + Environment.NewLine + "RelationFieldDataType = " + RelationFieldInfo.DataType);
			// The column value is unboxed as byte and then converted to the enum.
			Operator = (CRelationOperator)(byte)RowView["Operator"];
			// For an owner that is not a table, these columns are not read, and the fields keep
			// their initial values: Relation, true, false, false and false.
			if (Owner is CTableInfo)
			{
				ObjectType = (CRelationFieldObjectType)(byte)RowView["ObjectType"];
				UseForSelectionFilter = (bool)RowView["UseForSelectionFilter"];
				CanChoose = (bool)RowView["CanChoose"];
				CanCancel = (bool)RowView["CanCancel"];
				CanOpen = (bool)RowView["CanOpen"];
			}
		}
	}
}
