/*
 * Describes one report, or one user report when UserReport is set. LoadFromRow fills its scalar
 * settings and resolves module and library numbers against the owning project. Load then fetches
 * the report bytes, the data objects and the parameters through Loader, or through DynamicLoader
 * for user reports. Data objects are expanded with the child tables of part tables, then linked to
 * their parents and children. Fields and parent field relations load through handlers on the first
 * data object, which the other objects forward to. GetAccessible works out a user's access level
 * from group-wide rights, then report-specific rights, then the project's right dependencies.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Framework.Utils;
using Framework.Project.Info.Security;

namespace Framework.Project.Info
{
    public class CReportInfo : CBaseReportInfo, IProjectContainer, IFilterPartInfoContainer, IAccessibleObject, ILoadableObject
    {
        #region Nitelikler

        protected CProjectInfo FProjectInfo = null;
        protected CGroupInfo FGroupInfo = null;
        protected CModuleInfo FModuleInfo = null;
        /// <summary>
        /// Zero means the report has no filter part; FFilterPartInfo caches the part resolved from
        /// this number.
        /// </summary>
        protected int FFilterPartNo = 0;
        protected CPartInfo FFilterPartInfo = null;
        protected bool FSkipFilterPart = false;
        protected bool FEnforceConstraints = true;
        protected bool FAccessible = false;
        /// <summary>
        /// Stays null until DataObjects is first read, and the Clear methods check for null so that
        /// clearing does not create the lists.
        /// </summary>
        protected CReportDataObjectInfoList FDataObjects = null;
        protected CParameterInfo FParameters = null;
        #endregion

        #region Constructors and Destructor

        public CReportInfo()
        {
            // Points the base class's report-loading hook at LoadReport; Load also calls
            // LoadReport directly.
            OnLoadReport = new EventHandler(LoadReport);
        }

        #endregion

        #region Properties

        public CProjectInfo ProjectInfo
        {
            get { return FProjectInfo; }
            set { FProjectInfo = value; }
        }

        /// <summary>
        /// Null when the report has no project; every load handler returns without doing anything
        /// unless both Loader and DynamicLoader are non-null.
        /// </summary>
        public CProjectLoaderBase Loader
        {
            get { if (ProjectInfo != null) return ProjectInfo.Loader; else return null; }
        }

        public CDynamicProjectLoaderBase DynamicLoader
        {
            get { if (ProjectInfo != null) return ProjectInfo.DynamicLoader; else return null; }
        }

        public CGroupInfo GroupInfo
        {
            get { return FGroupInfo; }
            set { FGroupInfo = value; }
        }

        public CModuleInfo ModuleInfo
        {
            get { return FModuleInfo; }
            set { FModuleInfo = value; }
        }

        public int FilterPartNo
        {
            get { return FFilterPartNo; }
            set { FFilterPartNo = value; }
        }

        public CPartInfo FilterPartInfo
        {
            get
            {
                // The part is resolved once, when a non-zero number is present and nothing is
                // cached. Changing FilterPartNo later does not refresh the cache unless
                // FilterPartInfo is also set to null, as Clear does.
                if ((FilterPartNo != 0) && (FFilterPartInfo == null))
                    FFilterPartInfo = CProjectInfoHelper.GetFilterPartInfo(ProjectInfo,
                        FilterPartNo, GetIdentifierMessage());
                return FFilterPartInfo;
            }
            set { FFilterPartInfo = value; }
        }

        public bool SkipFilterPart
        {
            get { return FSkipFilterPart; }
            set { FSkipFilterPart = value; }
        }

        public bool EnforceConstraints
        {
            get { return FEnforceConstraints; }
            set { FEnforceConstraints = value; }
        }

        public bool Accessible
        {
            get { return FAccessible; }
            set { FAccessible = value; }
        }

        public CReportDataObjectInfoList DataObjects
        {
            get
            {
                // The list is created with LoadReportDataObjects as its load handler; Parameters
                // below is built the same way with LoadReportParameters.
                if (FDataObjects == null)
                    FDataObjects = new CReportDataObjectInfoList(new EventHandler(LoadReportDataObjects));
                return FDataObjects;
            }
        }

        public CParameterInfo Parameters
        {
            get
            {
                if (FParameters == null)
                    FParameters = new CParameterInfo(new EventHandler(LoadReportParameters));
                return FParameters;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Used in every exception message of this class, so that a failure names the project, the
        /// user-report flag and the report; it needs a non-null ProjectInfo.
        /// </summary>
        public string GetIdentifierMessage()
        {
            return ProjectInfo.GetIdentifierMessage() + Environment.NewLine + @"UserReport = " + UserReport +
                   Environment.NewLine + @"ReportName = " + Name;
        }

        /// <summary>
        /// Loads the report bytes first, then the data objects, then the parameters. Data object
        /// fields and parent relations are not loaded here; they have their own handlers.
        /// </summary>
        public void Load()
        {
            LoadReport(this, EventArgs.Empty);
            DataObjects.Load();
            Parameters.Load();
        }

        /// <summary>
        /// Every column is cast directly, so a DBNull value in any of them throws
        /// InvalidCastException. UserReport is read here, so it must already hold its final value
        /// before these checks run.
        /// </summary>
        public override void LoadFromRow(DataRowView RowView)
        {
            base.LoadFromRow(RowView);
            No = (int) RowView["ReportNo"];
            Name = (string) RowView["ReportName"];
            CulturalCaptions.Value = (string) RowView["Caption"];
            CulturalExplanations.Value = (string) RowView["Explanation"];
            // The column holds a byte, and unboxing needs that exact type, so the value is unboxed
            // to byte first and then converted to the enum.
            ReportType = (CReportType) (byte) RowView["ReportType"];
            // Only non-user reports are tied to a module, and a ModuleNo of 0 means none; a
            // non-zero number that is not found throws.
            if ((!UserReport) && ((int) RowView["ModuleNo"] != 0))
            {
                ModuleInfo = ProjectInfo.Modules.GetByNo((int) RowView["ModuleNo"]);
                if (ModuleInfo == null)
                    throw new CProjectException(@"Rapora ait modül bulunamadı !" +
                                                Environment.NewLine + GetIdentifierMessage() +
                                                Environment.NewLine + @"ModuleNo = " + RowView["ModuleNo"]);
            }
            // The same pattern repeats for the four class infos: a library number of 0 leaves
            // LibraryInfo as it is, and a non-zero number that is not found throws. The class name
            // is assigned in both cases.
            if ((int) RowView["LibraryNo"] != 0)
            {
                ClassInfo.LibraryInfo = ProjectInfo.Libraries.GetByNo((int) RowView["LibraryNo"]);
                if (ClassInfo.LibraryInfo == null)
                    throw new CProjectException(@"Rapora ait kütüphane bulunamadı !" +
                                                Environment.NewLine + GetIdentifierMessage() +
                                                Environment.NewLine + @"LibraryNo = " + RowView["LibraryNo"]);
            }
            ClassInfo.ClassName = (string) RowView["ClassName"];
            if ((int) RowView["WebLibraryNo"] != 0)
            {
                WebClassInfo.LibraryInfo = ProjectInfo.Libraries.GetByNo((int) RowView["WebLibraryNo"]);
                if (WebClassInfo.LibraryInfo == null)
                    throw new CProjectException(@"Rapora ait web kütüphanesi bulunamadı !" +
                                                Environment.NewLine + GetIdentifierMessage() +
                                                Environment.NewLine + @"WebLibraryNo = " + RowView["WebLibraryNo"]);
            }
            WebClassInfo.ClassName = (string) RowView["WebClassName"];
            if ((int) RowView["ClientLibraryNo"] != 0)
            {
                ClientClassInfo.LibraryInfo = ProjectInfo.Libraries.GetByNo((int) RowView["ClientLibraryNo"]);
                if (ClientClassInfo.LibraryInfo == null)
                    throw new CProjectException(@"Rapora ait istemci kütüphane bulunamadı !" +
                                                Environment.NewLine + GetIdentifierMessage() +
                                                Environment.NewLine + @"ClientLibraryNo = " +
                                                RowView["ClientLibraryNo"]);
            }
            ClientClassInfo.ClassName = (string) RowView["ClientClassName"];
            if ((int) RowView["ServerLibraryNo"] != 0)
            {
                ServerClassInfo.LibraryInfo = ProjectInfo.Libraries.GetByNo((int) RowView["ServerLibraryNo"]);
                if (ServerClassInfo.LibraryInfo == null)
                    throw new CProjectException(@"Rapora ait sunucu kütüphane bulunamadı !" +
                                                Environment.NewLine + GetIdentifierMessage() +
                                                Environment.NewLine + @"ServerLibraryNo = " +
                                                RowView["ServerLibraryNo"]);
            }
            ServerClassInfo.ClassName = (string) RowView["ServerClassName"];
            EnforceConstraints = (bool) RowView["EnforceConstraints"];
            // For user reports this column is not read, so Accessible keeps its earlier value,
            // which is false on a new instance.
            if (!UserReport)
                Accessible = (bool) RowView["Accessible"];
            FilterPartNo = (int) RowView["FilterPartNo"];
            SkipFilterPart = (bool) RowView["SkipFilterPart"];
        }

        protected void LoadReport(Object Sender, EventArgs e)
        {
            // Returns early if the report content is already present, so repeated calls do not
            // reload it.
            if ((Loader == null) || (DynamicLoader == null)) return;
            if (!IsEmpty()) return;
            Report = (UserReport) ? 
                DynamicLoader.LoadUserReport(ProjectInfo.No, No) : Loader.LoadReport(ProjectInfo.No, No);
            // When the loader returns nothing, Report is set to a zero-length array instead.
            if (IsEmpty()) Report = new byte[0];
        }

        protected void LoadReportDataObjects(Object Sender, EventArgs e)
        {
            // Both loaders must exist even though only one of them is used, chosen by UserReport.
            if ((Loader == null) || (DynamicLoader == null)) return;
            try
            {
                // Any previous data objects are removed first, so a reload rebuilds the list from
                // scratch.
                ClearReportDataObjects();
                CReportDataObjectInfo MasterDataObjectInfo = null;
                using (DataTable Table =  (UserReport) ?
                    DynamicLoader.LoadUserReportDataObjects(ProjectInfo.No, No) : Loader.LoadReportDataObjects(ProjectInfo.No, No))
                    foreach (DataRowView RowView in Table.DefaultView)
                    {
                        CReportDataObjectInfo DataObjectInfo = new CReportDataObjectInfo();
                        // The index is the list count before the Add, so the third row gets
                        // ObjectIndex 2.
                        DataObjectInfo.ObjectIndex = DataObjects.Count;
                        DataObjectInfo.No = (int)RowView["DataObjectNo"];
                        DataObjectInfo.Name = (string)RowView["DataObjectName"];
                        DataObjectInfo.CulturalCaptions.Value = (string)RowView["Caption"];
                        DataObjectInfo.CulturalExplanations.Value = (string)RowView["Explanation"];
                        // The referenced object may belong to a different project, given by
                        // ObjectProjectNo, and is looked up there by type and number.
                        CProjectInfo _ProjectInfo = ProjectInfo.Projects.GetByNo((int)RowView["ObjectProjectNo"]);
                        DataObjectInfo.ObjectType = (CReportDataObjectType)(byte)RowView["ObjectType"];
                        DataObjectInfo.ObjectInfo = _ProjectInfo.GetObjectInfo(DataObjectInfo.ObjectType,
                            (int)RowView["ObjectNo"]);
                        if (DataObjectInfo.ObjectInfo == null) throw new CProjectException(@"Rapor veri nesnesi bulunamadı !" + 
                            Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + @"ObjectType = " + 
                            DataObjectInfo.ObjectType + Environment.NewLine + @"ObjectNo = " + RowView["ObjectNo"]);
                        DataObjectInfo.FilterText = (string)RowView["Filter"];
                        DataObjectInfo.ParentDataObjectNo = (int)RowView["ParentDataObjectNo"];
                        DataObjects.Add(DataObjectInfo);
                        // The first row becomes the master. Only its Fields and
                        // ParentDataObjectFieldRelations get the real load handlers. Every later
                        // object's lists forward their load request to the master's
                        // CallOnLoadItems, so the fields and relations of all objects load
                        // together in one pass.
                        if (MasterDataObjectInfo == null)
                        {
                            MasterDataObjectInfo = DataObjectInfo;
                            DataObjectInfo.Fields.OnLoadItems = new EventHandler(LoadReportDataObjectFields);
                            DataObjectInfo.ParentDataObjectFieldRelations.OnLoadItems = new EventHandler(
                                LoadParentReportDataObjectFieldRelations);
                        }
                        else
                        {
                            DataObjectInfo.Fields.OwnerCallOnLoadItems = new CNoParamDelegate(
                                MasterDataObjectInfo.Fields.CallOnLoadItems);
                            DataObjectInfo.ParentDataObjectFieldRelations.OwnerCallOnLoadItems = new CNoParamDelegate(
                                MasterDataObjectInfo.ParentDataObjectFieldRelations.CallOnLoadItems);
                        }
                    }
                // Runs only after all rows are added, because a ParentDataObjectNo may refer to a
                // row that comes later in the table.
                PrepareReportDataObjects();
            }
            catch (Exception _E)
            {
                // Clears the list before rethrowing so that no half-built list remains.
                ClearReportDataObjects();
                throw _E;
            }
        }

        /// <summary>
        /// Works in three passes. First, each part-table object is expanded with generated objects
        /// for its child tables. Second, every object's FilterText is parsed and its parent is
        /// looked up by number, which includes the generated objects. Third, ChildDataObjects is
        /// filled by comparing every pair of objects, so n objects take n² checks.
        /// </summary>
        protected void PrepareReportDataObjects()
        {
            foreach (CReportDataObjectInfo DataObjectInfo in DataObjects.List)
                if (DataObjectInfo.ObjectInfo is CPartTableInfo)
                    PrepareReportPartDataObjects(DataObjectInfo, DataObjectInfo.ObjectInfo as CPartTableInfo);
            foreach (CReportDataObjectInfo DataObjectInfo in DataObjects)
            {
                Exception _Exception = null;
                // A filter that cannot be parsed aborts the whole load, and the parser's exception
                // is kept as the inner exception.
                if (!DataObjectInfo.Filter.TryParse(DataObjectInfo.FilterText, ref _Exception))
                    throw new CProjectException(@"Rapor veri nesnesi filtresi parse edilemedi !" + 
                        Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + @"DataObjectName = " + 
                        DataObjectInfo.Name + Environment.NewLine + DataObjectInfo.FilterText, _Exception);
                if (DataObjectInfo.ParentDataObjectNo != 0)
                {
                    DataObjectInfo.ParentDataObjectInfo = DataObjects.GetByNo(DataObjectInfo.ParentDataObjectNo);
                    if (DataObjectInfo.ParentDataObjectInfo == null)
                        throw new CProjectException(@"Üst " + ((UserReport) ? @"kullanıcı " : "") + 
                            @"rapor veri nesnesi bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + 
                            Environment.NewLine + @"DataObjectName = " + DataObjectInfo.Name + Environment.NewLine + 
                            @"ParentDataObjectNo = " + DataObjectInfo.ParentDataObjectNo);
                }
            }
            foreach (CReportDataObjectInfo MasterDataObjectInfo in DataObjects)
                foreach (CReportDataObjectInfo DataObjectInfo in DataObjects)
                    if (MasterDataObjectInfo == DataObjectInfo.ParentDataObjectInfo)
                        MasterDataObjectInfo.ChildDataObjects.Add(DataObjectInfo);
        }

        /// <summary>
        /// Walks the table tree depth-first and appends one data object per child table. Each new
        /// object gets the current maximum No plus one and a unique name based on the table name.
        /// For example, if the highest No is 5 and the table has child A (with its own child A1)
        /// and child B, they get A=6, A1=7 and B=8. Each generated object's parent number is the
        /// object it was expanded from.
        /// </summary>
        protected void PrepareReportPartDataObjects(CReportDataObjectInfo ObjectInfo, CPartTableInfo TableInfo)
        {
            foreach (CPartTableInfo ChildTableInfo in TableInfo.ChildTables)
            {
                CReportDataObjectInfo DataObjectInfo = new CReportDataObjectInfo();
                DataObjectInfo.ObjectIndex = DataObjects.Count;
                DataObjectInfo.No = DataObjects.GetMaxNumber() + 1;
                DataObjectInfo.Name = DataObjects.GetNewName(ChildTableInfo.Name);
                DataObjectInfo.CulturalCaptions.Value = ChildTableInfo.CulturalCaptions.Value;
                DataObjectInfo.CulturalExplanations.Value = ChildTableInfo.CulturalExplanations.Value;
                DataObjectInfo.ObjectType = CReportDataObjectType.Part;
                DataObjectInfo.ObjectInfo = ChildTableInfo;
                DataObjectInfo.FilterText = ChildTableInfo.FilterText;
                DataObjectInfo.ParentDataObjectNo = ObjectInfo.No;
                // Generated objects forward their field and relation loads to the first data
                // object, like the non-master rows in LoadReportDataObjects.
                DataObjectInfo.Fields.OwnerCallOnLoadItems = new CNoParamDelegate(DataObjects[0].Fields.CallOnLoadItems);
                DataObjectInfo.ParentDataObjectFieldRelations.OwnerCallOnLoadItems = new CNoParamDelegate(
                    DataObjects[0].ParentDataObjectFieldRelations.CallOnLoadItems);
                DataObjects.Add(DataObjectInfo);
                if (ChildTableInfo.ChildTables.Count > 0)
                    PrepareReportPartDataObjects(DataObjectInfo, ChildTableInfo);
            }
        }

        /// <summary>
        /// One table holds the fields of every data object in the report. Each row names a data
        /// object by number and a field number inside that object's ObjectInfo, and an unknown
        /// object or field aborts the load. Afterwards, PrepareReportDataObjectFields adds the
        /// fields that relations need. On failure, the fields of all objects are cleared.
        /// </summary>
        protected void LoadReportDataObjectFields(Object Sender, EventArgs e)
        {
            if ((Loader == null) || (DynamicLoader == null)) return;
            try
            {
                ClearReportDataObjectFields();
                using (DataTable Table = (UserReport) ?
                    DynamicLoader.LoadUserReportDataObjectFields(ProjectInfo.No, No) : Loader.LoadReportDataObjectFields(ProjectInfo.No, No))
                    foreach (DataRowView RowView in Table.DefaultView)
                    {
                        CReportDataObjectInfo ObjectInfo = DataObjects.GetByNo((int)RowView["DataObjectNo"]);
                        if (ObjectInfo == null) throw new CProjectException(@"Rapor alanının ait olduğu rapor veri nesnesi bulunamadı !" +
                            Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + @"DataObjectNo = " + RowView["DataObjectNo"]);
                        CFieldInfo FieldInfo = ObjectInfo.ObjectInfo.GetByNo((int)RowView["FieldNo"]);
                        if (FieldInfo == null) throw new CProjectException(@"Rapor alanı bulunamadı !" + Environment.NewLine + GetIdentifierMessage() +
                            Environment.NewLine + @"DataObjectName = " + ObjectInfo.Name + Environment.NewLine + @"FieldNo = " + RowView["FieldNo"]);
                        ObjectInfo.Fields.Add(FieldInfo);
                    }
                PrepareReportDataObjectFields();
            }
            catch (Exception _E)
            {
                ClearReportDataObjectFields();
                throw _E;
            }
        }

        /// <summary>
        /// Only objects with at least one listed field are extended. Each gains the
        /// RelationedFields of its own ParentObjectFieldRelations and the RelationFields of each
        /// child's relations, with duplicates skipped. Objects that have no listed fields stay
        /// empty.
        /// </summary>
        protected void PrepareReportDataObjectFields()
        {
            foreach (CReportDataObjectInfo ObjectInfo in DataObjects)
                if (ObjectInfo.Fields.Count > 0)
                {
                    ObjectInfo.Fields.AddRangeIfNotContains(ObjectInfo.ParentObjectFieldRelations.RelationedFields);
                    foreach (CReportDataObjectInfo ChildDataObjectInfo in ObjectInfo.ChildDataObjects)
                        ObjectInfo.Fields.AddRangeIfNotContains(ChildDataObjectInfo.ParentObjectFieldRelations.RelationFields);
                }
        }

        /// <summary>
        /// Needs the data objects to be loaded and their parents linked, because each row checks
        /// ParentDataObjectInfo. The relationed field is looked up in the object's own ObjectInfo,
        /// and the relation field is looked up in the parent's ObjectInfo. Relations derived from
        /// part tables are added after the stored rows.
        /// </summary>
        protected void LoadParentReportDataObjectFieldRelations(Object Sender, EventArgs e)
        {
            if ((Loader == null) || (DynamicLoader == null)) return;
            try
            {
                ClearParentReportDataObjectFieldRelations();
                using (DataTable Table = (UserReport) ?
                    DynamicLoader.LoadParentUserReportDataObjectFieldRelations(ProjectInfo.No, No) : Loader.LoadParentReportDataObjectFieldRelations(ProjectInfo.No, No))
                    foreach (DataRowView RowView in Table.DefaultView)
                    {
                        CReportDataObjectInfo ObjectInfo = DataObjects.GetByNo((int)RowView["DataObjectNo"]);
                        if (ObjectInfo == null) throw new CProjectException(@"Üst rapor veri nesnesi alan bağlantısının ait olduğu rapor veri nesnesi bulunamadı !" +
                            Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + @"DataObjectNo = " + RowView["DataObjectNo"]);
                        if (ObjectInfo.ParentDataObjectInfo == null) throw new CProjectException(@"Üst rapor veri nesnesi alan bağlantısının üst veri nesnesi bulunamadı !" +
                            Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + @"DataObjectNo = " + RowView["DataObjectNo"]);
                        CParentReportDataObjectFieldRelationInfo ParentDataObjectFieldRelationInfo = 
                            new CParentReportDataObjectFieldRelationInfo(ObjectInfo.ParentDataObjectFieldRelations);
                        ParentDataObjectFieldRelationInfo.RelationedFieldInfo = ObjectInfo.ObjectInfo.GetByNo((int)RowView["RelationedFieldNo"]);
                        if (ParentDataObjectFieldRelationInfo.RelationedFieldInfo == null) throw new CProjectException(@"Üst rapor veri nesnesi alan bağlantısına ait bağlantılı alan bulunamadı !" +
                            Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + @"DataObjectName = " + ObjectInfo.Name + Environment.NewLine + @"RelationedFieldNo = " + RowView["RelationedFieldNo"]);
                        ParentDataObjectFieldRelationInfo.RelationFieldInfo = ObjectInfo.ParentDataObjectInfo.ObjectInfo.GetByNo((int)RowView["RelationFieldNo"]);
                        if (ParentDataObjectFieldRelationInfo.RelationFieldInfo == null) throw new CProjectException(@"Üst rapor veri nesnesi alan bağlantısına ait bağlantı alanı bulunamadı !" +
                            Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + @"DataObjectName = " + ObjectInfo.Name + Environment.NewLine + @"RelationFieldNo = " + RowView["RelationFieldNo"]);
                        ObjectInfo.ParentDataObjectFieldRelations.Add(ParentDataObjectFieldRelationInfo);
                    }
                PrepareParentReportDataObjectFieldRelations();
            }
            catch (Exception _E)
            {
                ClearParentReportDataObjectFieldRelations();
                throw _E;
            }
        }

        /// <summary>
        /// For each part-table object that has both a parent data object and a parent table, every
        /// table-level parent field relation is copied into the data object's relation list.
        /// Generated objects are included, since their parents are set during preparation.
        /// </summary>
        protected void PrepareParentReportDataObjectFieldRelations()
        {
            foreach (CReportDataObjectInfo ObjectInfo in DataObjects)
                if ((ObjectInfo.ObjectInfo is CPartTableInfo) && (ObjectInfo.ParentDataObjectInfo != null))
                {
                    CPartTableInfo TableInfo = ObjectInfo.ObjectInfo as CPartTableInfo;
                    if (TableInfo.ParentTableInfo != null)
                        foreach (CParentTableFieldRelationInfo ParentTableFieldRelationInfo in 
                            TableInfo.ParentTableFieldRelations)
                        {
                            CParentReportDataObjectFieldRelationInfo ParentDataObjectFieldRelationInfo = 
                                new CParentReportDataObjectFieldRelationInfo(ObjectInfo.ParentDataObjectFieldRelations);
                            ParentDataObjectFieldRelationInfo.RelationedFieldInfo = ParentTableFieldRelationInfo.RelationedFieldInfo;
                            ParentDataObjectFieldRelationInfo.RelationFieldInfo = ParentTableFieldRelationInfo.RelationFieldInfo;
                            ObjectInfo.ParentDataObjectFieldRelations.Add(ParentDataObjectFieldRelationInfo);
                        }
                }
        }

        protected void LoadReportParameters(Object Sender, EventArgs e)
        {
            if ((Loader == null) || (DynamicLoader == null)) return;
            try
            {
                ClearReportParameters();
                using (DataTable Table = (UserReport) ?
                    DynamicLoader.LoadUserReportParameters(ProjectInfo.No, No) : Loader.LoadReportParameters(ProjectInfo.No, No))
                    foreach (DataRowView RowView in Table.DefaultView)
                    {
                        CParameterItemInfo ParameterInfo = new CParameterItemInfo();
                        ParameterInfo.ParameterInfo = Parameters;
                        ParameterInfo.No = (int)RowView["ParameterNo"];
                        ParameterInfo.Name = (string)RowView["ParameterName"];
                        ParameterInfo.CulturalCaptions.Value = (string)RowView["Caption"];
                        ParameterInfo.CulturalExplanations.Value = (string)RowView["Explanation"];
                        ParameterInfo.DataType = (CDataType)(byte)RowView["DataType"];
                        ParameterInfo.DataSize = (int)RowView["DataSize"];
                        ParameterInfo.ValueType = (CParameterValueType)(byte)RowView["ValueType"];
                        // An empty DefaultValue leaves the default unset instead of parsing an
                        // empty string.
                        if (!String.IsNullOrEmpty((string)RowView["DefaultValue"])) ParameterInfo.SetDefaultValue((string)RowView["DefaultValue"]);
                        // A ConstantNo of 0 means no constant; a non-zero number that is not found
                        // throws.
                        if ((int)RowView["ConstantNo"] != 0)
                        {
                            ParameterInfo.ConstantInfo = ProjectInfo.Constants.GetByNo((int)RowView["ConstantNo"]);
                            if (ParameterInfo.ConstantInfo == null) throw new CProjectException(@"Rapor parametresine ait sabit bulunamadı !" + Environment.NewLine +
                                GetIdentifierMessage() + Environment.NewLine + @"ParameterName = " + ParameterInfo.Name + Environment.NewLine +
                                @"ConstantNo = " + RowView["ConstantNo"]);
                        }
                        ParameterInfo.DisplayWidth = (int)RowView["DisplayWidth"];
                        ParameterInfo.Required = (CRequirementType)(byte)RowView["Required"];
                        ParameterInfo.Active = (bool)RowView["Active"];
                        ParameterInfo.CanBePassive = (bool)RowView["CanBePassive"]; 
                    }
            }
            catch (Exception _E)
            {
                ClearReportParameters();
                throw _E;
            }
        }

        /// <summary>
        /// Resets the filter part number to 0 and drops its cached part, so the FilterPartInfo
        /// getter then returns null. It empties the existing data-object and parameter lists
        /// instead of discarding them.
        /// </summary>
        public override void Clear()
        {
            base.Clear();
            FilterPartNo = 0;
            FilterPartInfo = null;
            SkipFilterPart = false;
            ClearReportDataObjects();
            ClearReportParameters();
        }

        public void ClearReportDataObjects()
        {
            if (FDataObjects != null)
                FDataObjects.Clear();
        }

        public void ClearReportDataObjectFields()
        {
            if (FDataObjects != null)
                foreach (CReportDataObjectInfo ObjectInfo in FDataObjects.List)
                    ObjectInfo.ClearFields();
        }

        public void ClearParentReportDataObjectFieldRelations()
        {
            if (FDataObjects != null)
                foreach (CReportDataObjectInfo ObjectInfo in FDataObjects.List)
                    ObjectInfo.ClearParentDataObjectFieldRelations();
        }

        public void ClearReportParameters()
        {
            if (FParameters != null)
                FParameters.Clear();
        }

        /// <summary>
        /// True when the first data object is the part's main table and the report has one data
        /// object per part table. For example, a part with 3 tables matches a report whose master
        /// is the main table and which has 3 data objects. An empty list gives false.
        /// </summary>
        public bool IsPartReport(CPartInfo PartInfo)
        {
            return (DataObjects.Count > 0) &&
                (DataObjects[0].ObjectInfo == PartInfo.MainTableInfo) &&
                (DataObjects.Count == PartInfo.Tables.Count);
        }

        /// <summary>
        /// Starts from the user's default access. The first pass folds in each group's level for
        /// reports or for user reports through CompareAccessible. Find is false for the first group
        /// and true afterwards, and Preferred only ever changes from false to true. If the user has
        /// groups, a second pass restarts Find and Preferred and folds in report-specific rights
        /// that target this report and suit the company and period. If no group or no matching
        /// right was found, the result comes from the project's right dependencies, starting from
        /// the access reached so far.
        /// </summary>
        public CObjectAccessible GetAccessible(CUserInfo UserInfo, CCompanyInfo CompanyInfo, CPeriodInfo PeriodInfo, Boolean ForUserAccess)
        {
            CObjectAccessible Accessible = UserInfo.DefaultObjectAccessible;
            Boolean Find = false, Preferred = false;
            foreach (CUserGroupRightInfo GroupInfo in UserInfo.Groups)
            {
                // For a user report, !UserReport fails, so only the second branch can apply; for
                // other reports, only the first can.
                if ((!UserReport) && (CProjectInfoHelper.CompareAccessible(UserInfo.AuthorityPriority,
                    GroupInfo.GroupInfo.ReportsAccessible, Accessible, GroupInfo.Preferred, Preferred, Find)))
                {
                    Accessible = GroupInfo.GroupInfo.ReportsAccessible;
                    if (GroupInfo.Preferred) Preferred = GroupInfo.Preferred;
                }
                else if ((UserReport) && (CProjectInfoHelper.CompareAccessible(UserInfo.AuthorityPriority,
                    GroupInfo.GroupInfo.UserReportsAccessible, Accessible, GroupInfo.Preferred, Preferred, Find)))
                {
                    Accessible = GroupInfo.GroupInfo.UserReportsAccessible;
                    if (GroupInfo.Preferred) Preferred = GroupInfo.Preferred;
                }
                Find = true;
            }
            if (Find)
            {
                Find = false;
                Preferred = false;
                foreach (CUserGroupRightInfo GroupInfo in UserInfo.Groups)
                    foreach (CReportRightInfo ReportRightInfo in (!UserReport) ? GroupInfo.GroupInfo.ReportRights : GroupInfo.GroupInfo.UserReportRights)
                        if ((ReportRightInfo.ObjectInfo == this) && (ReportRightInfo.IsSuitable(CompanyInfo, PeriodInfo)))
                        {
                            if (CProjectInfoHelper.CompareAccessible(UserInfo.AuthorityPriority,
                                ReportRightInfo.Accessible, Accessible, GroupInfo.Preferred, Preferred, Find))
                            {
                                Accessible = ReportRightInfo.Accessible;
                                if (GroupInfo.Preferred) Preferred = GroupInfo.Preferred;
                            }
                            Find = true;
                        }
            }
            // Reached both when the user has no groups and when the groups have no suitable right
            // for this report.
            if (!Find)
                Accessible = ProjectInfo.RightDependencies.GetAcessible(this, UserInfo, CompanyInfo, PeriodInfo,
                    Accessible, ForUserAccess, ref Find);
            return Accessible;
        }
        #endregion
    }
}
