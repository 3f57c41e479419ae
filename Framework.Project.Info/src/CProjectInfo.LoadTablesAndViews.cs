/*
 * Fills a project's tables, views, managed views and their group lists from the DataTables that
 * Loader returns for this project's No, and then links each loaded object to the objects its
 * stored numbers name. Each Load method has an event-handler signature and returns at once when
 * Loader is null. Otherwise it clears its collection, builds one object per row of the table's
 * DefaultView, and calls a matching Prepare or PrepareGroups step; on any exception it clears the
 * collection again and rethrows, so a failed load leaves that collection empty instead of half
 * filled. Lookups by number throw a CProjectException when nothing matches, except where a number
 * of zero marks a link as absent. Databases, Libraries, Projects and the group collections must
 * already hold every entry a row names when these loads run.
 */
using System;
using System.Data;
using Framework.Utils;
using Framework.Data;

namespace Framework.Project.Info
{
	public partial class CProjectInfo
		: CExplanationedObject, ILoadableObject, ICompileableObject, IProjectContainer
	{
		#region Load Methods

		/// <summary>
		/// Reads every previous name stored for this project and appends each to the PreviousNames
		/// list of the table, view or procedure given by the row's ObjectType and ObjectNo. One
		/// call fills the lists of all those objects at once, which is why LoadTables and LoadViews
		/// give this handler to a single owner object and make the others forward to it.
		/// </summary>
		protected void LoadPreviousObjectNames(object Sender, EventArgs e)
		{
			// Without a Loader there is nothing to read, and the existing lists are left
			// untouched.
			if (Loader == null)
				return;

			try
			{
				// Clearing first keeps a repeated call from adding every name a second time.
				ClearPreviousObjectNames();
				using (DataTable Table = Loader.LoadPreviousObjectNames(No))
				{
					foreach (DataRowView Row in Table.DefaultView)
					{
						// The column value is unboxed as a byte, so the column must hold a byte;
						// the enum value is then taken from that number.
						CDatabaseObjectType LObjectType = (CDatabaseObjectType)(byte)Row["ObjectType"];
						int LObjectNo = (int)Row["ObjectNo"];
						CReNameableObject LReNameableObject = null;
						// Any other object type leaves the target null, which the check below
						// turns into an exception, as it does a number with no match; for example,
						// ObjectType View with ObjectNo 7 fails when Views has no entry numbered
						// 7.
						switch (LObjectType)
						{
							case CDatabaseObjectType.Table: LReNameableObject = Tables.GetByNo(LObjectNo); break;
							case CDatabaseObjectType.View: LReNameableObject = Views.GetByNo(LObjectNo); break;
							case CDatabaseObjectType.Procedure: LReNameableObject = Procedures.GetByNo(LObjectNo); break;
						}

						if (LReNameableObject == null)
							throw new CProjectException("Önceki nesne ismine ait nesne bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "ObjectType = " + LObjectType + Environment.NewLine + "ObjectNo = " + LObjectNo + Environment.NewLine + "ObjectName = " + Row["ObjectName"]);
						// Names are appended in DefaultView order, so each list keeps the order of
						// its rows.
						LReNameableObject.PreviousNames.Add((string)Row["ObjectName"]);
					}
				}
			}
			catch (Exception ex)
			{
				// Removes names already added before rethrowing, so no object keeps a partial
				// list.
				ClearPreviousObjectNames();
				throw ex;
			}
		}

		/// <summary>
		/// Builds one CTableInfo per row, stores handlers that let the table load its ordered
		/// fields, field groups and grouped fields from the Loader later, resolves its database,
		/// group and library numbers, and copies its settings. Links that need the whole set of
		/// tables are left to PrepareTables, which runs after every row has been added.
		/// </summary>
		protected void LoadTables(object Sender, EventArgs e)
		{
			if (Loader == null)
				return;

			try
			{
				ClearTables();
				// GetFirstDatabaseObject decides which object owns previous-name loading; when it
				// returns null, the first table built below becomes that owner.
				CDataObjectInfo LFirstDatabaseTable = GetFirstDatabaseObject();
				using (DataTable Table = Loader.LoadTables(No))
				{
					foreach (DataRowView Row in Table.DefaultView)
					{
						CTableInfo LNewTableInfo = new CTableInfo();
						LNewTableInfo.ProjectInfo = this;
						// These handlers are only stored here; the Loader reads the related data
						// when the table asks for it.
						LNewTableInfo.OnLoadOrderedFields = new CLoadObjectEventHandler(Loader.LoadOrderedFields);
						LNewTableInfo.OnLoadFieldGroups = new CLoadObjectEventHandler(Loader.LoadFieldGroups);
						LNewTableInfo.OnLoadGridGroupedFields = new CLoadObjectEventHandler(Loader.LoadGroupedFields);

						LNewTableInfo.No = (int)Row["TableNo"];
						LNewTableInfo.Name = (string)Row["TableName"];

						LNewTableInfo.CulturalCaptions.Value = (string)Row["Caption"];
						LNewTableInfo.CulturalExplanations.Value = (string)Row["Explanation"];

						// Every table must belong to a database: unlike group and library numbers,
						// a zero here gets no special case and must match an entry.
						LNewTableInfo.DatabaseInfo = Databases.GetByNo((int)Row["DatabaseNo"]);
						if (LNewTableInfo.DatabaseInfo == null)
							throw new CProjectException("Tablonun ait olduğu veritabanı bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "TableName = " + LNewTableInfo.Name + Environment.NewLine + "DatabaseNo = " + Row["DatabaseNo"]);

						// A GroupNo of zero means the table is in no group and GroupInfo stays
						// unset; any other number must exist in TableGroups.
						if ((int)Row["GroupNo"] != 0)
						{
							LNewTableInfo.GroupInfo = TableGroups.GetByNo((int)Row["GroupNo"]);
							if (LNewTableInfo.GroupInfo == null)
								throw new CProjectException("Tabloya ait grup bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "TableName = " + LNewTableInfo.Name + Environment.NewLine + "GroupNo = " + Row["GroupNo"]);
						}

						LNewTableInfo.DefaultRecords = (string)Row["DefaultRecords"];

						// Only the numbers are kept now; PrepareTables turns them into
						// ParentTableInfo once all tables are loaded, since a parent row may come
						// after its child.
						LNewTableInfo.ParentProjectNo = (int)Row["ParentProjectNo"];
						LNewTableInfo.ParentTableNo = (int)Row["ParentTableNo"];

						// A library number of zero leaves LibraryInfo unset, while ClassName is
						// still copied below either way.
						if ((int)Row["ClientLibraryNo"] != 0)
						{
							LNewTableInfo.ClientClassInfo.LibraryInfo = Libraries.GetByNo((int)Row["ClientLibraryNo"]);
							if (LNewTableInfo.ClientClassInfo.LibraryInfo == null)
								throw new CProjectException("Tabloya ait istemci kütüphane bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "TableName = " + LNewTableInfo.Name + Environment.NewLine + "ClientLibraryNo = " + Row["ClientLibraryNo"]);
						}
						LNewTableInfo.ClientClassInfo.ClassName = (string)Row["ClientClassName"];

						if ((int)Row["ServerLibraryNo"] != 0)
						{
							LNewTableInfo.ServerClassInfo.LibraryInfo = Libraries.GetByNo((int)Row["ServerLibraryNo"]);
							if (LNewTableInfo.ServerClassInfo.LibraryInfo == null)
								throw new CProjectException("Tabloya ait sunucu kütüphane bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "TableName = " + LNewTableInfo.Name + Environment.NewLine + "ServerLibraryNo = " + Row["ServerLibraryNo"]);
						}
						LNewTableInfo.ServerClassInfo.ClassName = (string)Row["ServerClassName"];

						// Field numbers stay numbers here; CompanyFieldNo and PeriodFieldNo become
						// field objects in PrepareTables.
						LNewTableInfo.CompanyFieldNo = (int)Row["CompanyFieldNo"];
						LNewTableInfo.PeriodFieldNo = (int)Row["PeriodFieldNo"];
						LNewTableInfo.ChooseObjectRelationNo = (int)Row["ChooseObjectRelationNo"];
                        LNewTableInfo.ChooseConstantFieldNo = (int)Row["ChooseConstantFieldNo"];
						LNewTableInfo.KeyFieldNo = (int)Row["KeyFieldNo"];
						LNewTableInfo.ParentKeyFieldNo = (int)Row["ParentKeyFieldNo"];
						LNewTableInfo.CachingDuration = (int)Row["CachingDuration"];
						LNewTableInfo.Visual = (bool)Row["Visual"];
						LNewTableInfo.Accessible = (bool)Row["Accessible"];
						LNewTableInfo.FilterPartNo = (int)Row["FilterPartNo"];
						LNewTableInfo.SkipFilterPart = (bool)Row["SkipFilterPart"];

						// Form and grid settings read their own columns from the same row; the
						// grid's PreviewFieldNo is resolved later in PrepareTables.
						LNewTableInfo.FormInfo.LoadFromRow(Row);
						LNewTableInfo.GridInfo.LoadFromRow(Row);

						// CScriptHelper turns the row's Assembly column into the table's Assembly
						// value.
						LNewTableInfo.Assembly = CScriptHelper.GetAssemblyFromField(Row, "Assembly");

						Tables.Add(LNewTableInfo);

						// A table becomes the owner only when no owner exists yet; each other
						// table forwards its PreviousNames load request to the owner's
						// CallOnLoadItems, so one LoadPreviousObjectNames call fills every list.
						if (LFirstDatabaseTable == null)
						{
							LFirstDatabaseTable = LNewTableInfo;
							LNewTableInfo.PreviousNames.OnLoadItems = new EventHandler(LoadPreviousObjectNames);
						}
						else
							LNewTableInfo.PreviousNames.OwnerCallOnLoadItems = LFirstDatabaseTable.PreviousNames.CallOnLoadItems;
					}
				}

				// Runs inside the try, so a link that cannot be resolved also empties Tables.
				PrepareTables();
			}
			catch (Exception ex)
			{
				// Leaves Tables empty rather than holding the rows read before the failure.
				ClearTables();
				throw ex;
			}
		}

		#region Methods

		/// <summary>
		/// Makes four passes over Tables: resolve parent tables while finding the highest table
		/// number, fill each table's ChildTables from those parents, resolve company, period and
		/// preview fields, and finally add one generated version table for each database that is a
		/// data file owner. Each pass depends on the one before, so their order must stay as it is.
		/// </summary>
		public void PrepareTables()
		{
			int LMaximumTableNo = 0;
			foreach (CTableInfo LTableInfo in Tables)
			{
				// A parent link needs both numbers to be non-zero; if either is zero the table has
				// no parent and ParentTableInfo is not set here.
				if (LTableInfo.ParentProjectNo != 0 && LTableInfo.ParentTableNo != 0)
				{
					CProjectInfo LParentProjectInfo = null;
					// A parent in this same project is taken from this object; a parent in another
					// project is found through Projects and that project's Tables.
					if (No == LTableInfo.ParentProjectNo)
						LParentProjectInfo = this;
					else
						LParentProjectInfo = Projects.GetByNo(LTableInfo.ParentProjectNo);

					if (LParentProjectInfo == null)
						throw new CProjectException("Üst tablo projesi bulunamadı !" + Environment.NewLine + LTableInfo.GetIdentifierMessage() + Environment.NewLine + "ParentProjectNo = " + LTableInfo.ParentProjectNo);

					LTableInfo.ParentTableInfo = LParentProjectInfo.Tables.GetByNo(LTableInfo.ParentTableNo);
					if (LTableInfo.ParentTableInfo == null)
						throw new CProjectException("Tabloya ait üst tablo bulunamadı !" + Environment.NewLine + LTableInfo.GetIdentifierMessage() + Environment.NewLine + "ParentProjectName = " + LParentProjectInfo.Name + Environment.NewLine + "ParentTableNo = " + LTableInfo.ParentTableNo);
				}
				// The maximum covers loaded tables only, since version tables are added after this
				// loop and are numbered from it.
				if (LMaximumTableNo < LTableInfo.No)
					LMaximumTableNo = LTableInfo.No;
			}

			// Runs only after every parent has been resolved and compares each pair of tables; a
			// parent that lives in another project is not in this Tables list, so its ChildTables
			// is not filled here.
			foreach (CTableInfo LTableInfo in Tables)
				foreach (CTableInfo LChildTableInfo in Tables)
					if (LTableInfo == LChildTableInfo.ParentTableInfo)
						LTableInfo.ChildTables.Add(LChildTableInfo);

			foreach (CTableInfo LTableInfo in Tables)
			{
				// Zero means no company field; any other number must name a field found through
				// the table's own GetByNo.
				if (LTableInfo.CompanyFieldNo != 0)
				{
					LTableInfo.CompanyField = LTableInfo.GetByNo(LTableInfo.CompanyFieldNo);
					if (LTableInfo.CompanyField == null)
						throw new CProjectException("Tabloya ait firma alanı bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "TableName = " + LTableInfo.Name + Environment.NewLine + "CompanyFieldNo = " + LTableInfo.CompanyFieldNo);
				}
				if (LTableInfo.PeriodFieldNo != 0)
				{
					LTableInfo.PeriodField = LTableInfo.GetByNo(LTableInfo.PeriodFieldNo);
					if (LTableInfo.PeriodField == null)
						throw new CProjectException("Tabloya ait dönem alanı bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "TableName = " + LTableInfo.Name + Environment.NewLine + "PeriodFieldNo = " + LTableInfo.PeriodFieldNo);
				}

				// The preview field is resolved against the table's fields in the same way, with
				// zero meaning none.
				if (LTableInfo.GridInfo.PreviewFieldNo != 0)
				{
					LTableInfo.GridInfo.PreviewField = LTableInfo.GetByNo(LTableInfo.GridInfo.PreviewFieldNo);
					if (LTableInfo.GridInfo.PreviewField == null)
						throw new CProjectException("Tabloya ait önizleme alanı bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "TableName = " + LTableInfo.Name + Environment.NewLine + "PreviewFieldNo = " + LTableInfo.GridInfo.PreviewFieldNo);
				}
			}

			// Generated tables are numbered after the highest loaded one: with tables 3, 9 and 5
			// and two owning databases, the version tables get 10 and 11.
			int LVersionTablesCount = 0;
			foreach (CDatabaseInfo LDatabaseInfo in Databases)
				if (LDatabaseInfo.DataFileOwner)
				{
					// CProjectInfoHelper builds the table for that database; this method only
					// numbers it and adds it to Tables.
					CTableInfo LVersionTableInfo = CProjectInfoHelper.CreateVersionTable(this, LDatabaseInfo);
					LVersionTableInfo.No = LMaximumTableNo + LVersionTablesCount + 1;
					Tables.Add(LVersionTableInfo);
					LVersionTablesCount++;
				}
		}

		#endregion

		/// <summary>
		/// Reads group rows into TableGroups, giving each group a reference to that collection
		/// before it loads its own columns, and then hands the filled collection to
		/// CProjectInfoHelper.PrepareGroups for the CTableInfo type.
		/// </summary>
		protected void LoadTableGroups(object Sender, EventArgs e)
		{
			if (Loader == null)
				return;

			try
			{
				ClearTableGroups();
				using (DataTable Table = Loader.LoadTableGroups(No))
				{
					foreach (DataRowView Row in Table.DefaultView)
					{
						CGroupInfo LNewTableGroupInfo = new CGroupInfo();
						LNewTableGroupInfo.Groups = TableGroups;
						LNewTableGroupInfo.LoadFromRow(Row);
						TableGroups.Add(LNewTableGroupInfo);
					}
				}

				// Runs only after every group row has been added, and inside the try, so its
				// failure also empties TableGroups.
				CProjectInfoHelper.PrepareGroups(TableGroups, typeof(CTableInfo));
			}
			catch (Exception ex)
			{
				// A failed load leaves TableGroups empty.
				ClearTableGroups();
				throw ex;
			}
		}

		/// <summary>
		/// Follows the same flow as LoadTables for CViewInfo, but views also get a handler for
		/// loading their fields and copy a Command text, and have no parent table, company or
		/// period links. Previous-name loading is shared through one owner view, and PrepareViews
		/// resolves preview fields after all rows are added.
		/// </summary>
		protected void LoadViews(object Sender, EventArgs e)
		{
			if (Loader == null)
				return;

			try
			{
				ClearViews();
				// The owner is chosen again by GetFirstDatabaseObject; when it returns null, the
				// first view built below becomes the owner.
				CDataObjectInfo LFirstDatabaseView = GetFirstDatabaseObject();
				using (DataTable Table = Loader.LoadViews(No))
				{
					foreach (DataRowView Row in Table.DefaultView)
					{
						CViewInfo LNewViewInfo = new CViewInfo();
						LNewViewInfo.ProjectInfo = this;
						LNewViewInfo.OnLoadFields = new CLoadObjectEventHandler(Loader.LoadViewFields);
						LNewViewInfo.OnLoadFieldGroups = new CLoadObjectEventHandler(Loader.LoadViewFieldGroups);
						LNewViewInfo.OnLoadOrderedFields = new CLoadObjectEventHandler(Loader.LoadViewOrderedFields);
						LNewViewInfo.OnLoadGridGroupedFields = new CLoadObjectEventHandler(Loader.LoadViewGroupedFields);

						LNewViewInfo.No = (int)Row["ViewNo"];
						LNewViewInfo.Name = (string)Row["ViewName"];

						LNewViewInfo.CulturalCaptions.Value = (string)Row["Caption"];
						LNewViewInfo.CulturalExplanations.Value = (string)Row["Explanation"];

						// Every view must belong to a database; a zero here gets no special case
						// and must match an entry.
						LNewViewInfo.DatabaseInfo = Databases.GetByNo((int)Row["DatabaseNo"]);
						if (LNewViewInfo.DatabaseInfo == null)
							throw new CProjectException("Tablonun ait olduğu veritabanı bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "ViewName = " + LNewViewInfo.Name + Environment.NewLine + "DatabaseNo = " + Row["DatabaseNo"]);

						// A GroupNo of zero leaves the view without a group; any other number must
						// exist in ViewGroups.
						if ((int)Row["GroupNo"] != 0)
						{
							LNewViewInfo.GroupInfo = ViewGroups.GetByNo((int)Row["GroupNo"]);
							if (LNewViewInfo.GroupInfo == null)
								throw new CProjectException("Görünüme ait görünüm grubu bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "ViewName = " + LNewViewInfo.Name + Environment.NewLine + "GroupNo = " + Row["GroupNo"]);
						}

						// The command text is copied as it is; nothing in this method reads or
						// checks it.
						LNewViewInfo.Command = (string)Row["Command"];

						if ((int)Row["ClientLibraryNo"] != 0)
						{
							LNewViewInfo.ClientClassInfo.LibraryInfo = Libraries.GetByNo((int)Row["ClientLibraryNo"]);
							if (LNewViewInfo.ClientClassInfo.LibraryInfo == null)
								throw new CProjectException("Görünüme ait istemci kütüphane bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "ViewName = " + LNewViewInfo.Name + Environment.NewLine + "ClientLibraryNo = " + Row["ClientLibraryNo"]);
						}
						LNewViewInfo.ClientClassInfo.ClassName = (string)Row["ClientClassName"];

						if ((int)Row["ServerLibraryNo"] != 0)
						{
							LNewViewInfo.ServerClassInfo.LibraryInfo = Libraries.GetByNo((int)Row["ServerLibraryNo"]);
							if (LNewViewInfo.ServerClassInfo.LibraryInfo == null)
								throw new CProjectException("Görünüme ait sunucu kütüphane bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "ViewName = " + LNewViewInfo.Name + Environment.NewLine + "ServerLibraryNo = " + Row["ServerLibraryNo"]);
						}
						LNewViewInfo.ServerClassInfo.ClassName = (string)Row["ServerClassName"];

						LNewViewInfo.KeyFieldNo = (int)Row["KeyFieldNo"];
						LNewViewInfo.ParentKeyFieldNo = (int)Row["ParentKeyFieldNo"];
						LNewViewInfo.CachingDuration = (int)Row["CachingDuration"];
						LNewViewInfo.Accessible = (bool)Row["Accessible"];
						LNewViewInfo.FilterPartNo = (int)Row["FilterPartNo"];
						LNewViewInfo.SkipFilterPart = (bool)Row["SkipFilterPart"];

						LNewViewInfo.FormInfo.LoadFromRow(Row);
						LNewViewInfo.GridInfo.LoadFromRow(Row);

						Views.Add(LNewViewInfo);

						// Same sharing as for tables: only the owner calls
						// LoadPreviousObjectNames, and every other view forwards to it.
						if (LFirstDatabaseView == null)
						{
							LFirstDatabaseView = LNewViewInfo;
							LNewViewInfo.PreviousNames.OnLoadItems = new EventHandler(LoadPreviousObjectNames);
						}
						else
							LNewViewInfo.PreviousNames.OwnerCallOnLoadItems = LFirstDatabaseView.PreviousNames.CallOnLoadItems;
					}
				}

				// Runs inside the try, so a missing preview field also empties Views.
				PrepareViews();
			}
			catch (Exception ex)
			{
				ClearViews();
				throw ex;
			}
		}

		#region Methods

		/// <summary>
		/// For each view whose grid names a non-zero preview field number, finds that field through
		/// the view's own GetByNo and throws when it is missing; a view with zero keeps
		/// PreviewField unset.
		/// </summary>
		public void PrepareViews()
		{
			foreach (CViewInfo LViewInfo in Views)
				if (LViewInfo.GridInfo.PreviewFieldNo != 0)
				{
					LViewInfo.GridInfo.PreviewField = LViewInfo.GetByNo(LViewInfo.GridInfo.PreviewFieldNo);
					if (LViewInfo.GridInfo.PreviewField == null)
						throw new CProjectException("Görünüme ait önizleme alanı bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "ViewName = " + LViewInfo.Name + Environment.NewLine + "PreviewFieldNo = " + LViewInfo.GridInfo.PreviewFieldNo);
				}
		}

		#endregion

		/// <summary>
		/// Reads group rows into ViewGroups in the same way as LoadTableGroups and then lets
		/// PrepareGroups process them for the CViewInfo type; a failure leaves ViewGroups empty.
		/// </summary>
		protected void LoadViewGroups(object Sender, EventArgs e)
		{
			if (Loader == null)
				return;

			try
			{
				ClearViewGroups();
				using (DataTable Table = Loader.LoadViewGroups(No))
				{
					foreach (DataRowView Row in Table.DefaultView)
					{
						CGroupInfo LNewViewGroupInfo = new CGroupInfo();
						LNewViewGroupInfo.Groups = ViewGroups;
						LNewViewGroupInfo.LoadFromRow(Row);
						ViewGroups.Add(LNewViewGroupInfo);
					}
				}

				CProjectInfoHelper.PrepareGroups(ViewGroups, typeof(CViewInfo));
			}
			catch (Exception ex)
			{
				ClearViewGroups();
				throw ex;
			}
		}

		/// <summary>
		/// Builds one CManagedViewInfo per row, with handlers for loading its fields, ordered
		/// fields, field groups and grouped fields. A managed view has no database lookup and no
		/// previous-name sharing; instead it names the object it is derived from by project, type
		/// and number, and carries selection, summary and filter settings. PrepareManagedViews then
		/// resolves the derived object and parses the filters once every row is in ManagedViews.
		/// </summary>
		protected void LoadManagedViews(object Sender, EventArgs e)
		{
			if (Loader == null)
				return;

			try
			{
				ClearManagedViews();
				using (DataTable Table = Loader.LoadManagedViews(No))
				{
					foreach (DataRowView Row in Table.DefaultView)
					{
						CManagedViewInfo LNewManagedViewInfo = new CManagedViewInfo();
						LNewManagedViewInfo.ProjectInfo = this;
						LNewManagedViewInfo.OnLoadFields = new CLoadObjectEventHandler(Loader.LoadManagedViewFields);
						LNewManagedViewInfo.OnLoadOrderedFields = new CLoadObjectEventHandler(Loader.LoadManagedViewOrderedFields);
						LNewManagedViewInfo.OnLoadFieldGroups = new CLoadObjectEventHandler(Loader.LoadManagedViewFieldGroups);
						LNewManagedViewInfo.OnLoadGridGroupedFields = new CLoadObjectEventHandler(Loader.LoadManagedViewGroupedFields);

						LNewManagedViewInfo.No = (int)Row["ViewNo"];
						LNewManagedViewInfo.Name = (string)Row["ViewName"];

						LNewManagedViewInfo.CulturalCaptions.Value = (string)Row["Caption"];
						LNewManagedViewInfo.CulturalExplanations.Value = (string)Row["Explanation"];

						// A GroupNo of zero leaves the managed view without a group; any other
						// number must exist in ManagedViewGroups.
						if ((int)Row["GroupNo"] != 0)
						{
							LNewManagedViewInfo.GroupInfo = ManagedViewGroups.GetByNo((int)Row["GroupNo"]);
							if (LNewManagedViewInfo.GroupInfo == null)
								throw new CProjectException("Yönetilmiş görünüme ait yönetilmiş görünüm grubu bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "ViewName = " + LNewManagedViewInfo.Name + Environment.NewLine + "GroupNo = " + Row["GroupNo"]);
						}

						// The derived project is this project when the numbers match and is
						// otherwise found in Projects; a failed lookup throws just below.
						if (No == (int)Row["DerivedProjectNo"])
							LNewManagedViewInfo.DerivedProjectInfo = this;
						else
							LNewManagedViewInfo.DerivedProjectInfo = Projects.GetByNo((int)Row["DerivedProjectNo"]);
						if (LNewManagedViewInfo.DerivedProjectInfo == null)
							throw new CProjectException("Yönetilmiş görünümün türetildiği nesnenin projesi bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "ViewName = " + LNewManagedViewInfo.Name + Environment.NewLine + "DerivedProjectNo = " + Row["DerivedProjectNo"]);
						// The derived object is kept as type and number here and is looked up only
						// in PrepareManagedViews, after all managed views are loaded.
						LNewManagedViewInfo.DerivedObjectType = (CDataObjectType)(byte)Row["DerivedObjectType"];
						LNewManagedViewInfo.DerivedObjectNo = (int)Row["DerivedObjectNo"];

						LNewManagedViewInfo.UseDerivedObjectRelations = (bool)Row["UseDerivedObjectRelations"];

						// These columns are unboxed as bytes before becoming enum values, so each
						// must hold a byte.
						LNewManagedViewInfo.SelectionType = (CRecordSelectionType)(byte)Row["SelectionType"];
						LNewManagedViewInfo.TopSelectionType = (CRecordTopSelectionType)(byte)Row["TopSelectionType"];
						LNewManagedViewInfo.SelectionAmount = (int)Row["SelectionAmount"];

						LNewManagedViewInfo.GroupSummaryType = (CGroupSummaryType)(byte)Row["GroupSummaryType"];

						// Filters are kept as text here; PrepareManagedViews parses them into
						// Filter and GroupFilter, and a bad expression fails the whole load.
						LNewManagedViewInfo.FilterText = (string)Row["Filter"];
						LNewManagedViewInfo.GroupFilterText = (string)Row["GroupFilter"];

						if ((int)Row["ClientLibraryNo"] != 0)
						{
							LNewManagedViewInfo.ClientClassInfo.LibraryInfo = Libraries.GetByNo((int)Row["ClientLibraryNo"]);
							if (LNewManagedViewInfo.ClientClassInfo.LibraryInfo == null)
								throw new CProjectException("Yönetilmiş görünüme ait istemci kütüphane bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "ViewName = " + LNewManagedViewInfo.Name + Environment.NewLine + "ClientLibraryNo = " + Row["ClientLibraryNo"]);
						}
						LNewManagedViewInfo.ClientClassInfo.ClassName = (string)Row["ClientClassName"];

						if ((int)Row["ServerLibraryNo"] != 0)
						{
							LNewManagedViewInfo.ServerClassInfo.LibraryInfo = Libraries.GetByNo((int)Row["ServerLibraryNo"]);
							if (LNewManagedViewInfo.ServerClassInfo.LibraryInfo == null)
								throw new CProjectException("Yönetilmiş görünüme ait sunucu kütüphane bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "ViewName = " + LNewManagedViewInfo.Name + Environment.NewLine + "ServerLibraryNo = " + Row["ServerLibraryNo"]);
						}
						LNewManagedViewInfo.ServerClassInfo.ClassName = (string)Row["ServerClassName"];

						LNewManagedViewInfo.KeyFieldNo = (int)Row["KeyFieldNo"];
						LNewManagedViewInfo.ParentKeyFieldNo = (int)Row["ParentKeyFieldNo"];
						LNewManagedViewInfo.OptimizeSql = (bool)Row["OptimizeSql"];
						LNewManagedViewInfo.CachingDuration = (int)Row["CachingDuration"];
						LNewManagedViewInfo.Accessible = (bool)Row["Accessible"];
						LNewManagedViewInfo.FilterPartNo = (int)Row["FilterPartNo"];
						LNewManagedViewInfo.SkipFilterPart = (bool)Row["SkipFilterPart"];

						LNewManagedViewInfo.FormInfo.LoadFromRow(Row);
						LNewManagedViewInfo.GridInfo.LoadFromRow(Row);

						ManagedViews.Add(LNewManagedViewInfo);
					}
				}

				// Runs inside the try, so an unresolved object or unparsable filter also empties
				// ManagedViews.
				PrepareManagedViews();
			}
			catch (Exception ex)
			{
				ClearManagedViews();
				throw ex;
			}
		}

		#region Methods

		/// <summary>
		/// For each managed view, resolves the derived object through the derived project's
		/// GetObjectInfo, parses the filter and group filter texts, and resolves the grid preview
		/// field, throwing a CProjectException at the first step that fails.
		/// </summary>
		public void PrepareManagedViews()
		{
			foreach (CManagedViewInfo LManagedViewInfo in ManagedViews)
			{
				// A managed view derived from another project depends on that project's objects
				// being loaded when this runs.
				LManagedViewInfo.DerivedObjectInfo = LManagedViewInfo.DerivedProjectInfo.GetObjectInfo(LManagedViewInfo.DerivedObjectType, LManagedViewInfo.DerivedObjectNo);
				if (LManagedViewInfo.DerivedObjectInfo == null)
					throw new CProjectException("Yönetilmiş görünümün türetildiği nesne bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "ViewName = " + LManagedViewInfo.Name + Environment.NewLine + "DerivedObjectType = " + LManagedViewInfo.DerivedObjectType + Environment.NewLine + "DerivedObjectNo = " + LManagedViewInfo.DerivedObjectNo);

				// TryParse reports its error through this variable, which is passed as the inner
				// exception so the parser's detail is kept.
				Exception LParseException = null;
				if (!LManagedViewInfo.Filter.TryParse(LManagedViewInfo.FilterText, ref LParseException))
					throw new CProjectException("Yönetilmiş görünüm filtresi parse edilemedi !" + Environment.NewLine + LManagedViewInfo.GetIdentifierMessage() + Environment.NewLine + LManagedViewInfo.FilterText, LParseException);

				// Reached only when the first parse succeeded, so the shared variable carries no
				// error from it.
				if (!LManagedViewInfo.GroupFilter.TryParse(LManagedViewInfo.GroupFilterText, ref LParseException))
					throw new CProjectException("Yönetilmiş görünüm grup filtresi parse edilemedi !" + Environment.NewLine + LManagedViewInfo.GetIdentifierMessage() + Environment.NewLine + LManagedViewInfo.GroupFilterText, LParseException);

				// Zero means no preview field; any other number must name a field of the managed
				// view itself.
				if (LManagedViewInfo.GridInfo.PreviewFieldNo != 0)
				{
					LManagedViewInfo.GridInfo.PreviewField = LManagedViewInfo.GetByNo(LManagedViewInfo.GridInfo.PreviewFieldNo);
					if (LManagedViewInfo.GridInfo.PreviewField == null)
						throw new CProjectException("Yönetilmiş görünüme ait önizleme alanı bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "ViewName = " + LManagedViewInfo.Name + Environment.NewLine + "PreviewFieldNo = " + LManagedViewInfo.GridInfo.PreviewFieldNo);
				}
			}
		}

		#endregion

		/// <summary>
		/// Reads group rows into ManagedViewGroups in the same way as the other group loads and
		/// lets PrepareGroups process them for the CManagedViewInfo type; a failure leaves
		/// ManagedViewGroups empty.
		/// </summary>
		protected void LoadManagedViewGroups(object Sender, EventArgs e)
		{
			if (Loader == null)
				return;

			try
			{
				ClearManagedViewGroups();
				using (DataTable Table = Loader.LoadManagedViewGroups(No))
				{
					foreach (DataRowView Row in Table.DefaultView)
					{
						CGroupInfo LNewManagedViewGroupInfo = new CGroupInfo();
						LNewManagedViewGroupInfo.Groups = ManagedViewGroups;
						LNewManagedViewGroupInfo.LoadFromRow(Row);
						ManagedViewGroups.Add(LNewManagedViewGroupInfo);
					}
				}

				CProjectInfoHelper.PrepareGroups(ManagedViewGroups, typeof(CManagedViewInfo));
			}
			catch (Exception ex)
			{
				ClearManagedViewGroups();
				throw ex;
			}
		}

		#endregion
	}
}
