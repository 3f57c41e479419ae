/*
 * Describes a grouping on one field of a field list: the field, an optional field shown in its
 * place, the group interval, the sort order and mode, and whether the group starts expanded and is
 * visible. LoadFromRow reads these settings from a data row and finds fields by their real field
 * number in Fields, which must be set first. CopyTo resolves both fields again by name in another
 * list, and throws a CProjectException when a name is not found there.
 */
using System;
using Framework;
using Framework.Data;

namespace Framework.Project.Info
{
	public class CGroupedFieldInfo : CObjectBase
	{
		protected CFieldInfoList FFields = null;
		protected CFieldInfo FFieldInfo = null;
		protected CFieldInfo FDisplayFieldInfo = null;
		protected CGroupInterval FGroupInterval = CGroupInterval.Default;
		protected COrderType FOrderType = COrderType.Ascending;
		protected COrderMode FOrderMode = COrderMode.Default;
		/// <summary>
		/// New groups start expanded but not visible.
		/// </summary>
		protected bool FExpanded = true;
		protected bool FVisible = false;

		public CGroupedFieldInfo() { }
		public CGroupedFieldInfo(CFieldInfoList Fields)
			: this()
		{
			this.Fields = Fields;
		}
		public CGroupedFieldInfo(CFieldInfo FieldInfo, CFieldInfo DisplayFieldInfo, CGroupInterval GroupInterval, COrderType OrderType, COrderMode OrderMode, bool Expanded, bool Visible)
			: this()
		{
			this.FieldInfo = FieldInfo;
			this.DisplayFieldInfo = DisplayFieldInfo;
			this.GroupInterval = GroupInterval;
			this.OrderType = OrderType;
			this.OrderMode = OrderMode;
			this.Expanded = Expanded;
			this.Visible = Visible;
		}

		public CFieldInfoList Fields
		{
			get { return FFields; }
			set { FFields = value; }
		}

		public CFieldInfo FieldInfo
		{
			get { return FFieldInfo; }
			set { FFieldInfo = value; }
		}

		public CFieldInfo DisplayFieldInfo
		{
			get { return FDisplayFieldInfo; }
			set { FDisplayFieldInfo = value; }
		}

		public CGroupInterval GroupInterval
		{
			get { return FGroupInterval; }
			set { FGroupInterval = value; }
		}

		public COrderType OrderType
		{
			get { return FOrderType; }
			set { FOrderType = value; }
		}

		public COrderMode OrderMode
		{
			get { return FOrderMode; }
			set { FOrderMode = value; }
		}

		public bool Expanded
		{
			get { return FExpanded; }
			set { FExpanded = value; }
		}

		public bool Visible
		{
			get { return FVisible; }
			set { FVisible = value; }
		}

		public bool CheckVisible
		{
			// True only for a visible group that has no display field; with a display field set it
			// is false even when Visible is true.
			get { return Visible && (DisplayFieldInfo == null); }
		}

		public override string InternalToString()
		{
			if (FieldInfo != null)
				return FieldInfo.InternalToString();
			else
				return base.InternalToString();
		}

		public CGroupedFieldInfo CopyTo(CFieldInfoList Fields, CGroupedFieldInfo Value)
		{
			Value.Fields = Fields;
			// Looks the field up by name in the target list rather than copying the reference, so
			// copies made for another list point at that list's own field objects.
			Value.FieldInfo = Fields[FieldInfo.Name];
			if (Value.FieldInfo == null)
				throw new CProjectException("Gruplanmış alan kopyalanırken hata oluştu, gruplanmış alana ait alan listede bulunamadı !" + Environment.NewLine + FieldInfo.GetIdentifierMessage());
			// A null display field is not copied, so the target keeps whatever display field it
			// already held.
			if (DisplayFieldInfo != null)
			{
				Value.DisplayFieldInfo = Fields[DisplayFieldInfo.Name];
				if (Value.DisplayFieldInfo == null)
					throw new CProjectException("Gruplanmış alan kopyalanırken hata oluştu, gruplanmış alana ait gösterim alanı listede bulunamadı !" + Environment.NewLine + FieldInfo.GetIdentifierMessage() + Environment.NewLine + "DisplayFieldName = " + DisplayFieldInfo.Name);
			}
			Value.GroupInterval = GroupInterval;
			Value.OrderType = OrderType;
			Value.OrderMode = OrderMode;
			Value.Expanded = Expanded;
			Value.Visible = Visible;
			return Value;
		}

		public CGroupedFieldInfo CopyTo(CGroupedFieldInfo Value)
		{
			// Copies within the same list, so both fields resolve to the objects already held.
			return CopyTo(Fields, Value);
		}

		public CGroupedFieldInfo Copy(CFieldInfoList Fields)
		{
			return CopyTo(Fields, new CGroupedFieldInfo());
		}

		public CGroupedFieldInfo Copy()
		{
			return Copy(Fields);
		}

		public void LoadFromRow(System.Data.DataRowView RowView)
		{
			// FieldNo must be stored as an int. The field found must also be among the visible
			// record list editor fields, or loading stops with an exception.
			FieldInfo = Fields.GetByRealFieldNo((int)RowView["FieldNo"]);
			if (FieldInfo == null)
				throw new CProjectException("Gruplanmış alana ait alan bulunamadı !" + Environment.NewLine + ((Fields.Count > 0) ? Fields[0].Owner.GetIdentifierMessage() + Environment.NewLine : "") + "FieldNo = " + RowView["FieldNo"]);
			if (!Fields.VisibleRecordListEditorFields.Contains(FieldInfo))
				throw new CProjectException("Gruplanmış alana ait alan, görünür kayıt listesi alanları içerisinde bulunamadı !" + Environment.NewLine + FieldInfo.Owner.GetIdentifierMessage() + Environment.NewLine + "FieldName = " + FieldInfo.Name);
			// A DisplayFieldNo of zero means no display field, and the existing DisplayFieldInfo
			// is then left unchanged.
			if ((int)RowView["DisplayFieldNo"] != 0)
			{
				DisplayFieldInfo = Fields.GetByRealFieldNo((int)RowView["DisplayFieldNo"]);
				if (DisplayFieldInfo == null)
					throw new CProjectException("Gruplanmış alana ait gösterim alanı bulunamadı !" + Environment.NewLine + ((Fields.Count > 0) ? Fields[0].Owner.GetIdentifierMessage() + Environment.NewLine : "") + "DisplayFieldNo = " + RowView["DisplayFieldNo"]);
			}
			// These columns are unboxed as byte before the enum cast, so a column of any other
			// numeric type throws InvalidCastException.
			GroupInterval = (CGroupInterval)(byte)RowView["GroupInterval"];
			OrderType = (COrderType)(byte)RowView["OrderType"];
			OrderMode = (COrderMode)(byte)RowView["OrderMode"];
			Expanded = (bool)RowView["Expanded"];
			Visible = (bool)RowView["Visible"];
		}
	}
}
