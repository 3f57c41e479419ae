/*
 * Reads a project's unmanaged views, united views, procedures, SQL commands and their group lists
 * from tables the Loader returns for this project's number, turning each row into an info object
 * tied to this project. Each load method clears its collection, fills it row by row while
 * resolving group, library and database numbers against collections that must already be filled,
 * then runs a prepare pass for references resolved against the loaded objects. Any exception
 * clears that collection again and is rethrown, so a failed load leaves it empty rather than
 * half-filled. Fields, parameters and grouped fields are not read here; the Loader's methods are
 * handed to each object as callbacks instead.
 */
using System;
using System.Data;
using Framework.Globalization;
using Framework.Utils;
namespace Framework.Project.Info
{
	/// <summary>
	/// Belirli bir proje için ismini, açıklamasını, nesneleri ve alt nesneleri tutar.
	/// </summary>
	public partial class CProjectInfo : CExplanationedObject, ILoadableObject, ICompileableObject, IProjectContainer, INumberedObject, INamedObject
	{
		#region Items

		/// <summary>
		/// Yönetilmemiş görünümleri beraberindeki alanları, gruplanmış alanlar, parametreler ile birlikte verilen
		/// veritabanı tablosundan okur.
		/// </summary>
		/// <param name="Sender">object</param>
		/// <param name="e">System.EventArgs</param>
		protected void LoadUnManagedViews(object Sender, EventArgs e)
		{
			System.Data.DataTable lTempData;
			CUnManagedViewInfo lUnManagedViewInfo;

			// With no Loader the method returns without clearing, so any views already held stay
			// as they are.
			if (Loader == null)
				return;

			try
			{
				// Clearing first makes each call replace the list rather than append to it, so
				// loading twice does not duplicate views.
				ClearUnManagedViews();

				// The table is read for this project's No and disposed by the using block once
				// every row has been copied into an object.
				using (lTempData = Loader.LoadUnManagedViews(No))
				{

					foreach (DataRowView lInx in lTempData.DefaultView)
					{
						lUnManagedViewInfo = new CUnManagedViewInfo();

						lUnManagedViewInfo.ProjectInfo = this;
						// Only callbacks are stored here; the view's fields, field groups, grouped
						// grid fields and parameters are read later through them, not in this
						// loop.
						lUnManagedViewInfo.OnLoadFields = Loader.LoadUnManagedViewFields;
						lUnManagedViewInfo.OnLoadFieldGroups = Loader.LoadUnManagedViewFieldGroups;
						lUnManagedViewInfo.OnLoadGridGroupedFields = Loader.LoadUnManagedViewGroupedFields;
						lUnManagedViewInfo.Parameters.OnLoadParameters = Loader.LoadUnManagedViewParameters;

						// Columns are unboxed by direct casts, so each must hold exactly that type
						// and no DBNull; for example, a null Caption or an int column stored as a
						// byte throws InvalidCastException and ends the whole load.
						lUnManagedViewInfo.No = (int)(lInx["ViewNo"]);
						lUnManagedViewInfo.Name = (string)(lInx["ViewName"]);
						lUnManagedViewInfo.CulturalCaptions.Value = (string)(lInx["Caption"]);
						lUnManagedViewInfo.CulturalExplanations.Value = (string)(lInx["Explanation"]);
						// A GroupNo of 0 means no group; any other number must already be in
						// UnManagedViewGroups, e.g. GroupNo 5 with no group 5 loaded throws
						// CProjectException naming the view and the number.
						if ((int)(lInx["GroupNo"]) != 0)
						{
							lUnManagedViewInfo.GroupInfo = this.UnManagedViewGroups.GetByNo((int)(lInx["GroupNo"]));
							if (lUnManagedViewInfo.GroupInfo == null)
							{
								throw (new CProjectException("Yönetilmemiş görünüme ait yönetilmemiş görünüm grubu bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "ViewName = " + lUnManagedViewInfo.Name + Environment.NewLine + "GroupNo = " + lInx["GroupNo"]));
							}
						}
						// The byte is unboxed first and then cast, so a stored 2 becomes
						// CDataObjectType value 2 whether or not a named member has it; the object
						// itself is found only in PrepareUnManagedViews.
						lUnManagedViewInfo.DerivedObjectType = (CDataObjectType)((byte)lInx["DerivedObjectType"]);
						lUnManagedViewInfo.DerivedObjectNo = (int)(lInx["DerivedObjectNo"]);
						lUnManagedViewInfo.Command = (string)(lInx["Command"]);
						// Library numbers follow the GroupNo rule: 0 leaves LibraryInfo unset,
						// while any other number must be found in Libraries.
						if ((int)(lInx["ClientLibraryNo"]) != 0)
						{
							lUnManagedViewInfo.ClientClassInfo.LibraryInfo = Libraries.GetByNo((int)(lInx["ClientLibraryNo"]));
							if (lUnManagedViewInfo.ClientClassInfo.LibraryInfo == null)
							{
								throw (new CProjectException("Yönetilmemiş görünüme ait istemci kütüphane bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "ViewName = " + lUnManagedViewInfo.Name + Environment.NewLine + "ClientLibraryNo = " + lInx["ClientLibraryNo"]));
							}
						}
						// The class name is stored even when no library was set.
						lUnManagedViewInfo.ClientClassInfo.ClassName = (string)(lInx["ClientClassName"]);
						if ((int)(lInx["ServerLibraryNo"]) != 0)
						{
							lUnManagedViewInfo.ServerClassInfo.LibraryInfo = Libraries.GetByNo((int)(lInx["ServerLibraryNo"]));
							if (lUnManagedViewInfo.ServerClassInfo.LibraryInfo == null)
							{
								throw (new CProjectException("Yönetilmemiş görünüme ait sunucu kütüphane bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "ViewName = " + lUnManagedViewInfo.Name + Environment.NewLine + "ServerLibraryNo = " + lInx["ServerLibraryNo"]));
							}
						}
						lUnManagedViewInfo.ServerClassInfo.ClassName = (string)(lInx["ServerClassName"]);
						lUnManagedViewInfo.KeyFieldNo = (int)(lInx["KeyFieldNo"]);
						lUnManagedViewInfo.ParentKeyFieldNo = (int)(lInx["ParentKeyFieldNo"]);
						lUnManagedViewInfo.CachingDuration = (int)(lInx["CachingDuration"]);
						lUnManagedViewInfo.Accessible = (bool)(lInx["Accessible"]);
                        lUnManagedViewInfo.FilterPartNo = (int)(lInx["FilterPartNo"]);
                        lUnManagedViewInfo.SkipFilterPart = (bool)(lInx["SkipFilterPart"]);
                        // Form and grid settings come from the same row through their own
                        // LoadFromRow methods; GridInfo supplies the PreviewFieldNo that the
                        // prepare pass resolves.
                        lUnManagedViewInfo.FormInfo.LoadFromRow(lInx);
						lUnManagedViewInfo.GridInfo.LoadFromRow(lInx);

						// A view is added only after every check on its row passed, so a throwing
						// row never enters the list, and the catch clears the rows added before
						// it.
						UnManagedViews.Add(lUnManagedViewInfo);
					}
				}

				// Runs inside the try, so a reference it cannot resolve also clears the views just
				// read.
				PrepareUnManagedViews();
			}
			catch (Exception Ex)
			{
				ClearUnManagedViews();

				// Rethrown after clearing, so the caller gets the error with the collection
				// already emptied.
				throw (Ex);
			}
		}

		/// <summary>
		/// Yönetilmemiş görünüm nesnelerini yükler.
		/// </summary>
		public void PrepareUnManagedViews()
		{
			// Walks every view in UnManagedViews and throws at the first unresolved reference;
			// references already set on earlier views stay in place.
			foreach (CUnManagedViewInfo lUnManagedViewInfo in UnManagedViews)
			{
				if (lUnManagedViewInfo.DerivedObjectNo != 0)
				{
					// DerivedObjectNo 0 means not derived; otherwise the stored type and number
					// pair is looked up through GetObjectInfo and a miss throws.
					lUnManagedViewInfo.DerivedObjectInfo = GetObjectInfo(lUnManagedViewInfo.DerivedObjectType, lUnManagedViewInfo.DerivedObjectNo);
					if (lUnManagedViewInfo.DerivedObjectInfo == null)
					{
						throw (new CProjectException("Yönetilmemiş görünümün türetildiği nesne bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "ViewName = " + lUnManagedViewInfo.Name + Environment.NewLine + "DerivedObjectType = " + lUnManagedViewInfo.DerivedObjectType + Environment.NewLine + "DerivedObjectNo = " + lUnManagedViewInfo.DerivedObjectNo));
					}
				}
				if (lUnManagedViewInfo.GridInfo.PreviewFieldNo != 0)
				{
					// The preview field is searched among the view's own fields through its
					// GetByNo, not among project objects.
					lUnManagedViewInfo.GridInfo.PreviewField = lUnManagedViewInfo.GetByNo(lUnManagedViewInfo.GridInfo.PreviewFieldNo);
					if (lUnManagedViewInfo.GridInfo.PreviewField == null)
					{
						throw (new CProjectException("Yönetilmemiş görünüme ait önizleme alanı bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "ViewName = " + lUnManagedViewInfo.Name + Environment.NewLine + "PreviewFieldNo = " + lUnManagedViewInfo.GridInfo.PreviewFieldNo));
					}
				}
			}
		}

		/// <summary>
		/// Yönetilmemiş görünüm grupları verilen veritabanı tablosundan okur.
		/// </summary>
		/// <param name="Sender">object</param>
		/// <param name="e">System.EventArgs</param>
		protected void LoadUnManagedViewGroups(object Sender, EventArgs e)
		{
			System.Data.DataTable lTempData;
			CGroupInfo lGroupInfo;

			// As with views, a missing Loader leaves the group list untouched.
			if (Loader == null)
				return;

			try
			{
				ClearUnManagedViewGroups();

				using (lTempData = Loader.LoadUnManagedViewGroups(No))
				{

					foreach (DataRowView lInx in lTempData.DefaultView)
					{
						// Groups is set before LoadFromRow, so each group knows its owning
						// collection while its row is read.
						lGroupInfo = new CGroupInfo();

						lGroupInfo.Groups = UnManagedViewGroups;
						lGroupInfo.LoadFromRow(lInx);

						UnManagedViewGroups.Add(lGroupInfo);
					}
				}

				// PrepareGroups runs only after all rows are added and receives CUnManagedViewInfo
				// as the item type; if it throws, the catch clears the groups too.
				CProjectInfoHelper.PrepareGroups(UnManagedViewGroups, typeof(CUnManagedViewInfo));
			}
			catch (Exception Ex)
			{
				// A failure empties the group list, after which any unmanaged view loaded later
				// with a nonzero GroupNo will fail its group lookup.
				ClearUnManagedViewGroups();

				throw (Ex);
			}
		}

		/// <summary>
		/// Birleştirilmiş görünümleri beraberindeki alanları, gruplanmış alanlar ve parametreler ile birlikte verilen
		/// veritabanı tablosundan okur.
		/// </summary>
		/// <param name="Sender">object</param>
		/// <param name="e">System.EventArgs</param>
		protected void LoadUnitedViews(object Sender, EventArgs e)
		{
			System.Data.DataTable lTempData;
			CUnitedViewInfo lUnitedViewInfo;

			if (Loader == null)
				return;

			try
			{
				// Replaces rather than appends, as for unmanaged views.
				ClearUnitedViews();

				using (lTempData = Loader.LoadUnitedViews(No))
				{
					foreach (DataRowView lInx in lTempData.DefaultView)
					{
						lUnitedViewInfo = new CUnitedViewInfo();

						lUnitedViewInfo.ProjectInfo = this;
						// United views get an ordered-fields callback and no parameter callback,
						// unlike unmanaged views and procedures.
						lUnitedViewInfo.OnLoadFields = Loader.LoadUnitedViewFields;
						lUnitedViewInfo.OnLoadOrderedFields = Loader.LoadUnitedViewOrderedFields;
						lUnitedViewInfo.OnLoadFieldGroups = Loader.LoadUnitedViewFieldGroups;
						lUnitedViewInfo.OnLoadGridGroupedFields = Loader.LoadUnitedViewGroupedFields;

						lUnitedViewInfo.No = (int)(lInx["ViewNo"]);
						lUnitedViewInfo.Name = (string)(lInx["ViewName"]);
						lUnitedViewInfo.CulturalCaptions.Value = (string)(lInx["Caption"]);
						lUnitedViewInfo.CulturalExplanations.Value = (string)(lInx["Explanation"]);
						if ((int)(lInx["GroupNo"]) != 0)
						{
							// The group must already be in UnitedViewGroups; 0 skips the lookup.
							lUnitedViewInfo.GroupInfo = this.UnitedViewGroups.GetByNo((int)(lInx["GroupNo"]));
							if (lUnitedViewInfo.GroupInfo == null)
							{
								throw (new CProjectException("Birleştirilmiş görünüme ait birleştirilmiş görünüm grubu bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "ViewName = " + lUnitedViewInfo.Name + Environment.NewLine + "GroupNo = " + lInx["GroupNo"]));
							}
						}
						// Kept as a number here and resolved to a field in PrepareUnitedViews,
						// where 0 means no identity field.
						lUnitedViewInfo.IdentityFieldNo = (int)(lInx["IdentityFieldNo"]);
						// Selection, top-selection and group-summary types are byte columns
						// unboxed and then cast to their enums.
						lUnitedViewInfo.SelectionType = (CRecordSelectionType)((byte)lInx["SelectionType"]);
						lUnitedViewInfo.TopSelectionType = (CRecordTopSelectionType)((byte)lInx["TopSelectionType"]);
						lUnitedViewInfo.SelectionAmount = (int)(lInx["SelectionAmount"]);
						lUnitedViewInfo.GroupSummaryType = (CGroupSummaryType)((byte)lInx["GroupSummaryType"]);
						// Filter texts are only stored here; PrepareUnitedViews parses them, so a
						// malformed filter fails the whole load.
						lUnitedViewInfo.FilterText = (string)(lInx["Filter"]);
						lUnitedViewInfo.GroupFilterText = (string)(lInx["GroupFilter"]);
						if ((int)(lInx["ClientLibraryNo"]) != 0)
						{
							lUnitedViewInfo.ClientClassInfo.LibraryInfo = Libraries.GetByNo((int)(lInx["ClientLibraryNo"]));
							if (lUnitedViewInfo.ClientClassInfo.LibraryInfo == null)
							{
								throw (new CProjectException("Birleştirilmiş görünüme ait istemci kütüphane bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "ViewName = " + lUnitedViewInfo.Name + Environment.NewLine + "ClientLibraryNo = " + lInx["ClientLibraryNo"]));
							}
						}
						lUnitedViewInfo.ClientClassInfo.ClassName = (string)(lInx["ClientClassName"]);
						if ((int)(lInx["ServerLibraryNo"]) != 0)
						{
							lUnitedViewInfo.ServerClassInfo.LibraryInfo = Libraries.GetByNo((int)(lInx["ServerLibraryNo"]));
							if (lUnitedViewInfo.ServerClassInfo.LibraryInfo == null)
							{
								throw (new CProjectException("Birleştirilmiş görünüme ait sunucu kütüphane bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "ViewName = " + lUnitedViewInfo.Name + Environment.NewLine + "ServerLibraryNo = " + lInx["ServerLibraryNo"]));
							}
						}
						lUnitedViewInfo.ServerClassInfo.ClassName = (string)(lInx["ServerClassName"]);
						lUnitedViewInfo.KeyFieldNo = (int)(lInx["KeyFieldNo"]);
						lUnitedViewInfo.ParentKeyFieldNo = (int)(lInx["ParentKeyFieldNo"]);
						lUnitedViewInfo.CachingDuration = (int)(lInx["CachingDuration"]);
						lUnitedViewInfo.Accessible = (bool)(lInx["Accessible"]);
                        lUnitedViewInfo.FilterPartNo = (int)(lInx["FilterPartNo"]);
                        lUnitedViewInfo.SkipFilterPart = (bool)(lInx["SkipFilterPart"]);
                        lUnitedViewInfo.FormInfo.LoadFromRow(lInx);
						lUnitedViewInfo.GridInfo.LoadFromRow(lInx);

						UnitedViews.Add(lUnitedViewInfo);

					}
				}

				// Prepared inside the try, so a parse or lookup failure there also clears the
				// united views.
				PrepareUnitedViews();
			}
			catch (Exception Ex)
			{
				ClearUnitedViews();

				throw (Ex);
			}
		}

		/// <summary>
		/// Birleştirilmiş görünüm nesnelerini yükler.
		/// </summary>
		public void PrepareUnitedViews()
		{
			foreach (CUnitedViewInfo lUnitedViewInfo in UnitedViews)
			{
				if (lUnitedViewInfo.IdentityFieldNo != 0)
				{
					// The identity field is searched among the view's own fields.
					lUnitedViewInfo.IdentityField = lUnitedViewInfo.GetByNo(lUnitedViewInfo.IdentityFieldNo);
					if (lUnitedViewInfo.IdentityField == null)
					{
						throw (new CProjectException("Birleştirilmiş görünüme ait kimlik alanı bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "ViewName = " + lUnitedViewInfo.Name + Environment.NewLine + "IdentityFieldNo = " + lUnitedViewInfo.IdentityFieldNo));
					}
				}
				// One exception slot serves both TryParse calls through ref and becomes the inner
				// exception of the thrown CProjectException, keeping the parser's reason.
				Exception TempEx = null;
				if (!lUnitedViewInfo.Filter.TryParse(lUnitedViewInfo.FilterText, ref TempEx))
				{
					// This message identifies the view through its own GetIdentifierMessage, while
					// the other messages here use the project's.
					throw (new CProjectException("Birleştirilmiş görünüm filtresi parse edilemedi !" + Environment.NewLine + lUnitedViewInfo.GetIdentifierMessage() + Environment.NewLine + lUnitedViewInfo.FilterText, TempEx));
				}
				// The group filter is reached only after the main filter parsed.
				if (!lUnitedViewInfo.GroupFilter.TryParse(lUnitedViewInfo.GroupFilterText, ref TempEx))
				{
					throw (new CProjectException("Birleştirilmiş görünüm grup filtresi parse edilemedi !" + Environment.NewLine + lUnitedViewInfo.GetIdentifierMessage() + Environment.NewLine + lUnitedViewInfo.GroupFilterText, TempEx));
				}
				if (lUnitedViewInfo.GridInfo.PreviewFieldNo != 0)
				{
					// Same preview-field rule as for unmanaged views: 0 skips it, any other number
					// must match one of the view's fields.
					lUnitedViewInfo.GridInfo.PreviewField = lUnitedViewInfo.GetByNo(lUnitedViewInfo.GridInfo.PreviewFieldNo);
					if (lUnitedViewInfo.GridInfo.PreviewField == null)
					{
						throw (new CProjectException("Birleştirilmiş görünüme ait önizleme alanı bulunamadı !" + Environment.NewLine + this.GetIdentifierMessage() + Environment.NewLine + "ViewName = " + lUnitedViewInfo.Name + Environment.NewLine + "PreviewFieldNo = " + lUnitedViewInfo.GridInfo.PreviewFieldNo));
					}
				}
			}
		}

		/// <summary>
		/// Birleştirilmiş görünüm grupları verilen veritabanı tablosundan okur.
		/// </summary>
		/// <param name="Sender">object</param>
		/// <param name="e">System.EventArgs</param>
		protected void LoadUnitedViewGroups(object Sender, EventArgs e)
		{
			System.Data.DataTable lTempData;
			CGroupInfo lGroupInfo;

			if (Loader == null)
				return;

			try
			{
				ClearUnitedViewGroups();

				using (lTempData = Loader.LoadUnitedViewGroups(No))
				{
					foreach (DataRowView lInx in lTempData.DefaultView)
					{
						lGroupInfo = new CGroupInfo();

						lGroupInfo.Groups = UnitedViewGroups;
						lGroupInfo.LoadFromRow(lInx);

						UnitedViewGroups.Add(lGroupInfo);
					}
				}

				CProjectInfoHelper.PrepareGroups(UnitedViewGroups, typeof(CUnitedViewInfo));
			}
			catch (Exception Ex)
			{
				ClearUnitedViewGroups();

				throw (Ex);
			}
		}

		/// <summary>
		/// Metodları ve metot beraberindeki alanları, gruplanmış alanlar ve parametreler ile birlikte verilen
		/// veritabanı tablosundan okur.
		/// </summary>
		/// <param name="Sender">object</param>
		/// <param name="e">System.EventArgs</param>
		protected void LoadProcedures(object Sender, System.EventArgs e)
		{
			System.Data.DataTable lTempData;
			CProcedureInfo lProcedureInfo;
			// Holds the object whose previous-name loading the procedures share.
			CDataObjectInfo lFirstDatabaseObject;

			if (Loader == null)
			{
				return;
			}

			try
			{
				// Procedures are cleared before the first-object lookup, so only objects outside
				// this list can be found by it.
				ClearProcedures();

				// Read once before the loop; if it returns an object, every procedure links its
				// previous names to it, otherwise the first procedure read takes that role.
				lFirstDatabaseObject = GetFirstDatabaseObject();
				using (lTempData = Loader.LoadProcedures(No))
				{

					foreach (DataRowView lInx in lTempData.DefaultView)
					{
						lProcedureInfo = new CProcedureInfo();

						lProcedureInfo.ProjectInfo = this;
						lProcedureInfo.OnLoadFields = Loader.LoadProcedureFields;
						lProcedureInfo.OnLoadFieldGroups = Loader.LoadProcedureFieldGroups;
						lProcedureInfo.OnLoadGridGroupedFields = Loader.LoadProcedureGroupedFields;
						lProcedureInfo.Parameters.OnLoadParameters = Loader.LoadProcedureParameters;

						lProcedureInfo.No = (int)(lInx["ProcedureNo"]);
						lProcedureInfo.Name = (string)(lInx["ProcedureName"]);
						lProcedureInfo.CulturalCaptions.Value = (string)(lInx["Caption"]);
						lProcedureInfo.CulturalExplanations.Value = (string)(lInx["Explanation"]);
						// Unlike group and library numbers, DatabaseNo has no 0 exception: each
						// procedure must belong to a database found in Databases, or the load
						// stops.
						lProcedureInfo.DatabaseInfo = Databases.GetByNo((int)(lInx["DatabaseNo"]));
						if (lProcedureInfo.DatabaseInfo == null)
						{
							throw (new CProjectException("Metodun ait olduğu veritabanı bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "ProcedureName = " + lProcedureInfo.Name + Environment.NewLine + "DatabaseNo = " + lInx["DatabaseNo"]));
						}
						if ((int)(lInx["GroupNo"]) != 0)
						{
							// The group must already be in ProcedureGroups; 0 skips the lookup.
							lProcedureInfo.GroupInfo = ProcedureGroups.GetByNo((int)(lInx["GroupNo"]));
							if (lProcedureInfo.GroupInfo == null)
							{
								throw (new CProjectException("Metoda ait metod grubu bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "ProcedureName = " + lProcedureInfo.Name + Environment.NewLine + "GroupNo = " + lInx["GroupNo"]));
							}
						}
						lProcedureInfo.Command = (string)(lInx["Command"]);
						if ((int)(lInx["ClientLibraryNo"]) != 0)
						{
							lProcedureInfo.ClientClassInfo.LibraryInfo = Libraries.GetByNo((int)(lInx["ClientLibraryNo"]));
							if (lProcedureInfo.ClientClassInfo.LibraryInfo == null)
							{
								throw (new CProjectException("Metoda ait istemci kütüphane bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "ProcedureName = " + lProcedureInfo.Name + Environment.NewLine + "ClientLibraryNo = " + lInx["ClientLibraryNo"]));
							}
						}
						lProcedureInfo.ClientClassInfo.ClassName = (string)(lInx["ClientClassName"]);
						if ((int)(lInx["ServerLibraryNo"]) != 0)
						{
							lProcedureInfo.ServerClassInfo.LibraryInfo = Libraries.GetByNo((int)(lInx["ServerLibraryNo"]));
							if (lProcedureInfo.ServerClassInfo.LibraryInfo == null)
							{
								throw (new CProjectException("Metoda ait sunucu kütüphane bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "ProcedureName = " + lProcedureInfo.Name + Environment.NewLine + "ServerLibraryNo = " + lInx["ServerLibraryNo"]));
							}
						}
						lProcedureInfo.ServerClassInfo.ClassName = (string)(lInx["ServerClassName"]);
						lProcedureInfo.KeyFieldNo = (int)(lInx["KeyFieldNo"]);
						lProcedureInfo.ParentKeyFieldNo = (int)(lInx["ParentKeyFieldNo"]);
						lProcedureInfo.CachingDuration = (int)(lInx["CachingDuration"]);
						// ProcedureType and ExecuteType are byte columns unboxed and then cast to
						// their enums.
						lProcedureInfo.ProcedureType = (CProcedureType)((byte)lInx["ProcedureType"]);
						lProcedureInfo.ExecuteType = (CCommandExecuteType)((byte)lInx["ExecuteType"]);
						lProcedureInfo.Accessible = (bool)(lInx["Accessible"]);
                        lProcedureInfo.FilterPartNo = (int)(lInx["FilterPartNo"]);
                        lProcedureInfo.SkipFilterPart = (bool)(lInx["SkipFilterPart"]);
                        lProcedureInfo.FormInfo.LoadFromRow(lInx);
						lProcedureInfo.GridInfo.LoadFromRow(lInx);

						Procedures.Add(lProcedureInfo);

						// Previous-name loading goes through one owner. With no earlier database
						// object and procedures A, B, C read in that order, A gets
						// LoadPreviousObjectNames as its loader and B and C call A's
						// CallOnLoadItems.
						if (lFirstDatabaseObject == null)
						{
							lFirstDatabaseObject = lProcedureInfo;

							lProcedureInfo.PreviousNames.OnLoadItems = LoadPreviousObjectNames;
						}
						else
						{
							// Later procedures do not load previous names themselves; they go
							// through the first object's CallOnLoadItems.
							lProcedureInfo.PreviousNames.OwnerCallOnLoadItems = lFirstDatabaseObject.PreviousNames.CallOnLoadItems;
						}
					}
				}

				// For procedures the prepare pass only resolves preview fields.
				PrepareProcedures();
			}
			catch (Exception Ex)
			{
				ClearProcedures();

				throw (Ex);
			}
		}

		/// <summary>
		/// Metot nesnelerini yükler.
		/// </summary>
		public void PrepareProcedures()
		{
			// Throws at the first procedure whose nonzero PreviewFieldNo is not among its own
			// fields.
			foreach (CProcedureInfo lProcedureInfo in Procedures)
			{
				if (lProcedureInfo.GridInfo.PreviewFieldNo != 0)
				{
					lProcedureInfo.GridInfo.PreviewField = lProcedureInfo.GetByNo(lProcedureInfo.GridInfo.PreviewFieldNo);
					if (lProcedureInfo.GridInfo.PreviewField == null)
					{
						throw (new CProjectException("Metoda ait önizleme alanı bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "ProcedureName = " + lProcedureInfo.Name + Environment.NewLine + "PreviewFieldNo = " + lProcedureInfo.GridInfo.PreviewFieldNo));
					}
				}
			}
		}

		/// <summary>
		/// Metot grupları verilen veritabanı tablosundan okur.
		/// </summary>
		/// <param name="Sender">object</param>
		/// <param name="e">EventArgs</param>
		protected void LoadProcedureGroups(object Sender, EventArgs e)
		{
			System.Data.DataTable lTempData;
			CGroupInfo lGroupInfo;

			if (Loader == null)
				return;

			try
			{
				ClearProcedureGroups();

				using (lTempData = Loader.LoadProcedureGroups(No))
				{

					foreach (DataRowView lInx in lTempData.DefaultView)
					{
						lGroupInfo = new CGroupInfo();

						lGroupInfo.Groups = ProcedureGroups;
						lGroupInfo.LoadFromRow(lInx);

						ProcedureGroups.Add(lGroupInfo);
					}
				}

				// PrepareGroups is given CProcedureInfo as the item type, after all procedure
				// groups are added.
				CProjectInfoHelper.PrepareGroups(ProcedureGroups, typeof(CProcedureInfo));
			}
			catch (Exception Ex)
			{
				// The cleared group list leaves later procedure loads with a nonzero GroupNo
				// unable to find their group.
				ClearProcedureGroups();

				throw (Ex);
			}
		}

		/// <summary>
		/// SQL komutlarını beraberindeki parametreler ile birlikte verilen
		/// veritabanı tablosundan okur.
		/// </summary>
		/// <param name="Sender">object</param>
		/// <param name="e">EventArgs</param>
		protected void LoadSqlCommands(object Sender, EventArgs e)
		{
			System.Data.DataTable lTempData;
			CSqlCommandInfo lSqlCommandInfo;

			if (Loader == null)
				return;

			try
			{
				// Replaces any commands already held.
				ClearSqlCommands();

				using (lTempData = Loader.LoadSqlCommands(No))
				{

					foreach (DataRowView lInx in lTempData.DefaultView)
					{
						lSqlCommandInfo = new CSqlCommandInfo();

						lSqlCommandInfo.ProjectInfo = this;
						// Only the parameter callback is set; nothing read for a command is
						// resolved against groups, libraries or databases.
						lSqlCommandInfo.Parameters.OnLoadParameters = Loader.LoadSqlCommandParameters;

						lSqlCommandInfo.No = (int)(lInx["CommandNo"]);
						lSqlCommandInfo.Name = (string)(lInx["CommandName"]);
						lSqlCommandInfo.CulturalCaptions.Value = (string)(lInx["Caption"]);
						lSqlCommandInfo.CulturalExplanations.Value = (string)(lInx["Explanation"]);
						// ExecuteType is a byte column cast to CCommandExecuteType, as for
						// procedures.
						lSqlCommandInfo.ExecuteType = (CCommandExecuteType)(((byte)lInx["ExecuteType"]));
						lSqlCommandInfo.Command = (string)(lInx["Command"]);

						// SQL commands have no prepare pass; each is complete once added.
						SqlCommands.Add(lSqlCommandInfo);
					}
				}
			}
			catch (Exception Ex)
			{
				// A failing row clears every command read before it, so the list is left empty.
				ClearSqlCommands();

				throw (Ex);
			}
		}

		#endregion
	}
}
