/*
 * Generic list of field assignments that keeps two derived, lazily created lists: the source
 * fields and the target fields of its items. Each derived list is rebuilt from the current items
 * by its own load handler. Both are cleared whenever this list is cleared, and Load reloads them
 * after the items themselves have loaded.
 */
using System;

using Framework.Utils;

namespace Framework.Project.Info
{
	public class CFieldAssignmentInfoList<T> : CAutoLoadList<T> where T : CFieldAssignmentInfo
	{

		#region Private Variable

		protected CFieldInfoList FSourceFields = null;
		protected CFieldInfoList FTargetFields = null;

		#endregion

		#region Constructor & Destructor

		public CFieldAssignmentInfoList()
			: base()
		{
		}

		public CFieldAssignmentInfoList(EventHandler OnLoadItems)
			: base(OnLoadItems)
		{
		}

		public CFieldAssignmentInfoList(CNoParamDelegate OwnerCallOnLoadItems)
			: base(OwnerCallOnLoadItems)
		{
		}

		#endregion

		#region Property

		public CFieldInfoList SourceFields
		{
			get
			{
				// Created on first access with LoadSourceFields passed as its load handler.
				if (FSourceFields == null)
					FSourceFields = new CFieldInfoList(LoadSourceFields);
				return FSourceFields;
			}
		}

		public CFieldInfoList TargetFields
		{
			get
			{
				if (FTargetFields == null)
					FTargetFields = new CFieldInfoList(LoadTargetFields);
				return FTargetFields;
			}
		}

		#endregion

		#region Public Method

		public T GetBySourceFieldName(string FieldName)
		{
			// Items without a source field are skipped; returns the first match or null.
			foreach (T i in this)
				if (i.SourceFieldInfo != null)
					if (CUtils.InvariantCompare(i.SourceFieldInfo.Name, FieldName))
						return i;
			return null;
		}

		public T GetByTargetFieldName(string FieldName)
		{
			// Returns the first item whose target field name matches, or null.
			foreach (T i in this)
				if (CUtils.InvariantCompare(i.TargetFieldInfo.Name, FieldName))
					return i;
			return null;
		}

		/// <summary>
		/// The derived lists are emptied before the base clear runs.
		/// </summary>
		protected override void OnClear()
		{
			ClearSourceFields();
			ClearTargetFields();
			base.OnClear();
		}

		#endregion

		#region Virtual Method

		public override void Load()
		{
			base.Load();
			SourceFields.Load();
			TargetFields.Load();
		}

		#endregion

		#region Private Method

		protected void LoadSourceFields(object Sender, EventArgs e)
		{
			try
			{
				// Writes to the backing field directly because this method runs as that list's
				// loader. On failure, the partly built list is cleared before the exception is
				// thrown again.
				ClearSourceFields();
				foreach (T i in this)
					if (i.SourceFieldInfo != null)
						FSourceFields.Add(i.SourceFieldInfo);
			}
			catch (Exception ex)
			{
				ClearSourceFields();
				throw ex;
			}
		}

		protected void LoadTargetFields(object Sender, EventArgs e)
		{
			try
			{
				ClearTargetFields();
				// Target fields are added for every item, with no null filter, unlike the source
				// loader.
				foreach (T i in this)
					FTargetFields.Add(i.TargetFieldInfo);
			}
			catch (Exception ex)
			{
				ClearTargetFields();
				throw ex;
			}
		}

		public void ClearSourceFields()
		{
			if (FSourceFields != null)
				FSourceFields.Clear();
		}

		public void ClearTargetFields()
		{
			if (FTargetFields != null)
				FTargetFields.Clear();
		}

		#endregion

	}

}
