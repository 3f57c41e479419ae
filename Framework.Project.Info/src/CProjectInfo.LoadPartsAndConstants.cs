/*
 * Fills the project's part, part group, part manager, part manager group and constant collections
 * from DataTables supplied by Loader, each load method having the (Sender, EventArgs)
 * event-handler shape and doing nothing when Loader is null. Every load method clears its
 * collection, builds one info object per row, and resolves nonzero reference numbers against
 * collections already on the project, such as groups, modules, libraries and images. A preparation
 * pass then resolves references that need the whole list. Any exception clears the collection
 * again and is rethrown, so a collection ends up either fully loaded or empty. Constants must
 * already be present before LoadConstantValues routes values to them.
 */
#region Inclusions
using System;
using System.Data;
using Framework.Data;
using Framework.Drawing;
using Framework.Utils;
using Framework.Serialization;
#endregion

namespace Framework.Project.Info
{
	public partial class CProjectInfo: CExplanationedObject, ILoadableObject, ICompileableObject, IProjectContainer
	{
#region Properties

#region Parts

#region OnParts

		/// <summary>
		/// Rebuilds Parts from Loader.LoadParts(No), one CPartInfo per row. A zero in a reference
		/// column (GroupNo, ModuleNo, the four library numbers, the four arrival-tree numbers)
		/// means no reference and leaves that property unset. A nonzero number that cannot be
		/// resolved throws a CProjectException carrying the part's identifier message and the
		/// column value. For example, GroupNo 0 skips the lookup, while GroupNo 7 with no group 7
		/// in PartGroups aborts the whole load.
		/// </summary>
		protected void LoadParts(object Sender, EventArgs e)
		{
			// Without a loader there is nothing to read, and the existing Parts are left untouched
			// rather than cleared.
			if (Loader == null) return;

			try
			{
				// Cleared first so that a repeated load replaces the parts instead of appending
				// duplicates.
				ClearParts();
				using (DataTable TempTable = Loader.LoadParts(No))
				{
					CPartInfo TempPart;
					// Rows are read through DefaultView, so any sort or row filter set on that
					// view decides which parts are added and in what order.
					foreach (DataRowView TempRow in TempTable.DefaultView)
					{
						TempPart = new CPartInfo();
						// The part is built completely before Parts.Add, so a part that fails any
						// lookup below never enters the collection.
						TempPart.ProjectInfo = this;
						// Direct casts require these columns to be non-null and of exactly the
						// cast type. A DBNull or differently typed value throws
						// InvalidCastException, which the catch below turns into an empty Parts.
						TempPart.No = (int) TempRow["PartNo"];
						TempPart.Name = (string) TempRow["PartName"];
						TempPart.CulturalCaptions.Value = (string) TempRow["Caption"];
						TempPart.CulturalExplanations.Value = (string) TempRow["Explanation"];
						if ((int) TempRow["GroupNo"] != 0)
						{
							TempPart.GroupInfo = PartGroups.GetByNo((int) TempRow["GroupNo"]);
							if (TempPart.GroupInfo == null) throw new CProjectException("Bölüme ait bölüm grubu bulunamadı !" + Environment.NewLine + TempPart.GetIdentifierMessage() + Environment.NewLine + "GroupNo = " + TempRow["GroupNo"]);
						}
						if ((int) TempRow["ModuleNo"] != 0)
						{
							TempPart.ModuleInfo = Modules.GetByNo((int) TempRow["ModuleNo"]);
							if (TempPart.ModuleInfo == null) throw new CProjectException("Bölüme ait modül bulunamadı !" + Environment.NewLine + TempPart.GetIdentifierMessage() + Environment.NewLine + "ModuleNo = " + TempRow["ModuleNo"]);
						}
						if ((int) TempRow["ClientLibraryNo"] != 0)
						{
							TempPart.ClientClassInfo.LibraryInfo = Libraries.GetByNo((int) TempRow["ClientLibraryNo"]);
							if (TempPart.ClientClassInfo.LibraryInfo == null) throw new CProjectException("Bölüme ait istemci kütüphane bulunamadı !" + Environment.NewLine + TempPart.GetIdentifierMessage() + Environment.NewLine + "ClientLibraryNo = " + TempRow["ClientLibraryNo"]);
						}
						// The class name is copied even when ClientLibraryNo is 0, so a class name
						// can be set without a library.
						TempPart.ClientClassInfo.ClassName = (string) TempRow["ClientClassName"];
						if ((int) TempRow["ServerLibraryNo"] != 0)
						{
							TempPart.ServerClassInfo.LibraryInfo = Libraries.GetByNo((int) TempRow["ServerLibraryNo"]);
							if (TempPart.ServerClassInfo.LibraryInfo == null) throw new CProjectException("Bölüme ait sunucu kütüphane bulunamadı !" + Environment.NewLine + TempPart.GetIdentifierMessage() + Environment.NewLine + "ServerLibraryNo = " + TempRow["ServerLibraryNo"]);
						}
						TempPart.ServerClassInfo.ClassName = (string) TempRow["ServerClassName"];
						if ((int) TempRow["RecordListClientLibraryNo"] != 0)
						{
							TempPart.RecordListClientClassInfo.LibraryInfo = Libraries.GetByNo((int) TempRow["RecordListClientLibraryNo"]);
							if (TempPart.RecordListClientClassInfo.LibraryInfo == null) throw new CProjectException("Bölüm kayıt listesine ait istemci kütüphane bulunamadı !" + Environment.NewLine + TempPart.GetIdentifierMessage() + Environment.NewLine + "RecordListClientLibraryNo = " + TempRow["RecordListClientLibraryNo"]);
						}
						TempPart.RecordListClientClassInfo.ClassName = (string) TempRow["RecordListClientClassName"];
						if ((int) TempRow["RecordListServerLibraryNo"] != 0)
						{
							TempPart.RecordListServerClassInfo.LibraryInfo = Libraries.GetByNo((int) TempRow["RecordListServerLibraryNo"]);
							if (TempPart.RecordListServerClassInfo.LibraryInfo == null) throw new CProjectException("Bölüm kayıt listesine ait sunucu kütüphane bulunamadı !" + Environment.NewLine + TempPart.GetIdentifierMessage() + Environment.NewLine + "RecordListServerLibraryNo = " + TempRow["RecordListServerLibraryNo"]);
						}
						TempPart.RecordListServerClassInfo.ClassName = (string) TempRow["RecordListServerClassName"];
						// MainTableNo is only stored here. The preview-field lookup in
						// PrepareParts goes through MainTableInfo and runs once every row is in
						// Parts.
						TempPart.MainTableNo = (int) TempRow["MainPartTableNo"];
						TempPart.CachingDuration = (int) TempRow["CachingDuration"];
						TempPart.Accessible = (bool) TempRow["Accessible"];
						TempPart.ActiveRecordsEnabled = (bool) TempRow["ActiveRecordsEnabled"];
						// FilterPartNo is kept as a raw number, with no lookup or zero check in
						// this method.
						TempPart.FilterPartNo = (int) TempRow["FilterPartNo"];
						TempPart.SkipFilterPart = (bool) TempRow["SkipFilterPart"];
						// LoadFromRow fills the form's general settings from the row, and the six
						// child-object and command flags are assigned afterwards. These explicit
						// assignments therefore win over anything LoadFromRow sets for the same
						// properties.
						TempPart.FormInfo.LoadFromRow(TempRow);
						TempPart.FormInfo.CreateChildObjectsMenu = (bool) TempRow["Form_CreateChildObjectsMenu"];
						TempPart.FormInfo.CreateChildObjectsToolbar = (bool) TempRow["Form_CreateChildObjectsToolbar"];
						TempPart.FormInfo.CreateChildObjectsContextMenu = (bool) TempRow["Form_CreateChildObjectsContextMenu"];
						TempPart.FormInfo.CreateCommandsMenu = (bool) TempRow["Form_CreateCommandsMenu"];
						TempPart.FormInfo.CreateCommandsToolbar = (bool) TempRow["Form_CreateCommandsToolbar"];
						TempPart.FormInfo.CreateCommandsContextMenu = (bool) TempRow["Form_CreateCommandsContextMenu"];
						if ((int) TempRow["Form_MenuArrivalTreeNo"] != 0)
						{
							// Arrival trees are looked up in the part's own ArrivalTrees, not in a
							// project-level collection.
							TempPart.FormInfo.MenuArrivalTreeInfo = TempPart.ArrivalTrees.GetByNo((int) TempRow["Form_MenuArrivalTreeNo"]);
							if (TempPart.FormInfo.MenuArrivalTreeInfo == null) throw new CProjectException("Bölüm kayıt listesi penceresi menüsüne ait erişim ağacı bulunamadı !" + Environment.NewLine + TempPart.GetIdentifierMessage() + Environment.NewLine + "Form_MenuArrivalTreeNo = " + TempRow["Form_MenuArrivalTreeNo"]);
						}
						if ((int) TempRow["Form_ToolbarArrivalTreeNo"] != 0)
						{
							TempPart.FormInfo.ToolbarArrivalTreeInfo = TempPart.ArrivalTrees.GetByNo((int) TempRow["Form_ToolbarArrivalTreeNo"]);
							if (TempPart.FormInfo.ToolbarArrivalTreeInfo == null) throw new CProjectException("Bölüm kayıt listesi penceresi araç çubuğuna ait erişim ağacı bulunamadı !" + Environment.NewLine + TempPart.GetIdentifierMessage() + Environment.NewLine + "Form_ToolbarArrivalTreeNo = " + TempRow["Form_ToolbarArrivalTreeNo"]);
						}
						if ((int) TempRow["Form_StatusbarArrivalTreeNo"] != 0)
						{
							TempPart.FormInfo.StatusbarArrivalTreeInfo = TempPart.ArrivalTrees.GetByNo((int) TempRow["Form_StatusbarArrivalTreeNo"]);
							if (TempPart.FormInfo.StatusbarArrivalTreeInfo == null) throw new CProjectException("Bölüm kayıt listesi penceresi durum çubuğuna ait erişim ağacı bulunamadı !" + Environment.NewLine + TempPart.GetIdentifierMessage() + Environment.NewLine + "Form_StatusbarArrivalTreeNo = " + TempRow["Form_StatusbarArrivalTreeNo"]);
						}
						if ((int) TempRow["Form_ContextMenuArrivalTreeNo"] != 0)
						{
							TempPart.FormInfo.ContextMenuArrivalTreeInfo = TempPart.ArrivalTrees.GetByNo((int) TempRow["Form_ContextMenuArrivalTreeNo"]);
							if (TempPart.FormInfo.ContextMenuArrivalTreeInfo == null) throw new CProjectException("Bölüm kayıt listesi penceresi kontekst menüsüne ait erişim ağacı bulunamadı !" + Environment.NewLine + TempPart.GetIdentifierMessage() + Environment.NewLine + "Form_ContextMenuArrivalTreeNo = " + TempRow["Form_ContextMenuArrivalTreeNo"]);
						}
						TempPart.GridInfo.LoadFromRow(TempRow);
						TempPart.Assembly = CScriptHelper.GetAssemblyFromField(TempRow, "Assembly");
						Parts.Add(TempPart);
					}
				}
				// Runs after the loop, so preview-field resolution sees the complete Parts list. A
				// failure there still falls into the catch and empties Parts.
				PrepareParts();
			}
			catch (Exception Exception)
			{
				// Partial results are discarded so callers never see a half-built Parts collection
				// while the exception propagates.
				ClearParts();
				throw Exception;
			}
		}

		/// <summary>
		/// Resolves each part's GridInfo.PreviewFieldNo to a field of the part's MainTableInfo,
		/// where 0 means no preview field. The method is public and can be called on its own, but
		/// then a failure throws without clearing Parts. Example: PreviewFieldNo 12 with no field
		/// 12 in the main table throws a CProjectException naming the part and the number 12.
		/// </summary>
		public void PrepareParts()
		{
			#region GridInfo

			CPartInfo TempPart;
			foreach (CPartInfo IterationTempPart in Parts)
			{
				TempPart = IterationTempPart;
				if (TempPart.GridInfo.PreviewFieldNo != 0)
				{
					TempPart.GridInfo.PreviewField = TempPart.MainTableInfo.GetByNo(TempPart.GridInfo.PreviewFieldNo);
					if (TempPart.GridInfo.PreviewField == null) throw new CProjectException("Bölüme ait önizleme alanı bulunamadı !" + Environment.NewLine + TempPart.GetIdentifierMessage() + Environment.NewLine + "PreviewFieldNo = " + TempPart.GridInfo.PreviewFieldNo);
				}
			}

			#endregion
		}
#endregion
#endregion

#region PartGroups

#region OnPartGroups

		/// <summary>
		/// Rebuilds PartGroups from Loader.LoadPartGroups(No). CProjectInfoHelper.PrepareGroups is
		/// given the part type and runs only after every group has been added, so it works on the
		/// complete list.
		/// </summary>
		protected void LoadPartGroups(object Sender, EventArgs e)
		{
			if (Loader == null) return;

			try
			{
				ClearPartGroups();
				using (DataTable TempTable = Loader.LoadPartGroups(No))
				{
					CGroupInfo TempInfo;
					foreach (DataRowView TempRow in TempTable.DefaultView)
					{
						TempInfo = new CGroupInfo();
						// Groups is assigned before LoadFromRow, so the group already knows its
						// owning collection while it reads the row.
						TempInfo.Groups = PartGroups;
						TempInfo.LoadFromRow(TempRow);
						PartGroups.Add(TempInfo);
					}
				}
				CProjectInfoHelper.PrepareGroups(PartGroups, typeof(CPartInfo));
			}
			catch (Exception Exception)
			{
				// On any failure, including one inside PrepareGroups, PartGroups is emptied before
				// rethrowing.
				ClearPartGroups();
				throw Exception;
			}
		}
#endregion
#endregion

#region PartManagers

#region OnPartManagerManagers

		/// <summary>
		/// Rebuilds PartManagers from Loader.LoadPartManagers(No) using the same zero-means-none
		/// reference rules as LoadParts. Its error messages carry the project's identifier message
		/// plus the manager name, instead of the item's own identifier. The derived object, the
		/// filter and the preview field are resolved later, in PreparePartManagers.
		/// </summary>
		protected void LoadPartManagers(object Sender, EventArgs e)
		{
			if (Loader == null) return;

			try
			{
				ClearPartManagers();
				using (DataTable TempTable = Loader.LoadPartManagers(No))
				{
					CPartManagerInfo TempInfo;
					foreach (DataRowView TempRow in TempTable.DefaultView)
					{
						TempInfo = new CPartManagerInfo();
						TempInfo.ProjectInfo = this;
						// The manager's fields, ordered fields, field groups and grouped fields
						// are not read in this method. Instead, these delegates are bound to the
						// Loader instance current at this point and handed to the manager.
						TempInfo.OnLoadFields = new CLoadObjectEventHandler(Loader.LoadPartManagerFields);
						TempInfo.OnLoadOrderedFields = new CLoadObjectEventHandler(Loader.LoadPartManagerOrderedFields);
						TempInfo.OnLoadFieldGroups = new CLoadObjectEventHandler(Loader.LoadPartManagerFieldGroups);
						TempInfo.OnLoadGridGroupedFields = new CLoadObjectEventHandler(Loader.LoadPartManagerGroupedFields);
						TempInfo.No = (int) TempRow["ManagerNo"];
						TempInfo.Name = (string) TempRow["ManagerName"];
						TempInfo.CulturalCaptions.Value = (string) TempRow["Caption"];
						TempInfo.CulturalExplanations.Value = (string) TempRow["Explanation"];
						// The manager's group number is looked up in PartManagerGroups.
						if ((int) TempRow["GroupNo"] != 0)
						{
							TempInfo.GroupInfo = PartManagerGroups.GetByNo((int) TempRow["GroupNo"]);
							if (TempInfo.GroupInfo == null) throw new CProjectException("Bölüm yöneticisine ait metod grubu bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "ManagerName = " + TempInfo.Name + Environment.NewLine + "GroupNo = " + TempRow["GroupNo"]);
						}
						if ((int) TempRow["ClientLibraryNo"] != 0)
						{
							TempInfo.ClientClassInfo.LibraryInfo = Libraries.GetByNo((int) TempRow["ClientLibraryNo"]);
							if (TempInfo.ClientClassInfo.LibraryInfo == null) throw new CProjectException("Bölüm yöneticisine ait istemci kütüphane bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "ManagerName = " + TempInfo.Name + Environment.NewLine + "ClientLibraryNo = " + TempRow["ClientLibraryNo"]);
						}
						TempInfo.ClientClassInfo.ClassName = (string) TempRow["ClientClassName"];
						if ((int) TempRow["ServerLibraryNo"] != 0)
						{
							TempInfo.ServerClassInfo.LibraryInfo = Libraries.GetByNo((int) TempRow["ServerLibraryNo"]);
							if (TempInfo.ServerClassInfo.LibraryInfo == null) throw new CProjectException("Bölüm yöneticisine ait sunucu kütüphane bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "ManagerName = " + TempInfo.Name + Environment.NewLine + "ServerLibraryNo = " + TempRow["ServerLibraryNo"]);
						}
						TempInfo.ServerClassInfo.ClassName = (string) TempRow["ServerClassName"];
						// Unboxing must match the stored type, so the value is read as byte first
						// and then converted to the enum. For example, a stored 2 becomes
						// (CDataObjectType)2, and the column must hold a byte.
						TempInfo.DerivedObjectType = (CDataObjectType) (byte) TempRow["DerivedObjectType"];
						// DerivedObjectNo is only stored here. It is resolved together with
						// DerivedObjectType in PreparePartManagers, after all managers are in the
						// collection.
						TempInfo.DerivedObjectNo = (int) TempRow["DerivedObjectNo"];
						TempInfo.UseDerivedObject = (bool) TempRow["UseDerivedObject"];
						TempInfo.UseDerivedObjectFields = (bool) TempRow["UseDerivedObjectFields"];
						TempInfo.UseDerivedObjectOrderedFields = (bool) TempRow["UseDerivedObjectOrderedFields"];
						TempInfo.TopSelectionType = (CRecordTopSelectionType) (byte) TempRow["TopSelectionType"];
						TempInfo.SelectionAmount = (int) TempRow["SelectionAmount"];
						// FilterText stays unparsed here. PreparePartManagers parses it into
						// Filter and fails the load if it does not parse.
						TempInfo.FilterText = (string) TempRow["Filter"];
						TempInfo.KeyFieldNo = (int) TempRow["KeyFieldNo"];
						TempInfo.ParentKeyFieldNo = (int) TempRow["ParentKeyFieldNo"];
						TempInfo.CachingDuration = (int) TempRow["CachingDuration"];
						TempInfo.Accessible = (bool) TempRow["Accessible"];
						TempInfo.FilterPartNo = (int) TempRow["FilterPartNo"];
						TempInfo.SkipFilterPart = (bool) TempRow["SkipFilterPart"];
						TempInfo.FormInfo.LoadFromRow(TempRow);
						TempInfo.FormInfo.CreateChildObjectsMenu = (bool) TempRow["Form_CreateChildObjectsMenu"];
						TempInfo.FormInfo.CreateChildObjectsToolbar = (bool) TempRow["Form_CreateChildObjectsToolbar"];
						TempInfo.FormInfo.CreateChildObjectsContextMenu = (bool) TempRow["Form_CreateChildObjectsContextMenu"];
						TempInfo.FormInfo.CreateCommandsMenu = (bool) TempRow["Form_CreateCommandsMenu"];
						TempInfo.FormInfo.CreateCommandsToolbar = (bool) TempRow["Form_CreateCommandsToolbar"];
						TempInfo.FormInfo.CreateCommandsContextMenu = (bool) TempRow["Form_CreateCommandsContextMenu"];
						if ((int) TempRow["Form_MenuArrivalTreeNo"] != 0)
						{
							// As with parts, the tree is looked up in the manager's own
							// ArrivalTrees.
							TempInfo.FormInfo.MenuArrivalTreeInfo = TempInfo.ArrivalTrees.GetByNo((int) TempRow["Form_MenuArrivalTreeNo"]);
							if (TempInfo.FormInfo.MenuArrivalTreeInfo == null) throw new CProjectException("Bölüm yönetici penceresi menüsüne ait erişim ağacı bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "ManagerName = " + TempInfo.Name + Environment.NewLine + "Form_MenuArrivalTreeNo = " + TempRow["Form_MenuArrivalTreeNo"]);
						}
						if ((int) TempRow["Form_ToolbarArrivalTreeNo"] != 0)
						{
							TempInfo.FormInfo.ToolbarArrivalTreeInfo = TempInfo.ArrivalTrees.GetByNo((int) TempRow["Form_ToolbarArrivalTreeNo"]);
							if (TempInfo.FormInfo.ToolbarArrivalTreeInfo == null) throw new CProjectException("Bölüm yönetici penceresi araç çubuğuna ait erişim ağacı bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "ManagerName = " + TempInfo.Name + Environment.NewLine + "Form_ToolbarArrivalTreeNo = " + TempRow["Form_ToolbarArrivalTreeNo"]);
						}
						if ((int) TempRow["Form_StatusbarArrivalTreeNo"] != 0)
						{
							TempInfo.FormInfo.StatusbarArrivalTreeInfo = TempInfo.ArrivalTrees.GetByNo((int) TempRow["Form_StatusbarArrivalTreeNo"]);
							if (TempInfo.FormInfo.StatusbarArrivalTreeInfo == null) throw new CProjectException("Bölüm yönetici penceresi durum çubuğuna ait erişim ağacı bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "ManagerName = " + TempInfo.Name + Environment.NewLine + "Form_StatusbarArrivalTreeNo = " + TempRow["Form_StatusbarArrivalTreeNo"]);
						}
						if ((int) TempRow["Form_ContextMenuArrivalTreeNo"] != 0)
						{
							TempInfo.FormInfo.ContextMenuArrivalTreeInfo = TempInfo.ArrivalTrees.GetByNo((int) TempRow["Form_ContextMenuArrivalTreeNo"]);
							if (TempInfo.FormInfo.ContextMenuArrivalTreeInfo == null) throw new CProjectException("Bölüm yönetici penceresi kontekst menüsüne ait erişim ağacı bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "ManagerName = " + TempInfo.Name + Environment.NewLine + "Form_ContextMenuArrivalTreeNo = " + TempRow["Form_ContextMenuArrivalTreeNo"]);
						}
						TempInfo.GridInfo.LoadFromRow(TempRow);
						TempInfo.Assembly = CScriptHelper.GetAssemblyFromField(TempRow, "Assembly");
						PartManagers.Add(TempInfo);
					}
				}
				// Runs after every manager has been added, so its lookups see the full
				// PartManagers list. A failure in it empties PartManagers through the catch below.
				PreparePartManagers();
			}
			catch (Exception Exception)
			{
				ClearPartManagers();
				throw Exception;
			}
		}

		/// <summary>
		/// Completes each manager in three steps: it resolves DerivedObjectType and DerivedObjectNo
		/// through GetObjectInfo, parses FilterText into Filter, and resolves
		/// GridInfo.PreviewFieldNo through the manager's own GetByNo. Unlike the preview field, the
		/// derived object has no zero check, so every manager must resolve to a derived object or
		/// the pass throws.
		/// </summary>
		public void PreparePartManagers()
		{
			#region FilterInfo GridInfo

			Exception TempException;
			foreach (CPartManagerInfo IterationTempObjectInfo in PartManagers)
			{
				IterationTempObjectInfo.DerivedObjectInfo = GetObjectInfo(IterationTempObjectInfo.DerivedObjectType, IterationTempObjectInfo.DerivedObjectNo);
				if (IterationTempObjectInfo.DerivedObjectInfo == null) throw new CProjectException("Bölüm yöneticisinin türetildiği nesne bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "ManagerName = " + IterationTempObjectInfo.Name + Environment.NewLine + "DerivedObjectType = " + IterationTempObjectInfo.DerivedObjectType + Environment.NewLine + "DerivedObjectNo = " + IterationTempObjectInfo.DerivedObjectNo);
				// TryParse receives this variable by ref. Resetting it on each iteration keeps an
				// earlier manager's value out of this manager's error.
				TempException = null;
				// When parsing fails, the exception reported by TryParse becomes the inner
				// exception of the CProjectException, and the raw filter text goes into the
				// message.
				if (!IterationTempObjectInfo.Filter.TryParse(IterationTempObjectInfo.FilterText, ref TempException)) throw new CProjectException("Bölüm yöneticisi filtresi parse edilemedi !" + Environment.NewLine + IterationTempObjectInfo.GetIdentifierMessage() + Environment.NewLine + IterationTempObjectInfo.FilterText, TempException);
				if (IterationTempObjectInfo.GridInfo.PreviewFieldNo != 0)
				{
					// The preview field is looked up on the manager itself, whereas PrepareParts
					// uses the part's MainTableInfo.
					IterationTempObjectInfo.GridInfo.PreviewField = IterationTempObjectInfo.GetByNo(IterationTempObjectInfo.GridInfo.PreviewFieldNo);
					if (IterationTempObjectInfo.GridInfo.PreviewField == null) throw new CProjectException("Bölüm yöneticisine ait önizleme alanı bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "ManagerName = " + IterationTempObjectInfo.Name + Environment.NewLine + "PreviewFieldNo = " + IterationTempObjectInfo.GridInfo.PreviewFieldNo);
				}

			}

			#endregion
		}
#endregion
#endregion

#region PartManagerGroups

#region OnPartManagerManagerGroups

		/// <summary>
		/// Applies the LoadPartGroups pattern to PartManagerGroups, passing CPartManagerInfo as the
		/// type to PrepareGroups.
		/// </summary>
		protected void LoadPartManagerGroups(object Sender, EventArgs e)
		{
			if (Loader == null) return;

			try
			{
				ClearPartManagerGroups();
				using (DataTable TempTable = Loader.LoadPartManagerGroups(No))
				{
					CGroupInfo TempInfo;
					foreach (DataRowView TempRow in TempTable.DefaultView)
					{
						TempInfo = new CGroupInfo();
						TempInfo.Groups = PartManagerGroups;
						TempInfo.LoadFromRow(TempRow);
						PartManagerGroups.Add(TempInfo);
					}
				}
				CProjectInfoHelper.PrepareGroups(PartManagerGroups, typeof(CPartManagerInfo));
			}
			catch (Exception Exception)
			{
				ClearPartManagerGroups();
				throw Exception;
			}
		}
#endregion
#endregion

#region Constants

#region OnConstants

		/// <summary>
		/// Rebuilds Constants from Loader.LoadConstants(No) without reading their values. Only the
		/// first constant gets LoadConstantValues as its OnLoadItems handler. Every later constant
		/// gets OwnerCallOnLoadItems, a delegate to the first constant's Values.CallOnLoadItems.
		/// For constants A, B and C, both B and C hold a delegate to A's CallOnLoadItems, and A's
		/// handler fills the values of all three from one table. An empty table creates no constant
		/// and attaches no handler.
		/// </summary>
		protected void LoadConstants(object Sender, EventArgs e)
		{
			if (Loader == null) return;

			try
			{
				ClearConstants();
				// Assigned only in the first iteration, so it keeps the first constant for the
				// rest of the loop.
				CConstantInfo PreviousInfo = null;
				using (DataTable TempTable = Loader.LoadConstants(No))
				{
					CConstantInfo TempConstantInfo;
					foreach (DataRowView TempRow in TempTable.DefaultView)
					{
						TempConstantInfo = new CConstantInfo();
						TempConstantInfo.Constants = Constants;
						TempConstantInfo.No = (int) TempRow["ConstantNo"];
						TempConstantInfo.Name = (string) TempRow["ConstantName"];
						TempConstantInfo.CulturalCaptions.Value = (string) TempRow["Caption"];
						TempConstantInfo.CulturalExplanations.Value = (string) TempRow["Explanation"];
						TempConstantInfo.OrderType = (CConstantOrderType) (byte) TempRow["OrderType"];
						// Unlike the other columns, IneffectiveValue may be null. DBNull gives a
						// null IneffectiveValue, which PrepareConstantValues skips; otherwise the
						// boxed double is unboxed into double?.
						TempConstantInfo.IneffectiveValue = CUtils.IsNull(TempRow["IneffectiveValue"]) ? null : (double?) TempRow["IneffectiveValue"];
						if ((int) TempRow["LibraryNo"] != 0)
						{
							TempConstantInfo.ClassInfo.LibraryInfo = Libraries.GetByNo((int) TempRow["LibraryNo"]);
							if (TempConstantInfo.ClassInfo.LibraryInfo == null) throw new CProjectException("Sabite ait kütüphane bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "ConstantName = " + TempConstantInfo.Name + Environment.NewLine + "LibraryNo = " + TempRow["LibraryNo"]);
						}
						TempConstantInfo.ClassInfo.ClassName = (string) TempRow["ClassName"];
						Constants.Add(TempConstantInfo);
						if (PreviousInfo == null)
						{
							PreviousInfo = TempConstantInfo;
							// LoadConstantValues loads the values of every constant in one pass,
							// so it is attached to one constant only.
							TempConstantInfo.Values.OnLoadItems = new System.EventHandler(LoadConstantValues);
						}
						else TempConstantInfo.Values.OwnerCallOnLoadItems = new CNoParamDelegate(PreviousInfo.Values.CallOnLoadItems);
					}
				}
			}
			catch (Exception Exception)
			{
				// Emptied on failure, so no constant keeps the value-loading wiring from a partial
				// load.
				ClearConstants();
				throw Exception;
			}
		}

		/// <summary>
		/// Fills the Values of every constant from one Loader.LoadConstantValues(No) table, routing
		/// each row to its constant by ConstantNo. Constants must therefore already be loaded, and
		/// a row whose ConstantNo is not in Constants throws. ImageNo 0 means no image.
		/// ClearConstantValues runs first, so a repeated load does not duplicate values, and runs
		/// again on failure.
		/// </summary>
		protected void LoadConstantValues(object Sender, EventArgs e)
		{
			if (Loader == null) return;

			try
			{
				ClearConstantValues();
				using (DataTable TempTable = Loader.LoadConstantValues(No))
				{
					CConstantInfo TempConstantInfo;
					CConstantValue TempConstantValue;
					foreach (DataRowView TempRow in TempTable.DefaultView)
					{
						TempConstantInfo = Constants.GetByNo((int) TempRow["ConstantNo"]);
						if (TempConstantInfo == null) throw new CProjectException("Sabit değerinin ait olduğu sabit bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "ConstantNo = " + TempRow["ConstantNo"] + Environment.NewLine + "Value = " + TempRow["Value"] + Environment.NewLine + "Name = " + TempRow["Name"]);
						TempConstantValue = new CConstantValue();
						// Values is set to the target constant's collection before the value is
						// added to that collection.
						TempConstantValue.Values = TempConstantInfo.Values;
						TempConstantValue.Name = (string) TempRow["Name"];
						// Value must be stored as a double. It is what PrepareConstantValues
						// matches IneffectiveValue against.
						TempConstantValue.Value = (double) TempRow["Value"];
						TempConstantValue.CulturalCaptions.Value = (string) TempRow["Caption"];
						TempConstantValue.CulturalExplanations.Value = (string) TempRow["Explanation"];
						if ((int) TempRow["ImageNo"] != 0)
						{
							TempConstantValue.ImageInfo = Images.GetByNo((int) TempRow["ImageNo"]);
							if (TempConstantValue.ImageInfo == null) throw new CProjectException("Sabit değerine ait resim bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "ConstantNo = " + TempConstantInfo.No + Environment.NewLine + "Value = " + TempConstantValue.Value + Environment.NewLine + "Name = " + TempConstantValue.Name + Environment.NewLine + "ImageNo = " + TempRow["ImageNo"]);
						}
						TempConstantInfo.Values.Add(TempConstantValue);
					}
				}
				// Runs after all rows are read, because a constant's ineffective value can only be
				// matched once all of its values are present.
				PrepareConstantValues();
			}
			catch (Exception Exception)
			{
				ClearConstantValues();
				throw Exception;
			}
		}

		/// <summary>
		/// For each constant with a non-null IneffectiveValue, finds the value whose Value equals
		/// it and stores it as IneffectiveConstantValue, throwing when there is no match. Example:
		/// IneffectiveValue 0 with values 0, 1 and 2 picks the value 0. With only values 1 and 2,
		/// the call throws, and LoadConstantValues then clears all constant values.
		/// </summary>
		protected void PrepareConstantValues()
		{
			#region IneffectiveConstantValue

			foreach (CConstantInfo TempConstant in Constants)
			{
				if (TempConstant.IneffectiveValue != null)
				{
					TempConstant.IneffectiveConstantValue = TempConstant.Values.GetByValue(TempConstant.IneffectiveValue.Value); //Bulunamazsa null
					if (TempConstant.IneffectiveConstantValue == null) throw new CProjectException("Sabite ait etkisiz değer bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "ConstantName = " + TempConstant.Name + Environment.NewLine + "IneffectiveValue = " + TempConstant.IneffectiveValue);
				}
			}
			#endregion
		}
#endregion
#endregion

#endregion
	}
}
