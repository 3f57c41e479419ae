/*
 * Field-selection list for object relation items. Besides the inherited source and target field
 * lists, it keeps four lazily created filtered lists: the source and target fields of items marked
 * UseAsFieldRelation, and the source and target fields of items marked UseAsSelectionFilter. Each
 * filtered list has its own load handler that rebuilds it from the current items. OnClear empties
 * all four before the inherited clear, and Load refreshes them after the base load.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Framework.Utils;

namespace Framework.Project.Info
{
	public class CObjectRelationItemFieldSelectionInfoList : CFieldAssignmentInfoList<CObjectRelationItemFieldSelectionInfo>
	{

		#region Private Variable

		protected CFieldInfoList FUseAsFieldRelationSourceFields = null;
		protected CFieldInfoList FUseAsFieldRelationTargetFields = null;
		protected CFieldInfoList FUseAsSelectionFilterSourceFields = null;
		protected CFieldInfoList FUseAsSelectionFilterTargetFields = null;

		#endregion

		#region Constructor & Destructor

		public CObjectRelationItemFieldSelectionInfoList()
			: base()
		{
		}

		public CObjectRelationItemFieldSelectionInfoList(EventHandler OnLoadItems)
			: base(OnLoadItems)
		{
		}

		public CObjectRelationItemFieldSelectionInfoList(CNoParamDelegate OwnerCallOnLoadItems)
			: base(OwnerCallOnLoadItems)
		{
		}

		#endregion

		#region Property

		/// <summary>
		/// Created on first access with its load handler attached; the other three properties
		/// follow the same pattern.
		/// </summary>
		public CFieldInfoList UseAsFieldRelationSourceFields {
			get
			{
				if (FUseAsFieldRelationSourceFields == null)
					FUseAsFieldRelationSourceFields = new CFieldInfoList(LoadUseAsFieldRelationSourceFields);
				return FUseAsFieldRelationSourceFields;
			}
		}

		public CFieldInfoList UseAsFieldRelationTargetFields
		{
			get
			{
				if (FUseAsFieldRelationTargetFields == null)
					FUseAsFieldRelationTargetFields = new CFieldInfoList(LoadUseAsFieldRelationTargetFields);
				return FUseAsFieldRelationTargetFields;
			}
		}

		public CFieldInfoList UseAsSelectionFilterSourceFields
		{
			get
			{
				if (FUseAsSelectionFilterSourceFields == null)
					FUseAsSelectionFilterSourceFields = new CFieldInfoList(LoadUseAsSelectionFilterSourceFields);
				return FUseAsSelectionFilterSourceFields;
			}
		}

		public CFieldInfoList UseAsSelectionFilterTargetFields
		{
			get
			{
				if (FUseAsSelectionFilterTargetFields == null)
					FUseAsSelectionFilterTargetFields = new CFieldInfoList(LoadUseAsSelectionFilterTargetFields);
				return FUseAsSelectionFilterTargetFields;
			}
		}

		#endregion

		#region Method

		/// <summary>
		/// Unlike the inherited GetBySourceFieldName, returns every item whose source field name
		/// matches, in list order, or an empty array.
		/// </summary>
		public CObjectRelationItemFieldSelectionInfo[] GetListBySourceFieldName(string FieldName)
		{
			List<CObjectRelationItemFieldSelectionInfo> Result = new List<CObjectRelationItemFieldSelectionInfo>();
			foreach (CObjectRelationItemFieldSelectionInfo i in this)
				if (CUtils.InvariantCompare(i.SourceFieldInfo.Name, FieldName))
					Result.Add(i);
			return Result.ToArray();
		}

		/// <summary>
		/// The filtered lists are emptied first, so none of them keeps fields from the items being
		/// cleared.
		/// </summary>
		protected override void OnClear()
		{
			ClearUseAsFieldRelationSourceFields();
			ClearUseAsFieldRelationTargetFields();
			ClearUseAsSelectionFilterSourceFields();
			ClearUseAsSelectionFilterTargetFields();
			base.OnClear();
		}

		#endregion

		#region Virtual Method

		/// <summary>
		/// base.Load loads the items and the inherited source and target lists; the filtered lists
		/// load afterwards and rebuild from the loaded items.
		/// </summary>
		public override void Load()
		{
			base.Load();
			UseAsFieldRelationSourceFields.Load();
			UseAsFieldRelationTargetFields.Load();
			UseAsSelectionFilterSourceFields.Load();
			UseAsSelectionFilterTargetFields.Load();
		}

		#endregion

		#region Private Method

		/// <summary>
		/// Rebuilds from scratch on each call. An item marked both as relation and as filter has
		/// its fields in both families of lists. On failure, the partly built list is cleared
		/// before the exception is thrown again.
		/// </summary>
		protected void LoadUseAsFieldRelationSourceFields(object Sender, EventArgs e)
		{
			try
			{
				ClearUseAsFieldRelationSourceFields();
				foreach (CObjectRelationItemFieldSelectionInfo i in this)
					if (i.UseAsFieldRelation)
						FUseAsFieldRelationSourceFields.Add(i.SourceFieldInfo);
			}
			catch (Exception ex)
			{
				ClearUseAsFieldRelationSourceFields();
				throw ex;
			}
		}

		/// <summary>
		/// Target counterpart of the relation source loader, with the same clear-on-failure rule.
		/// </summary>
		protected void LoadUseAsFieldRelationTargetFields(object Sender, EventArgs e)
		{
			try
			{
				ClearUseAsFieldRelationTargetFields();
				foreach (CObjectRelationItemFieldSelectionInfo i in this)
					if (i.UseAsFieldRelation)
						FUseAsFieldRelationTargetFields.Add(i.TargetFieldInfo);
			}
			catch (Exception ex)
			{
				ClearUseAsFieldRelationTargetFields();
				throw ex;
			}
		}

		/// <summary>
		/// Selects by the filter flag instead of the relation flag and is otherwise built like the
		/// relation loaders.
		/// </summary>
		protected void LoadUseAsSelectionFilterSourceFields(object Sender, EventArgs e)
		{
			try
			{
				ClearUseAsSelectionFilterSourceFields();
				foreach (CObjectRelationItemFieldSelectionInfo i in this)
					if (i.UseAsSelectionFilter)
						FUseAsSelectionFilterSourceFields.Add(i.SourceFieldInfo);
			}
			catch (Exception ex)
			{
				ClearUseAsSelectionFilterSourceFields();
				throw ex;
			}
		}

		/// <summary>
		/// Target counterpart of the filter source loader.
		/// </summary>
		protected void LoadUseAsSelectionFilterTargetFields(object Sender, EventArgs e)
		{
			try
			{
				ClearUseAsSelectionFilterTargetFields();
				foreach (CObjectRelationItemFieldSelectionInfo i in this)
					if (i.UseAsSelectionFilter)
						FUseAsSelectionFilterTargetFields.Add(i.TargetFieldInfo);
			}
			catch (Exception ex)
			{
				ClearUseAsSelectionFilterTargetFields();
				throw ex;
			}
		}

		/// <summary>
		/// Does nothing before the list has been created; the other clear methods behave the same
		/// way.
		/// </summary>
		public void ClearUseAsFieldRelationSourceFields()
		{
			if (FUseAsFieldRelationSourceFields != null)
				FUseAsFieldRelationSourceFields.Clear();
		}

		public void ClearUseAsFieldRelationTargetFields()
		{
			if (FUseAsFieldRelationTargetFields != null)
				FUseAsFieldRelationTargetFields.Clear();
		}

		public void ClearUseAsSelectionFilterSourceFields()
		{
			if (FUseAsSelectionFilterSourceFields != null)
				FUseAsSelectionFilterSourceFields.Clear();
		}

		public void ClearUseAsSelectionFilterTargetFields()
		{
			if (FUseAsSelectionFilterTargetFields != null)
				FUseAsSelectionFilterTargetFields.Clear();
		}

		#endregion

	}

}
