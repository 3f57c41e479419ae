/*
 * Holds the description of one part and fills it on demand from the project's loader, one loader
 * call per kind of detail. Each collection property creates its list lazily with a Load* callback.
 * That callback reads rows for all tables or forms of the part at once, resolves each row's
 * numbers against objects already loaded, throws CProjectException when a reference is missing,
 * and clears what it filled before rethrowing. Nested lists after the first are pointed at the
 * first sibling's list, so one loader call serves all siblings. Clear* methods empty the levels
 * deepest first, and GetAccessLevel works out a user's rights for the part.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using Framework.Utils;
using Framework.Globalization;
using Framework.Serialization;
using Framework.Data;
using Framework.Project.Info.Security;

namespace Framework.Project.Info
{
    // Bölüm (Ana pencere) Bilgileri
    public class CPartInfo: CExplanationedObject, IFilterPartInfoContainer, IAccessibleObject, ILoadableObject, ICompileableObject, IProjectContainer, INumberedObject, INamedObject
    {
        //---------
        // Proje //
        //---------
        
        // Proje bilgisi
        protected CProjectInfo FProjectInfo = null;

        //-----------
        // Tablolar //
        //-----------
        
        // Tablolar
        protected CPartTableInfoList FTables = null;

        // Ana tablo no
        protected int FMainTableNo = 0;

        // Ana tablo bilgisi
        protected CPartTableInfo FMainTableInfo = null;

        //-------------------
        // Kütük bölümüne //
        // ait kodlamalar //
        //-------------------

        // Grup bilgisi
        protected CGroupInfo FGroupInfo = null;

        // Modül bilgisi
        protected CModuleInfo FModuleInfo = null;

        // İstemci sınıf bilgileri
        protected CClassInfo FClientClassInfo = null;

        // Sunucu sınıf bilgileri
        protected CClassInfo FServerClassInfo = null;

        // İstemci kayıt listesi sınıf bilgileri
        protected CClassInfo FRecordListClientClassInfo = null;

        // Sunucu kayıt listesi sınıf bilgileri
        protected CClassInfo FRecordListServerClassInfo = null;

        // Sunucu kayıt listesi sınıf adı
        protected string FRecordListServerClassName = null;

        //------------------------
        // Önbellek kullanma süresi
        protected int FCachingDuration = 0;

        //----------
        // Komutlar //
        //----------
        
        // Komutlar
        protected CNamedObjectList<CPartCommandInfo> FCommands = null;

        //--------------------
        // Alt Bölümler //
        //--------------------

        // Alt bölümler //
        protected CChildObjectInfoList<CPartChildObjectInfo> FChildObjects = null;

        //--------------------
        // Erişim ağaçları //
        //--------------------

        // Erişim ağaçları //
        protected CArrivalTreeInfoList<CPartArrivalTreeItemObjectType> FArrivalTrees = null;

        //---------
        // Erişim //
        //---------

        // Yetkili
        protected bool FAccessible = false;

        //--------------------------------
        // Aktif kayıtlar kullanılabilir //
        //--------------------------------

        // Aktif kayıtlar kullanılabilir
        protected bool FActiveRecordsEnabled = false;
        
        //------------
        // Form bilgi //
        //------------
        
        // Pencere bilgisi
        protected CFormInfo<CPartRecordListFormBarManagerItems, CToolbarInfo<CArrivalTreeInfo<CPartArrivalTreeItemObjectType>, CPartArrivalTreeItemObjectType>, CArrivalTreeInfo<CPartArrivalTreeItemObjectType>, CPartArrivalTreeItemObjectType> FFormInfo = null;

        // Pencereler
        protected CPartFormInfoList FForms = null;

        //------------
        // Izgara bilgi //
        //------------
        
        // Izgara bilgisi
        protected CGridInfo FGridInfo = null;

        //----------
        // Filtre //
        //----------
        
        // Filtre bölüm no
        protected int FFilterPartNo = 0;

        // Filtre bölüm bilgisi
        protected CPartInfo FFilterPartInfo = null;

        // Filtre bölüm atla
        protected bool FSkipFilterPart = false;

        //---------
        // Rapor //
        //---------

        // Tek kayıt raporları
        protected CDataObjectReportContainer FSingleRecordReports = null;
        
        // Raporlar
        protected CDataObjectReportContainer FReports = null;
        
        //--------
        // Betik //
        //--------
        
        // Betik nesnesi
        protected object FScriptObject = null;

        // Yapıcı metot
        public CPartInfo()
        {
            // İstemci sınıf bilgisi nesnesini oluştur
            FClientClassInfo = new CClassInfo();

            // Sunucu sınıf bilgisi nesnesini oluştur
            FServerClassInfo = new CClassInfo();

            // İstemci kayıt listesi sınıf bilgisi nesnesini oluştur
            FRecordListClientClassInfo = new CClassInfo();

            // Sunucu kayıt listesi sınıf bilgisi nesnesini oluştur
            FRecordListServerClassInfo = new CClassInfo();

            // Pencere bilgi nesnesini oluştur
            FFormInfo = new CFormInfo<CPartRecordListFormBarManagerItems, CToolbarInfo<CArrivalTreeInfo<CPartArrivalTreeItemObjectType>, CPartArrivalTreeItemObjectType>, CArrivalTreeInfo<CPartArrivalTreeItemObjectType>, CPartArrivalTreeItemObjectType>(this, LoadToolbars);

            // Izgara bilgi nesnesini oluştur
            FGridInfo = new CGridInfo();
        }

        // Yükleyici
        public CProjectLoaderBase Loader
        {
            // Returns null when no project is attached. Every Load* method checks this first and
            // returns without touching its list, so a part without a project reads as empty
            // collections and raises no error.
            get
            {
                if (ProjectInfo != null)
                    return ProjectInfo.Loader;
                return null;
            }
        }

        // Proje bilgisi
        public CProjectInfo ProjectInfo
        {
            get
            {
                return FProjectInfo;
            }
            // Set this before reading any collection: every loader call passes ProjectInfo.No,
            // Loader comes from the project, and cross-project lookups start from this project's
            // collection.
            set
            {
                FProjectInfo = value;
            }
        }

        // Tablolar
        public CPartTableInfoList Tables
        {
            get
            {
                // The list is created on first read with LoadTables as its fill routine, so
                // constructing a part or reading this property issues no query by itself. The rows
                // arrive only when the list's load is triggered, as MainTableInfo does through
                // CallOnLoadItems.
                if (FTables == null)
                    FTables = new CPartTableInfoList(LoadTables);
                return FTables;
            }
        }

        // Ana tablo no
        public int MainTableNo
        {
            get
            {
                return FMainTableNo;
            }
            // Must hold the intended table number before the tables load. PrepareTables picks
            // FMainTableInfo by comparing this value with each part table's No, and a later change
            // is not seen until the tables are loaded again.
            set
            {
                FMainTableNo = value;
            }
        }

        // Ana tablo bilgisi
        public CPartTableInfo MainTableInfo
        {
            get
            {
                // Forces the tables to load first, because FMainTableInfo is assigned only inside
                // PrepareTables, which runs at the end of LoadTables. Without this call the getter
                // would return null for a part whose tables were never read.
                Tables.CallOnLoadItems();
                // Reads the field under the table list's SyncRoot, the lock object the list
                // exposes, so the read is ordered with any code that fills the list while holding
                // that lock.
                lock (Tables.SyncRoot)
                {
                    return FMainTableInfo;
                }
            }
        }

        // Grup bilgisi
        public CGroupInfo GroupInfo
        {
            get
            {
                return FGroupInfo;
            }
            set
            {
                FGroupInfo = value;
            }
        }

        // Modül bilgisi
        public CModuleInfo ModuleInfo
        {
            get
            {
                return FModuleInfo;
            }
            set
            {
                FModuleInfo = value;
            }
        }

        // İstemci sınıf bilgileri
        public CClassInfo ClientClassInfo
        {
            get
            {
                return FClientClassInfo;
            }
        }

        // Sunucu sınıf bilgileri
        public CClassInfo ServerClassInfo
        {
            get
            {
                return FServerClassInfo;
            }
        }

        // İstemci kayıt listesi sınıf bilgileri
        public CClassInfo RecordListClientClassInfo
        {
            get
            {
                return FRecordListClientClassInfo;
            }
        }

        // Sunucu kayıt listesi sınıf bilgileri
        public CClassInfo RecordListServerClassInfo
        {
            get
            {
                return FRecordListServerClassInfo;
            }
        }

        // Önbellek kullanma süresi
        public int CachingDuration
        {
            get
            {
                return FCachingDuration;
            }
            set
            {
                FCachingDuration = value;
            }
        }
        
        // Yetkili
        public bool Accessible
        {
            get
            {
                return FAccessible;
            }
            set
            {
                FAccessible = value;
            }
        }

        // Aktif kayıtlar kullanılabilir
        public bool ActiveRecordsEnabled
        {
            get
            {
                return FActiveRecordsEnabled;
            }
            set
            {
                FActiveRecordsEnabled = value;
            }
        }
        
        // Komutlar
        public CNamedObjectList<CPartCommandInfo> Commands
        {
            get
            {
                // Created on first read with LoadCommands as its fill routine; until its load is
                // triggered the list is empty and no command rows are queried.
                if (FCommands == null)
                    FCommands = new CNamedObjectList<CPartCommandInfo>(LoadCommands);
                return FCommands;
            }
        }

        // Alt Bölümler //
        public CChildObjectInfoList<CPartChildObjectInfo> ChildObjects
        {
            get
            {
                // Created lazily with LoadChildObjects as its fill routine. IsUsedAsChildObject
                // reads this property on every part of the project, so calling it creates this
                // list on each of them.
                if (FChildObjects == null)
                    FChildObjects = new CChildObjectInfoList<CPartChildObjectInfo>(LoadChildObjects);
                return FChildObjects;
            }
        }

        // Erişim ağaçları //
        public CArrivalTreeInfoList<CPartArrivalTreeItemObjectType> ArrivalTrees
        {
            get
            {
                // Created lazily with LoadArrivalTrees as its fill routine. Toolbars, forms and
                // arrival tree items resolve tree numbers against this list, so it has to be
                // fillable before those are loaded.
                if (FArrivalTrees == null)
                    FArrivalTrees = new CArrivalTreeInfoList<CPartArrivalTreeItemObjectType>(LoadArrivalTrees);
                return FArrivalTrees;
            }
        }
        
        // Pencere bilgisi
        public CFormInfo<CPartRecordListFormBarManagerItems, CToolbarInfo<CArrivalTreeInfo<CPartArrivalTreeItemObjectType>, CPartArrivalTreeItemObjectType>, CArrivalTreeInfo<CPartArrivalTreeItemObjectType>, CPartArrivalTreeItemObjectType> FormInfo
        {
            get
            {
                return FFormInfo;
            }
        }

        // Izgara bilgisi
        public CGridInfo GridInfo
        {
            get
            {
                return FGridInfo;
            }
        }

        // Filtre bölüm no
        public int FilterPartNo
        {
            get
            {
                return FFilterPartNo;
            }
            set
            {
                FFilterPartNo = value;
            }
        }

        // Filtre bölüm bilgisi
        public CPartInfo FilterPartInfo
        {
            get
            {
                // Resolved once and cached. A nonzero FilterPartNo with nothing cached asks
                // CProjectInfoHelper for that part and passes this part's identifier text for
                // error messages. When FilterPartNo is 0 the getter returns whatever the setter
                // stored, which is null by default.
                if (FilterPartNo != 0 && FFilterPartInfo == null)
                    FFilterPartInfo = CProjectInfoHelper.GetFilterPartInfo(ProjectInfo, FilterPartNo, GetIdentifierMessage());
                return FFilterPartInfo;
            }
            // A value set here is returned as is, even if it names a different part than
            // FilterPartNo. Setting null while FilterPartNo is nonzero makes the next read resolve
            // the part again.
            set
            {
                FFilterPartInfo = value;
            }
        }

        // Filtre bölüm atla
        public bool SkipFilterPart
        {
            get
            {
                return FSkipFilterPart;
            }
            set
            {
                FSkipFilterPart = value;
            }
        }
        
        // Pencereler
        public CPartFormInfoList Forms
        {
            get
            {
                // Created lazily with LoadForms as its fill routine. Record type forms, form
                // buttons and every form sub-list look up forms by number in this list.
                if (FForms == null)
                    FForms = new CPartFormInfoList(LoadForms);
                return FForms;
            }
        }
        
        // Tek kayıt raporları
        public CDataObjectReportContainer SingleRecordReports
        {
            get
            {
                if (FSingleRecordReports == null)
                {
                    // Built on first read with no owner and bound to whatever MainTableInfo
                    // returns at that moment, which forces the tables to load. The container is
                    // not rebound here if the tables are reloaded later.
                    FSingleRecordReports = new CDataObjectReportContainer(null, CReportableObjectType.SingleRecordPart);
                    FSingleRecordReports.ObjectInfo = MainTableInfo;
                }
                return FSingleRecordReports;
            }
        }

        // Raporlar
        public CDataObjectReportContainer Reports
        {
            get
            {
                if (FReports == null)
                {
                    // Same lazy pattern as SingleRecordReports, but with the Part report kind.
                    // Reading it also forces the tables to load so that the main table can be
                    // attached.
                    FReports = new CDataObjectReportContainer(null, CReportableObjectType.Part);
                    FReports.ObjectInfo = MainTableInfo;
                }
                return FReports;
            }
        }
        
        public bool IsReady
        {
            get
            {
                // True only when the tables have loaded, the table named by MainTableNo was found
                // among them, and at least one table exists. The non-short-circuit & also
                // evaluates Tables.Count when MainTableInfo is null.
                return (MainTableInfo != null) & (Tables.Count > 0);
            }
        }
        
        public bool IsActiveUsersOrAuditDatas
        {
            get
            {
                // Compares by reference with the two parts that the project collection designates.
                // The result is false when the part has no project or the project has no
                // collection.
                return ((ProjectInfo != null) && (ProjectInfo.Projects != null)) && ((ProjectInfo.Projects.ActiveUsersPart == this) || (ProjectInfo.Projects.AuditDatasPart == this));
            }
        }
        
        // Betik nesnesi adı
        public string AssemblyName
        {
            get
            {
                // Joins the project name prefix from CProjectInfoHelper with this part's ToString
                // text to name the script assembly.
                return CProjectInfoHelper.GetProjectNamePrefix(this) + ToString();
            }
        }
		
		// Derlenmiş kod
        public byte[] Assembly
        {
            get
            {
                // FScriptObject holds either the compiled bytes or, after ScriptClass has run, the
                // Type built from them. This getter returns the bytes only while the field still
                // holds a byte array, and null once it has been replaced.
                return FScriptObject as byte[];
            }
            set
            {
                FScriptObject = value;
            }
        }

        // Betik sınıfı
        public Type ScriptClass
        {
            get
            {
                // Turns the stored bytes into the script Type on the first read and overwrites
                // FScriptObject with it. After that, Assembly reads null and the conversion is not
                // repeated.
                if (Assembly != null)
                    FScriptObject = CScriptHelper.GetScriptClass(this, Assembly);
                // The Type is handed out only while the project collection is in the Default
                // state. In any other state callers get null, even though the conversion above has
                // already replaced the bytes.
                if (ProjectInfo.Projects.State == CProjectInfoState.Default)
                    return FScriptObject as Type;
                return null;
            }
        }
        
        // Kod üret
        public string GetScript()
        {
            // Concatenates generated code from tables, forms, child objects and arrival trees, in
            // that fixed order. Reading each collection can trigger its load, so calling this on
            // an unloaded part runs those queries first. A part with no entries yields an empty
            // string.
            string Result = "";
            
            foreach (CPartTableInfo TableInfo in Tables)
            {
                Result += TableInfo.GetScript();
            }
            
            foreach (CPartFormInfo FormInfo in Forms)
            {
                Result += FormInfo.GetScript();
            }
            
            foreach (CPartChildObjectInfo ChildObjectInfo in ChildObjects)
            {
                Result += ChildObjectInfo.GetScript();
            }
            
            foreach (CArrivalTreeInfo<CPartArrivalTreeItemObjectType> ArrivalTreeInfo in ArrivalTrees)
            {
                Result += ArrivalTreeInfo.GetScript();
            }

            return Result;
        }

        // Derle
        public void Compile()
        {
            // Hands the whole generated text for this part to the project's compiler. GetScript
            // gathers code from every collection first, so the tables, forms, child objects and
            // arrival trees are read before compilation starts.
            ProjectInfo.Compile(this, GetScript());
        }

        public bool IsUsedAsChildObject()
        {
            // Scans every part of the project, this one included, and reports whether any of them
            // lists this part's main table among its child objects. Reading ChildObjects on each
            // part creates and can load those lists as a side effect.
            foreach (CPartInfo PartInfo in ProjectInfo.Parts)
            {
                if (PartInfo.ChildObjects.GetByObjectInfo(MainTableInfo) != null)
                        return true;
            }
            return false;
        }

        // Erişim ağacı parçası nesne bilgisini getir
        public CNumberedObject GetArrivalTreeItemObjectInfo(CPartArrivalTreeItemObjectType ObjectType, int ObjectNo)
        {
            // Project-wide kinds (tables, the four view kinds, parts, part managers, reports,
            // commands, arrival trees) are looked up in ProjectInfo's lists. PartCommand,
            // ChildObject, PartArrivalTree and PartForm are looked up only in this part's own
            // lists. For example, PartForm with ObjectNo 3 returns this part's form 3, whereas
            // Part with 3 returns project part 3. Any other kind, None included, returns null.
            switch (ObjectType)
            {
                case CPartArrivalTreeItemObjectType.Table:
                    return ProjectInfo.Tables.GetByNo(ObjectNo);
                case CPartArrivalTreeItemObjectType.View:
                    return ProjectInfo.Views.GetByNo(ObjectNo);
                case CPartArrivalTreeItemObjectType.ManagedView:
                    return ProjectInfo.ManagedViews.GetByNo(ObjectNo);
                case CPartArrivalTreeItemObjectType.UnManagedView:
                    return ProjectInfo.UnManagedViews.GetByNo(ObjectNo);
                case CPartArrivalTreeItemObjectType.UnitedView:
                    return ProjectInfo.UnitedViews.GetByNo(ObjectNo);
                case CPartArrivalTreeItemObjectType.Part:
                    return ProjectInfo.Parts.GetByNo(ObjectNo);
                case CPartArrivalTreeItemObjectType.PartManager:
                    return ProjectInfo.PartManagers.GetByNo(ObjectNo);
                case CPartArrivalTreeItemObjectType.Report:
                    return ProjectInfo.Reports.GetByNo(ObjectNo);
                case CPartArrivalTreeItemObjectType.Command:
                    return ProjectInfo.Commands.GetByNo(ObjectNo);
                case CPartArrivalTreeItemObjectType.PartCommand:
                    return Commands.GetByNo(ObjectNo);
                case CPartArrivalTreeItemObjectType.ChildObject:
                    return ChildObjects.GetByNo(ObjectNo);
                case CPartArrivalTreeItemObjectType.ArrivalTree:
                    return ProjectInfo.ArrivalTrees.GetByNo(ObjectNo);
                case CPartArrivalTreeItemObjectType.PartArrivalTree:
                    return ArrivalTrees.GetByNo(ObjectNo);
                case CPartArrivalTreeItemObjectType.PartForm:
                    return Forms.GetByNo(ObjectNo);
                default:
                    return null;
            }
        }

        // Pencere düğmesi nesne bilgisini getir
        public CNumberedObject GetButtonObjectInfo(CPartFormButtonObjectType ObjectType, int ObjectNo)
        {
            // The cast maps by numeric value, so each CPartFormButtonObjectType member resolves as
            // the CPartArrivalTreeItemObjectType member with the same underlying number. A value
            // with no matching case falls to the default branch and returns null.
            return GetArrivalTreeItemObjectInfo((CPartArrivalTreeItemObjectType)ObjectType, ObjectNo);
        }

        // Tanımlayıcı mesajını getir
        public string GetIdentifierMessage()
        {
            // Builds the context text used in the CProjectException messages thrown here: the
            // project's own identifier lines followed by a PartName line. Part tables and forms
            // build their own messages through their GetIdentifierMessage.
            return ProjectInfo.GetIdentifierMessage() + Environment.NewLine +
            "PartName = " + Name;
        }

        // Yükle
        public void Load()
        {
            // Tabloları yükle
            Tables.Load();

            // Komutları yükle
            Commands.Load();

            // Alt Bölümler yükle
            ChildObjects.Load();

            // Erişim ağaçlarını yükle
            ArrivalTrees.Load();

            // Araç çubuklarını yükle
            FormInfo.Toolbars.Load();

            // Penceresine ait araç çubuklarını yükle
            Forms.Load();

            // Tek kayıt raporlarını yükle
            SingleRecordReports.Load();

            // Raporları yükle
            Reports.Load();
        }
        
        //------------
        // Tablolar //
        //------------
        
        // Tabloları yükle
        protected void LoadTables(object Sender, EventArgs e)
        {
            // Yükleyici yoksa çık
            if (Loader == null)
                return;

            // Everything inside is undone by the catch: any failure, including a missing
            // referenced project, table, field, constant or library, clears all tables and
            // rethrows, so a failed load never leaves a partial table list.
            try
            {
                // Tabloları temizle
                ClearTables();

                // Ana tablo bilgi nesnesi
                CPartTableInfo AMainTableInfo = null;

                // Tablo bilgilerini yükle
                DataTable Rows = Loader.LoadPartTables(ProjectInfo.No, No);
                // Rows is disposed in the finally block whether or not the loop finishes.
                // PrepareTables runs only after the whole result set has been turned into table
                // objects, because it resolves links between tables.
                try
                {
                    CPartTableInfo TableInfo;
                    CProjectInfo TableProjectInfo;
                    // One row per part table. Each row becomes a CPartTableInfo that points both
                    // to this part and to the real table it wraps, taking several settings from
                    // that real table.
                    foreach (DataRowView Row in Rows.DefaultView)
                    {
                        TableInfo = new CPartTableInfo();
                        TableInfo.ProjectInfo = ProjectInfo;
                        TableInfo.PartInfo = this;
                        // TableIndex is read from the count before the table is added, so it is
                        // the zero-based position: the first row gets 0 and the third row gets 2.
                        TableInfo.TableIndex = Tables.Count;
                        TableInfo.No = (int)Row["PartTableNo"];
                        TableInfo.Name = (string)Row["PartTableName"];
                        TableInfo.CulturalCaptions.Value = (string)Row["Caption"];
                        TableInfo.CulturalExplanations.Value = (string)Row["Explanation"];
                        // The Explanation column feeds both the table's own explanation and its
                        // control info's explanation.
                        TableInfo.ControlInfo.CulturalExplanations.Value = (string)Row["Explanation"];
                        
                        TableProjectInfo = null;
                        // The real table may belong to another project. When TableProjectNo equals
                        // this project's No, the current project is used; otherwise the project
                        // collection is searched by number, and a miss throws just below.
                        if (ProjectInfo.No == (int)Row["TableProjectNo"])
                            TableProjectInfo = ProjectInfo;
                        else
                            TableProjectInfo = ProjectInfo.Projects.GetByNo((int)Row["TableProjectNo"]);

                        // Tablo proje bilgisi bulunamadı ise hata oluştur
                        if (TableProjectInfo == null)
                            throw new CProjectException("Bölüm tablosunun gerçek tablosuna ait proje bulunamadı !" + Environment.NewLine + GetIdentifierMessage() +
                            Environment.NewLine + "PartTableNo = " + TableInfo.No +
                            Environment.NewLine + "TableProjectNo = " + Row["TableProjectNo"]);

                        // Tablo bilgisi
                        TableInfo.TableInfo = TableProjectInfo.Tables.GetByNo((int)Row["TableNo"]);

                        // Tablo bilgisi bulunamadı ise hata oluştur
                        if (TableInfo.TableInfo == null)
                            throw new CProjectException("Bölüm tablosunun gerçek tablosu bulunamadı !" + Environment.NewLine + TableInfo.GetIdentifierMessage() +
                            Environment.NewLine + "TableNo = " + Row["TableNo"]);

                        // Veri tabanı bilgisi
                        TableInfo.DatabaseInfo = TableInfo.TableInfo.DatabaseInfo;

                        // Grup bilgisi
                        TableInfo.GroupInfo = TableInfo.TableInfo.GroupInfo;

                        // Öntanımlı kayıtları sakla
                        TableInfo.DefaultRecords = TableInfo.TableInfo.DefaultRecords;

                        // Firma alan no
                        TableInfo.CompanyFieldNo = TableInfo.TableInfo.CompanyFieldNo;
                        
                        // Dönem alan no
                        TableInfo.PeriodFieldNo = TableInfo.TableInfo.PeriodFieldNo;

                        // Görsel
                        TableInfo.Visual = TableInfo.TableInfo.Visual;

                        // Boş kayıt olabilir
                        TableInfo.AllowEmptyRecord = (bool)Row["AllowEmptyRecord"];

                        // İlk satır oluşturulur
                        TableInfo.CreateFirstRow = (bool)Row["CreateFirstRow"];

                        // Kopyalanabilir
                        TableInfo.Copyable = (bool)Row["Copyable"];

                        // Üst bölüm tablo no
                        TableInfo.ParentTableNo = (int)Row["ParentPartTableNo"];
                        
                        // Nesne bağlantıları tablodan alınır
                        TableInfo.UseRealObjectRelations = (bool)Row["UseRealObjectRelations"];

                        // Kayıt güncellemeleri tablodan alınır
                        TableInfo.UseRealRecordUpdates = (bool)Row["UseRealRecordUpdates"];

                        // Kayıt tipi alanı
                        if ((int)Row["RecordTypeFieldNo"] != 0)
                        {
                            // RecordTypeFieldNo 0 means the table has no record type field. Any
                            // other number has to match a field of this part table by number, or
                            // loading stops with the field number in the message.
                            TableInfo.RecordTypeFieldInfo = TableInfo.GetByNo((int)Row["RecordTypeFieldNo"]);
                            if (TableInfo.RecordTypeFieldInfo == null)
                                throw new CProjectException("Bölüm tablosuna ait kayıt tipi alanı bulunamadı !" + Environment.NewLine + TableInfo.GetIdentifierMessage() +
                                Environment.NewLine + "RecordTypeFieldNo = " + Row["RecordTypeFieldNo"]);
                        }

                        // Kayıt tipi sabiti
                        if ((int)Row["RecordTypeConstantNo"] != 0)
                        {
                            // A nonzero RecordTypeConstantNo is looked up among the constants of
                            // this part's project, not those of the real table's project.
                            // LoadRecordTypeForms later matches record type form values against
                            // this constant's values.
                            TableInfo.RecordTypeConstantInfo = ProjectInfo.Constants.GetByNo((int)Row["RecordTypeConstantNo"]);
                            if (TableInfo.RecordTypeConstantInfo == null)
                                throw new CProjectException("Bölüm tablosuna ait kayıt tipi sabiti bulunamadı !" + Environment.NewLine + TableInfo.GetIdentifierMessage() +
                                Environment.NewLine + "RecordTypeConstantNo = " + Row["RecordTypeConstantNo"]);
                        }

                        // Filtre
                        TableInfo.FilterText = (string)Row["Filter"];
                        
                        // İstemci sınıf bilgisi
                        if ((int)Row["ClientLibraryNo"] != 0)
                        {
                            // Library number 0 leaves the client class without a library while the
                            // class name below is still copied. A nonzero number that is not among
                            // this project's libraries throws.
                            TableInfo.ClientClassInfo.LibraryInfo = ProjectInfo.Libraries.GetByNo((int)Row["ClientLibraryNo"]);
                            if (TableInfo.ClientClassInfo.LibraryInfo == null)
                                throw new CProjectException("Bölüm tablosuna ait istemci kütüphane bulunamadı !" + Environment.NewLine + TableInfo.GetIdentifierMessage() +
                                Environment.NewLine + "ClientLibraryNo = " + Row["ClientLibraryNo"]);
                        }

                        TableInfo.ClientClassInfo.ClassName = (string)Row["ClientClassName"];

                        // Sunucu sınıf bilgisi
                        if ((int)Row["ServerLibraryNo"] != 0)
                        {
                            // Same rule as the client library: 0 leaves the server class without a
                            // library, and an unknown nonzero number stops loading.
                            TableInfo.ServerClassInfo.LibraryInfo = ProjectInfo.Libraries.GetByNo((int)Row["ServerLibraryNo"]);

                            if (TableInfo.ServerClassInfo.LibraryInfo == null)
                                throw new CProjectException("Bölüm tablosuna sunucu kütüphane bulunamadı !" + Environment.NewLine + TableInfo.GetIdentifierMessage() +
                                Environment.NewLine + "ServerLibraryNo = " + Row["ServerLibraryNo"]);
                        }

                        TableInfo.ServerClassInfo.ClassName = (string)Row["ServerClassName"];
                        
                        // Seçim nesne bağlantısı no
                        TableInfo.ChooseObjectRelationNo = (int)Row["ChooseObjectRelationNo"];
                        
                        // Seçim sabit alanı no
                        TableInfo.ChooseConstantFieldNo = (int)Row["ChooseConstantFieldNo"];

                        // Yalnızca okunabilir
                        TableInfo.ReadOnly = (bool)Row["ReadOnly"];

                        // Yalnızca okunabilir ifadesi
                        TableInfo.ReadOnlyExpression = CExpressionInfo.GetExpressionInfo(this, (string)Row["ReadOnlyExpression"], TableInfo.ReadOnlyExpressionMethodName);

                        // Üst tabloya göre yalnızca okunabilir ifadesi
                        TableInfo.ParentTableReadOnlyExpression = CExpressionInfo.GetExpressionInfo(this, (string)Row["ParentTableReadOnlyExpression"], TableInfo.ParentTableReadOnlyExpressionMethodName);

                        // Denetim bilgisi
                        TableInfo.ControlInfo.LoadFromRow(Row);

                        // Tüm alanlar kayıt listesine eklensin
                        TableInfo.AllFieldsRecordList = (CDefaultYesNo)(byte)Row["AllFieldsRecordList"];

                        // Pencerelerini kopyala
                        TableInfo.TableInfo.FormInfo.CopyTo(TableInfo.FormInfo);

                        // Tablo bilgisini ekle
                        Tables.Add(TableInfo);

                        // İlk bölüm tablosu ise yukarıdaki ile operasyonları ortaklaştır
                        if (AMainTableInfo == null)
                        {
                            // The first row's table is kept as the host for the shared detail
                            // loaders. This table need not be the one MainTableNo names;
                            // PrepareTables picks the main table separately.
                            AMainTableInfo = TableInfo;

                            // Each detail list of the host table gets its part-level loader. Each
                            // of those loaders fills that detail for every table of the part from
                            // one loader call, matching rows to tables by PartTableNo.
                            TableInfo.Fields.OnLoadItems = LoadFields;
                            TableInfo.ObjectRelations.OnLoadItems = LoadObjectRelations;
                            TableInfo.RecordUpdates.OnLoadItems = LoadRecordUpdates;
                            TableInfo.ParentTableFieldRelations.OnLoadItems = LoadParentTableFieldRelations;
                            TableInfo.OrderedFields.OnLoadItems = LoadOrderedFields;
                            TableInfo.GridGroupedFields.OnLoadItems = LoadGridGroupedFields;
                            TableInfo.Expressions.OnLoadItems = LoadExpressions;
                            TableInfo.RecordTypeForms.OnLoadItems = LoadRecordTypeForms;
                            TableInfo.FieldSummaries.OnLoadItems = LoadFieldSummaries;
                            TableInfo.Views.OnLoadItems = LoadViews;
                        }
                        else
                        {
                            // Later tables get no loader of their own. Their detail lists are
                            // given the host list's CallOnLoadItems as OwnerCallOnLoadItems, so
                            // they reach the same routine, which fills all tables together rather
                            // than once per table.
                            TableInfo.Fields.OwnerCallOnLoadItems = AMainTableInfo.Fields.CallOnLoadItems;
                            TableInfo.ObjectRelations.OwnerCallOnLoadItems = AMainTableInfo.ObjectRelations.CallOnLoadItems;
                            TableInfo.RecordUpdates.OwnerCallOnLoadItems = AMainTableInfo.RecordUpdates.CallOnLoadItems;
                            TableInfo.ParentTableFieldRelations.OwnerCallOnLoadItems = AMainTableInfo.ParentTableFieldRelations.CallOnLoadItems;
                            TableInfo.OrderedFields.OwnerCallOnLoadItems = AMainTableInfo.OrderedFields.CallOnLoadItems;
                            TableInfo.GridGroupedFields.OwnerCallOnLoadItems = AMainTableInfo.GridGroupedFields.CallOnLoadItems;
                            TableInfo.Expressions.OwnerCallOnLoadItems = AMainTableInfo.Expressions.CallOnLoadItems;
                            TableInfo.RecordTypeForms.OwnerCallOnLoadItems = AMainTableInfo.RecordTypeForms.CallOnLoadItems;
                            TableInfo.FieldSummaries.OwnerCallOnLoadItems = AMainTableInfo.FieldSummaries.CallOnLoadItems;
                            TableInfo.Views.OwnerCallOnLoadItems = AMainTableInfo.Views.CallOnLoadItems;
                        }
                    }
                }
                finally
                {
                    Rows.Dispose();
                }
                
                // Tablolara ait başka nesne bilgilerini hazırla
                PrepareTables();
            }
            catch (Exception Error)
            {
                // Hata oluşursa, tablo bilgilerini temizle
                ClearTables();

                // Rethrows the caught exception after ClearTables, so callers still receive the
                // original CProjectException or loader error object.
                throw Error;
            }
        }
        
        // Tablolara ait başka nesne bilgilerini hazırla
        public void PrepareTables()
        {
            // Tablolara ait üst bölüm tablo bilgilerini ayarla
            foreach (CPartTableInfo TableInfo in Tables)
            {
                // Üst bölüm tablo no tanımlanmışsa
                if (TableInfo.ParentTableNo != 0)
                {
                    // First pass: each nonzero ParentTableNo must match a table of this part. A
                    // table with a ParentTableReadOnlyExpression but no parent number throws,
                    // because that expression is defined only with a parent table.
                    TableInfo.ParentTableInfo = Tables.GetByNo(TableInfo.ParentTableNo);
                    if (TableInfo.ParentTableInfo == null)
                        throw new CProjectException("Bölüm tablosuna ait üst bölüm tablosu bulunamadı !" + Environment.NewLine + TableInfo.GetIdentifierMessage() +
                        Environment.NewLine + "ParentPartTableNo = " + TableInfo.ParentTableNo);
                }
                else if (TableInfo.HasParentTableReadOnlyExpression)
                    throw new CProjectException("Bölüm tablosuna ait üst bölüm tablosu belirtilmeden 'Üst Tabloya Göre Yalnızca Okunabilir ifadesi' belirtilemez !" + Environment.NewLine + TableInfo.GetIdentifierMessage() +
                    Environment.NewLine + "ParentPartTableNo = " + TableInfo.ParentTableNo);
            }

            // Üst bölüm tablo alt bölüm tablolarını ekle ve üst bölüm tablo eksik uyarı hatası oluştur
            foreach (CPartTableInfo TableInfo in Tables)
            {
                // Ana tablo ise ana tablo bilgisini sakla
                if (MainTableNo == TableInfo.No)
                    FMainTableInfo = TableInfo;
                        
                // Second pass, run after every parent link exists. It picks the main table by
                // MainTableNo and gives each table the tables whose parent it is, by comparing
                // every pair in list order. Example: table 1, table 2 with parent 1 and table 3
                // with parent 1 give table 1 ChildTables [2, 3]. A non-visual table that is
                // neither the main table nor anyone's child then throws.
                foreach (CPartTableInfo AnotherTableInfo in Tables)
                    if (TableInfo == AnotherTableInfo.ParentTableInfo)
                        TableInfo.ChildTables.Add(AnotherTableInfo);

                // Görsel olmayan tablonun üst tablosu ve ana tablo olmamalı
                if ((!TableInfo.Visual) && (TableInfo.ParentTableInfo == null) && (TableInfo != MainTableInfo))
                    throw new CProjectException("Bölüm tablosuna ait üst bölüm tablosu tanımlanmamış !" + Environment.NewLine + TableInfo.GetIdentifierMessage());
            }
            
            // Tablolara ait filtreleri ayarla
            foreach (CPartTableInfo TableInfo in Tables)
            {
                // Third pass, per table. The filter text stored at load time is parsed now, once
                // all tables and parents exist. A parse failure throws with the parser's exception
                // as the inner error.
                Exception Error = null;
                if (!TableInfo.Filter.TryParse(TableInfo.FilterText, ref Error))
                    throw new CProjectException("Bölüm tablosu filtresi parse edilemedi !" + Environment.NewLine + TableInfo.GetIdentifierMessage()
                    + Environment.NewLine + TableInfo.FilterText, Error);
                
                // Seçim nesne bağlantısı no
                if (TableInfo.ChooseObjectRelationNo != 0)
                    TableInfo.ChooseObjectRelationNo += TableInfo.TableInfo.ObjectRelations.GetMaxNumber();
                    
                // Just above, a nonzero part-level ChooseObjectRelationNo is moved past the real
                // table's highest relation number, the same shift LoadObjectRelations gives part
                // relations. For example, highest 4 and part value 1 give 5. Here, a table that
                // uses the real relations and left either number at 0 takes the real table's
                // number unchanged.
                if (TableInfo.UseRealObjectRelations)
                {
                    // Seçim nesne bağlantısı no
                    if ((TableInfo.ChooseObjectRelationNo == 0) && (TableInfo.TableInfo.ChooseObjectRelationNo != 0))
                        TableInfo.ChooseObjectRelationNo = TableInfo.TableInfo.ChooseObjectRelationNo;
                    
                    // Seçim sabit alanı no
                    if ((TableInfo.ChooseConstantFieldNo == 0) && (TableInfo.TableInfo.ChooseConstantFieldNo != 0))
                        TableInfo.ChooseConstantFieldNo = TableInfo.TableInfo.ChooseConstantFieldNo;
                }
                
                // Ana tablo dışında, seçim nesne bağlantısı boş ise ızgara tipi 'Izgara' dan farklı olamaz
                if ((TableInfo.ControlInfo.GridType != CPartTableGridType.Grid) && (TableInfo.ChooseObjectRelationInfo == null) && (TableInfo.ChooseConstantField == null))
                    throw new CProjectException("Bölüm tablosu ızgara tipinin 'Izgara' dan farklı olabilmesi için tablonun veya bölüm tablosunun 'Seçim Nesne Bağlantısı' veya 'Seçim Sabit Alanı' seçili olmalıdır !" + Environment.NewLine + TableInfo.GetIdentifierMessage());
                
                // Firma alan no
                if (TableInfo.TableInfo.CompanyField != null)
                {
                    // Company and period fields are mapped by name, from the real table's field to
                    // the part table's field with the same name. A part table that has no field
                    // with that name fails here.
                    TableInfo.CompanyField = TableInfo[TableInfo.TableInfo.CompanyField.Name];
                    if (TableInfo.CompanyField == null)
                        throw new CProjectException("Bölüm tablosuna ait firma alanı bulunamadı !" + Environment.NewLine + TableInfo.GetIdentifierMessage()
                        + Environment.NewLine + "CompanyFieldNo = " + TableInfo.CompanyFieldNo);
                }

                // Dönem alan no
                if (TableInfo.TableInfo.PeriodField != null)
                {
                    // Same name mapping as the company field. The PeriodFieldNo shown in the
                    // message is the number copied from the real table in LoadTables.
                    TableInfo.PeriodField = TableInfo[TableInfo.TableInfo.PeriodField.Name];
                    if (TableInfo.PeriodField == null)
                        throw new CProjectException("Bölüm tablosuna ait dönem alanı bulunamadı !" + Environment.NewLine + TableInfo.GetIdentifierMessage()
                        + Environment.NewLine + "PeriodFieldNo = " + TableInfo.PeriodFieldNo);
                }

                // Önizleme alanı
                if (TableInfo.GridInfo.PreviewFieldNo != 0)
                {
                    // PreviewFieldNo 0 means the grid has no preview field. Any other value must
                    // be a field number of this part table.
                    TableInfo.GridInfo.PreviewField = TableInfo.GetByNo(TableInfo.GridInfo.PreviewFieldNo);
                    if (TableInfo.GridInfo.PreviewField == null)
                        throw new CProjectException("Bölüm tablosuna ait önizleme alanı bulunamadı !" + Environment.NewLine + TableInfo.GetIdentifierMessage()
                        + Environment.NewLine + "PreviewFieldNo = " + TableInfo.GridInfo.PreviewFieldNo);
                }
            }
        }

        // Tablo alanlarını yükle
        protected void LoadFields(object Sender, EventArgs e)
        {
            // Yükleyici yoksa çık
            if (Loader == null)
                return;

            // On any failure the fields of all tables are cleared again before the exception is
            // rethrown, so no table keeps a half-built field list.
            try
            {
                // Every table starts from an empty field list, because the copy below appends to
                // it.
                ClearFields();

                // Each part table first receives copies of its real table's fields as
                // CPartFieldInfo, then the table's control settings. AllFieldsRecordList Yes or No
                // forces RecordList on every copied field; Default keeps each field's own value.
                foreach (CPartTableInfo TableInfo in Tables)
                {
                    // Alanları gerçek tablodan kopyala
                    CProjectInfoHelper.CopyFields(TableInfo.TableInfo, TableInfo, typeof(CPartFieldInfo));

                    // Bölüm tablo alanlarının denetim ayarlarını yap
                    foreach (CPartFieldInfo FieldInfo in TableInfo.Fields)
                    {
                        TableInfo.ControlInfo.SetAllFieldsProperties(FieldInfo);
                        
                        if (TableInfo.AllFieldsRecordList != CDefaultYesNo.Default)
                            FieldInfo.RecordList = (TableInfo.AllFieldsRecordList == CDefaultYesNo.Yes);
                    }
                }

                // Bölüm tablo alanı yükleme ayarları
                CFieldLoadProperties LoadProperties = new CFieldLoadProperties();

                // Bölüm tablo alanlarını yükle
                DataTable Rows = Loader.LoadPartFields(ProjectInfo.No, No);
                try
                {
                    CPartTableInfo TableInfo;
                    CPartFieldInfo RealFieldInfo;
                    CFieldInfo AnotherFieldInfo;
                    int Index;

                    // Each row either customizes a copied field (RealFieldNo nonzero) or adds a
                    // field that exists only on the part table. Either way, the field's properties
                    // are then read from the row.
                    foreach (DataRowView Row in Rows.DefaultView)
                    {
                        // Bölüm alanına ait bölüm tablosu bulunamazsa hata oluştur
                        TableInfo = Tables.GetByNo((int)Row["PartTableNo"]);
                        if (TableInfo == null)
                            throw new CProjectException("Bölüm alanının ait olduğu bölüm tablosu bulunamadı !" + Environment.NewLine + GetIdentifierMessage() +
                            Environment.NewLine + "PartTableNo = " + Row["PartTableNo"]);

                        
                        // Reset for every row so that a field from the previous row is never
                        // reused.
                        RealFieldInfo = null;

                        // Gerçek alan belirtilmiş ise
                        if ((int)Row["RealFieldNo"] != 0)
                        {
                            // RealFieldNo is looked up among the part table's copied fields, not
                            // in the real table. A number that is not there throws, quoting the
                            // row's FieldNo.
                            RealFieldInfo = TableInfo.GetByNo((int)Row["RealFieldNo"]);
                            
                            // Gerçek alan bulunamadı ise hata oluştur
                            if (RealFieldInfo == null)
                                throw new CProjectException("Gerçek alanı belirtilmiş bölüm alanı tablo alanları içerisinde bulunamadı !" + Environment.NewLine + TableInfo.GetIdentifierMessage() +
                                Environment.NewLine + "FieldNo = " + Row["FieldNo"]);
                        }
                        // Gerçek alan belirtilmemiş ise
                        else
                        {
                            // Alan ismi aynı isimde aynı tabloya ait başka bir alana ait ise hata oluştur
                            if (TableInfo[(string)Row["FieldName"]] != null)
                                throw new CProjectException("Bu alan adına sahip alan daha önceden tabloda oluşturulmuş, başka bir isim kullanın veya gerçek alan olarak tablodaki alanı belirtin !" + Environment.NewLine + TableInfo.GetIdentifierMessage() +
                                Environment.NewLine + "FieldNo = " + Row["FieldNo"] +
                                Environment.NewLine + "FieldName = " + Row["FieldName"]);
                            
                            // Yeni bir bölüm tablo alanı oluştur
                            RealFieldInfo = new CPartFieldInfo();
                            // A part-only field takes its name, data type and size from the row
                            // and is visible. The name check just above stops it from shadowing a
                            // copied field with the same name.
                            RealFieldInfo.Name = (string)Row["FieldName"];
                            RealFieldInfo.DataType = (CDataType)(byte)Row["DataType"];
                            RealFieldInfo.DataSize = (int)Row["DataSize"];
                            RealFieldInfo.Visual = true;

                            // Bölüm tablo alanlarına ekle
                            TableInfo.Fields.Add(RealFieldInfo);
                        }

                        // Sıra alanı belirtilmiş ise sıra alanı zorunlu olarak tabloda bulunmalı
                        if ((int)Row["OrderFieldNo"] != 0)
                        {
                            // OrderFieldNo names a real-table field. It is mapped by name to the
                            // part table's field, and the current field is moved to sit just
                            // before that field. When there is no order field, a field backed by a
                            // real field is moved to the end, so row order decides the order of
                            // customized fields.
                            AnotherFieldInfo = TableInfo.TableInfo.GetByNo((int)Row["OrderFieldNo"]);
                            if (AnotherFieldInfo == null)
                                throw new CProjectException("Sıra alanı belirtilmiş bölüm alanı tablo alanları içerisinde bulunamadı !" + Environment.NewLine + TableInfo.GetIdentifierMessage() +
                                Environment.NewLine + "OrderFieldNo = " + Row["OrderFieldNo"]);
                            
                            // Bölüm tablo alanlarına ait sıra alanı
                            AnotherFieldInfo = TableInfo[AnotherFieldInfo.Name];
                            if (AnotherFieldInfo == null)
                                throw new CProjectException("Sıra alanı belirtilmiş bölüm alanı bölüm tablo alanları içerisinde bulunamadı !" + Environment.NewLine + TableInfo.GetIdentifierMessage() +
                                Environment.NewLine + "OrderFieldNo = " + Row["OrderFieldNo"]);

                            // Sıra alanı, KENDİSİ DEĞİLSE
                            if (RealFieldInfo != AnotherFieldInfo)
                            {
                                // Alanı tablo alanları içerisinde bul
                                Index = TableInfo.Fields.IndexOf(AnotherFieldInfo);

                                // Bulunduysa
                                if (Index != -1)
                                {
                                    // Alanı tablo alanları içerisinden çıkar
                                    TableInfo.Fields.Remove(RealFieldInfo);
                                    // The index is read again after the removal, because removing
                                    // a field that sat before the order field moves the order
                                    // field down by one. Example: A, X, B, C with X placed before
                                    // C. Removing X gives A, B, C, with C now at index 2.
                                    // Inserting at 2 gives A, B, X, C.
                                    Index = TableInfo.Fields.IndexOf(AnotherFieldInfo);

                                    // Sıra alanından önceki konuma yeni alan oluştur
                                    TableInfo.Fields.Insert(Index, RealFieldInfo);
                                }
                            }
                        }
                        // Sıra alanı belirtilmemiş fakat asıl tabloda sırası belirtilmiş olabilir
                        else if (RealFieldInfo.FieldInfo != null)
                        {
                            // Alanı tablo alanları içerisinden çıkar
                            TableInfo.Fields.Remove(RealFieldInfo);

                            // Bölüm tablo alanının sonuna ekle
                            TableInfo.Fields.Add(RealFieldInfo);
                        }
                        
                        // Bölüm alanına ait tablo sahibi belirlenir
                        RealFieldInfo.Owner = TableInfo;
                        
                        // Yükleme ayarları seçili
                        LoadProperties.EnableVirtualAutoIncrement = true;
                        // These flags are passed to LoadFromRow. For a field whose FieldInfo is
                        // null, such as a part-only field built above, every flag is true whatever
                        // the row's Enable columns say. For a field backed by a real field, each
                        // flag is taken from its row column. The same LoadProperties object is
                        // reused for every row.
                        LoadProperties.EnableRegularExpression = true;
                        LoadProperties.EnableCaption = (RealFieldInfo.FieldInfo == null) || ((bool)Row["EnableCaption"]);
                        LoadProperties.EnableIdentity = (RealFieldInfo.FieldInfo == null) || ((bool)Row["EnableIdentity"]);
                        LoadProperties.EnableValue = (RealFieldInfo.FieldInfo == null) || ((bool)Row["EnableValue"]);
                        LoadProperties.EnableLimit = (RealFieldInfo.FieldInfo == null) || ((bool)Row["EnableLimit"]);
                        LoadProperties.EnableSaveableAsDefault = (RealFieldInfo.FieldInfo == null) || ((bool)Row["EnableSaveableAsDefault"]);
                        LoadProperties.EnableCollectedChangeable = (RealFieldInfo.FieldInfo == null) || ((bool)Row["EnableCollectedChangeable"]);
                        LoadProperties.EnableExpression = (RealFieldInfo.FieldInfo == null) || ((bool)Row["EnableExpression"]);
                        LoadProperties.EnableConstant = (RealFieldInfo.FieldInfo == null) || ((bool)Row["EnableConstant"]);
                        LoadProperties.EnableReadOnly = (RealFieldInfo.FieldInfo == null) || ((bool)Row["EnableReadOnly"]);
                        LoadProperties.EnableVisible = (RealFieldInfo.FieldInfo == null) || ((bool)Row["EnableVisible"]);
                        LoadProperties.EnableRequired = (RealFieldInfo.FieldInfo == null) || ((bool)Row["EnableRequired"]);
                        LoadProperties.EnableRecordList = (RealFieldInfo.FieldInfo == null) || ((bool)Row["EnableRecordList"]);
                        LoadProperties.EnableFind = (RealFieldInfo.FieldInfo == null) || ((bool)Row["EnableFind"]);
                        LoadProperties.EnableFormat = (RealFieldInfo.FieldInfo == null) || ((bool)Row["EnableFormat"]);
                        LoadProperties.EnableStyle = (RealFieldInfo.FieldInfo == null) || ((bool)Row["EnableStyle"]);
                        LoadProperties.EnableSummary = (RealFieldInfo.FieldInfo == null) || ((bool)Row["EnableSummary"]);
                        LoadProperties.EnableEditorDisplay = (RealFieldInfo.FieldInfo == null) || ((bool)Row["EnableEditorDisplay"]);
                        LoadProperties.EnableDisplay = (RealFieldInfo.FieldInfo == null) || ((bool)Row["EnableDisplay"]);
                        LoadProperties.EnableEditor = (RealFieldInfo.FieldInfo == null) || ((bool)Row["EnableEditor"]);
                        LoadProperties.EnableWebEditor = (RealFieldInfo.FieldInfo == null) || ((bool)Row["EnableWebEditor"]);

                        // Alan bilgilerini satırdan yükle
                        RealFieldInfo.LoadFromRow(Row, LoadProperties);
                    }
                }
                finally
                {
                    Rows.Dispose();
                }

                // Tablolara ait alanları hazırla
                foreach (CPartTableInfo TableInfo in Tables)
                {
                    // Runs once all rows have been applied, so each table's own preparation sees
                    // its final field list and field order.
                    TableInfo.PrepareFields();
                }
            }
            catch (Exception Error)
            {
                // Hata oluşursa, tablo alanlarını temizle
                ClearFields();

                throw Error;
            }
        }

        // Tablo nesne bağlantılarını yükle
        protected void LoadObjectRelations(object Sender, EventArgs e)
        {
            // Yükleyici yoksa çık
            if (Loader == null)
                return;

            try
            {
                // ClearObjectRelations also clears the relation items and their field relations
                // and selections, so the whole relation tree starts empty.
                ClearObjectRelations();
                
                // Gerçek tablolara ait nesne bağlantılarını ekleyen ve değiştirilemez olarak işaretleyen bölüm tabloları
                foreach (CPartTableInfo TableInfo in Tables)
                {
                    // Tables that use the real relations start with copies of them made for this
                    // part table, and SetObjectRelations is run on them, before any part-level
                    // relation is added.
                    if (TableInfo.UseRealObjectRelations)
                    {
                        TableInfo.ObjectRelations.AddRange(TableInfo.TableInfo.ObjectRelations.Copy(TableInfo));
                        TableInfo.ObjectRelations.SetObjectRelations();
                    }
                }

                // Nesne bağlantı yapılarını tablo alan bilgileriyle eşleştiren ön cepheden çağırılacak metot
                CObjectRelationInfo AObjectRelationInfo = null;

                // Bölüm tablosuna ait nesne bağlantılarını yükle
                DataTable Rows = Loader.LoadPartObjectRelations(ProjectInfo.No, No);
                try
                {
                    CPartTableInfo TableInfo;
                    CObjectRelationInfo ObjectRelationInfo;

                    foreach (DataRowView Row in Rows.DefaultView)
                    {
                        // Bölüm tablosu bulunamazsa hata oluştur
                        TableInfo = Tables.GetByNo((int)Row["PartTableNo"]);

                        if (TableInfo == null)
                            throw new CProjectException("Bölüm nesne bağlantısının ait olduğu bölüm tablosu bulunamadı !" + Environment.NewLine + GetIdentifierMessage() +
                            Environment.NewLine + "PartTableNo = " + Row["PartTableNo"]);

                        // Nesne bağlantısını hazırla
                        ObjectRelationInfo = new CObjectRelationInfo(TableInfo.ObjectRelations);
                        // LoadFromRow reads the relation from the row. Right after, its number is
                        // moved past the real table's highest relation number, so copied real
                        // relations and part relations never share a number. Example: highest real
                        // number 3 and row number 2 give 5, and the item loaders look it up again
                        // as 3 + 2.
                        ObjectRelationInfo.LoadFromRow(Row);

                        // Nesne bağlantısı numarası gerçek tablo nesne bağlantı sayısı kadar küçük olmalı çünkü aynı alanların önüne fazladan nesne bağlantı sayısı kadar nesne bağlantıları eklenmiş

                        ObjectRelationInfo.No += TableInfo.TableInfo.ObjectRelations.GetMaxNumber();

                        // Nesne bağlantı bilgilerine ekle
                        TableInfo.ObjectRelations.Add(ObjectRelationInfo);

                        // İlk nesne bağlantısı ise nesne bağlantı parçalarını yükleme metodu ile ön cepheden çağırılacak metoutu ortaklaştır
                        if (AObjectRelationInfo == null)
                        {
                            // The first relation hosts the item loader. Items of every relation in
                            // this part are then filled by one loader call.
                            AObjectRelationInfo = ObjectRelationInfo;

                            // Nesne bağlantı parçalarını yükleme metoduna bağla
                            ObjectRelationInfo.Items.OnLoadItems = LoadObjectRelationItems;
                        }
                        else
                        {
                            // Later relations are pointed at the first relation's item list
                            // instead of getting their own loader.
                            ObjectRelationInfo.Items.OwnerCallOnLoadItems = AObjectRelationInfo.Items.CallOnLoadItems;
                        }
                    }
                }
                finally
                {
                    Rows.Dispose();
                }
                
                // Gerçek tabloda ve bölüm tablosunda nesne bağlantısı yapılmamışsa hata oluştur
                foreach (CPartTableInfo TableInfo in Tables)
                {
                    // Applies only to tables that do not reuse the real relations. If the real
                    // table has relations and the part table defined none, loading stops. A table
                    // whose real table has no relations may also have none.
                    if (!TableInfo.UseRealObjectRelations)
                    {
                        // Gerçek tabloda nesne bağlantısı yapılmamışsa tabloda nesne bağlantısı olmamalı
                        if ((TableInfo.TableInfo.ObjectRelations.Count > 0) && (TableInfo.ObjectRelations.Count == 0))
                            throw new CProjectException(@"Bölüm tablosunda, gerçek tabloya ait nesne bağlantısı kullanılmamış, fakat gerçek tabloda nesne bağlantısı olmasına rağmen bölüm tablosunda yeniden nesne bağlantısı yapılmamış !" +
                            Environment.NewLine + TableInfo.GetIdentifierMessage());
                    }
                }
            }
            catch (Exception Error)
            {
                // Hata oluşursa, tablo nesne bağlantılarını temizle
                ClearObjectRelations();

                throw Error;
            }
        }

        // Tablo nesne bağlantı parçalarını yükle
        protected void LoadObjectRelationItems(object Sender, EventArgs e)
        {
            // Yükleyici yoksa çık
            if (Loader == null)
                return;

            // A failure clears the whole relation tree, relations included, through
            // ClearObjectRelations, not just the items.
            try
            {
                // Nesne bağlantı parçalarını alanlarıyla eşleştiren ve ön cepheden çağırılacak metot
                CObjectRelationItemInfo AObjectRelationItemInfo = null;

                // Bölüm tablosuna ait nesne bağlantılarının parçalarını yükle
                DataTable Rows = Loader.LoadPartObjectRelationItems(ProjectInfo.No, No);
                try
                {
                    CPartTableInfo TableInfo;
                    CObjectRelationInfo ObjectRelationInfo;
                    CObjectRelationItemInfo ObjectRelationItemInfo;

                    foreach (DataRowView Row in Rows.DefaultView)
                    {
                        // Bölüm tablosu bulunamazsa hata oluştur
                        TableInfo = Tables.GetByNo((int)Row["PartTableNo"]);
                        if (TableInfo == null)
                            throw new CProjectException("Bölüm nesne bağlantı parçasının ait olduğu bölüm tablosu bulunamadı !" + Environment.NewLine + GetIdentifierMessage() +
                            Environment.NewLine + "PartTableNo = " + Row["PartTableNo"]);

                        // Nesne bağlantısı bulunamazsa hata oluştur
                        ObjectRelationInfo = TableInfo.ObjectRelations.GetByNo(TableInfo.TableInfo.ObjectRelations.GetMaxNumber() + (int)Row["ObjectRelationNo"]);
                        // The row carries the relation's unshifted part number, so the lookup adds
                        // the real table's highest relation number, mirroring the shift in
                        // LoadObjectRelations.
                        if (ObjectRelationInfo == null)
                            throw new CProjectException("Bölüm nesne bağlantı parçasına ait nesne bağlantısı bulunamadı !" + Environment.NewLine + TableInfo.GetIdentifierMessage() +
                            Environment.NewLine + "ObjectRelationNo = " + Row["ObjectRelationNo"]);

                        // Nesne bağlantı parçasını hazırla
                        ObjectRelationItemInfo = new CObjectRelationItemInfo(ObjectRelationInfo);
                        ObjectRelationItemInfo.LoadFromRow(Row);

                        // Nesne bağlantı parçası bilgilerine ekle
                        ObjectRelationInfo.Items.Add(ObjectRelationItemInfo);

                        // İlk nesne bağlantı parçası ise alan bağlantılarını yükleme metodu ile alan seçimlerini yükleme metodunu ön cepheden çağırılacak metotla ortaklaştır
                        if (AObjectRelationItemInfo == null)
                        {
                            // The first item hosts both the field relation loader and the field
                            // selection loader for every item of every relation in this part.
                            AObjectRelationItemInfo = ObjectRelationItemInfo;

                            // Nesne bağlantı parçası alan bağlantılarını yükleme metoduna bağla
                            ObjectRelationItemInfo.FieldRelations.OnLoadItems = LoadObjectRelationItemFieldRelations;

                            // Nesne bağlantı parçası alan seçimlerini yükleme metoduna bağla
                            ObjectRelationItemInfo.FieldSelections.OnLoadItems = LoadObjectRelationItemFieldSelections;
                        }
                        else
                        {
                            // Later items are pointed at the first item's lists for both kinds of
                            // detail.
                            ObjectRelationItemInfo.FieldRelations.OwnerCallOnLoadItems = AObjectRelationItemInfo.FieldRelations.CallOnLoadItems;
                            ObjectRelationItemInfo.FieldSelections.OwnerCallOnLoadItems = AObjectRelationItemInfo.FieldSelections.CallOnLoadItems;
                        }
                    }
                }
                finally
                {
                    Rows.Dispose();
                }

                // Tablolarda nesne bağlantıları hazırla (pencere, filtre, görünüm,...)
                foreach (CPartTableInfo TableInfo in Tables)
                {
                    // Runs once all items exist, so each table checks its relations against
                    // complete item lists.
                    TableInfo.ControlObjectRelations();
                }
            }
            catch (Exception Error)
            {
                // Hata oluşursa, tablo nesne bağlantılarını temizle
                ClearObjectRelations();

                throw Error;
            }
        }

        // Tablo nesne bağlantı parçası alan bağlantılarını yükle
        protected void LoadObjectRelationItemFieldRelations(object Sender, EventArgs e)
        {
            // Yükleyici yoksa çık
            if (Loader == null)
                return;

            // Nothing is cleared before the query. On failure the whole relation tree is cleared
            // through ClearObjectRelations.
            try
            {
                // Bölüm tablosuna nesne bağlantılarının parçalarının alanlarını yükle
                DataTable Rows = Loader.LoadPartObjectRelationItemFieldRelations(ProjectInfo.No, No);
                try
                {
                    CPartTableInfo TableInfo;
                    CObjectRelationInfo ObjectRelationInfo;
                    CObjectRelationItemInfo ObjectRelationItemInfo;
                    CObjectRelationItemFieldRelationInfo FieldRelationInfo;

                    foreach (DataRowView Row in Rows.DefaultView)
                    {
                        // Bölüm tablosu bulunamazsa hata oluştur
                        TableInfo = Tables.GetByNo((int)Row["PartTableNo"]);
                        if (TableInfo == null)
                            throw new CProjectException("Bölüm nesne bağlantı parçası alan bağlantısının ait olduğu bölüm tablosu bulunamadı !" + Environment.NewLine + GetIdentifierMessage() +
                            Environment.NewLine + "PartTableNo = " + Row["PartTableNo"]);

                        // Nesne bağlantısı bulunamazsa hata oluştur
                        ObjectRelationInfo = TableInfo.ObjectRelations.GetByNo(TableInfo.TableInfo.ObjectRelations.GetMaxNumber() + (int)Row["ObjectRelationNo"]);
                        // The relation is found by the shifted number, as in
                        // LoadObjectRelationItems. The item is then found by its own number within
                        // that relation; item numbers are not shifted.
                        if (ObjectRelationInfo == null)
                            throw new CProjectException("Bölüm nesne bağlantı parçası alan bağlantısına ait nesne bağlantısı bulunamadı !" + Environment.NewLine + TableInfo.GetIdentifierMessage() +
                            Environment.NewLine + "ObjectRelationNo = " + Row["ObjectRelationNo"]);

                        // Nesne bağlantı parçası bulunamazsa hata oluştur
                        ObjectRelationItemInfo = ObjectRelationInfo.Items.GetByNo((int)Row["ObjectRelationItemNo"]);
                        if (ObjectRelationItemInfo == null)
                            throw new CProjectException("Bölüm nesne bağlantı parçası alan bağlantısına ait nesne bağlantı parçası bulunamadı !" + Environment.NewLine + TableInfo.GetIdentifierMessage() +
                            Environment.NewLine + "ObjectRelation = " + ObjectRelationInfo +
                            Environment.NewLine + "ObjectRelationItemNo = " + Row["ObjectRelationItemNo"]);

                        // Nesne bağlantı parçası alan bağlantısını hazırla
                        FieldRelationInfo = new CObjectRelationItemFieldRelationInfo(ObjectRelationItemInfo);
                        FieldRelationInfo.LoadFromRow(Row);

                        // Nesne bağlantı parçası alan bağlantı bilgilerine ekle
                        ObjectRelationItemInfo.FieldRelations.Add(FieldRelationInfo);
                    }
                }
                finally
                {
                    Rows.Dispose();
                }

                // Tablolarda nesne bağlantı parçası alan bağlantıları hazırla (pencere,...)
                foreach (CPartTableInfo TableInfo in Tables)
                {
                    // Each table checks its item field relations once all rows are in place.
                    TableInfo.ControlObjectRelationItemFieldRelations();
                }
            }
            catch (Exception Error)
            {
                // Hata oluşursa, tablo nesne bağlantılarını temizle
                ClearObjectRelations();

                throw Error;
            }
        }

        // Tablo nesne bağlantı parçası alan seçimlerini yükle
        protected void LoadObjectRelationItemFieldSelections(object Sender, EventArgs e)
        {
            // Yükleyici yoksa çık
            if (Loader == null)
                return;

            // Follows the same steps as the field relation loader, for field selections. A failure
            // clears the whole relation tree.
            try
            {
                // Bölüm tablosuna nesne bağlantılarının parçalarının alanlarını yükle
                DataTable Rows = Loader.LoadPartObjectRelationItemFieldSelections(ProjectInfo.No, No);
                try
                {
                    CPartTableInfo TableInfo;
                    CObjectRelationInfo ObjectRelationInfo;
                    CObjectRelationItemInfo ObjectRelationItemInfo;
                    CObjectRelationItemFieldSelectionInfo FieldSelectionInfo;

                    foreach (DataRowView Row in Rows.DefaultView)
                    {
                        // Bölüm tablosu bulunamazsa hata oluştur
                        TableInfo = Tables.GetByNo((int)Row["PartTableNo"]);
                        if (TableInfo == null)
                            throw new CProjectException("Bölüm nesne bağlantı parçası alan seçiminin ait olduğu bölüm tablosu bulunamadı !" + Environment.NewLine + GetIdentifierMessage() +
                            Environment.NewLine + "PartTableNo = " + Row["PartTableNo"]);

                        // Nesne bağlantısı bulunamazsa hata oluştur
                        ObjectRelationInfo = TableInfo.ObjectRelations.GetByNo(TableInfo.TableInfo.ObjectRelations.GetMaxNumber() + (int)Row["ObjectRelationNo"]);
                        // Same shifted relation lookup as the other item detail loaders.
                        if (ObjectRelationInfo == null)
                            throw new CProjectException("Bölüm nesne bağlantı parçası alan seçimine ait nesne bağlantısı bulunamadı !" + Environment.NewLine + TableInfo.GetIdentifierMessage() +
                            Environment.NewLine + "ObjectRelationNo = " + Row["ObjectRelationNo"]);

                        // Nesne bağlantı parçası bulunamazsa hata oluştur
                        ObjectRelationItemInfo = ObjectRelationInfo.Items.GetByNo((int)Row["ObjectRelationItemNo"]);
                        if (ObjectRelationItemInfo == null)
                            throw new CProjectException("Bölüm nesne bağlantı parçası alan seçimine ait nesne bağlantı parçası bulunamadı !" + Environment.NewLine + TableInfo.GetIdentifierMessage() +
                            Environment.NewLine + "ObjectRelation = " + ObjectRelationInfo +
                            Environment.NewLine + "ObjectRelationItemNo = " + Row["ObjectRelationItemNo"]);

                        // Nesne bağlantı parçası alan seçimini hazırla
                        FieldSelectionInfo = new CObjectRelationItemFieldSelectionInfo(ObjectRelationItemInfo);
                        FieldSelectionInfo.LoadFromRow(Row);

                        // Nesne bağlantı parçası alan seçim bilgilerine ekle
                        ObjectRelationItemInfo.FieldSelections.Add(FieldSelectionInfo);
                    }
                }
                finally
                {
                    Rows.Dispose();
                }

                // Tablolarda nesne bağlantı parçası alan seçimleri hazırla (pencere,...)
                foreach (CPartTableInfo TableInfo in Tables)
                {
                    // Each table checks its item field selections once all rows are in place.
                    TableInfo.ControlObjectRelationItemFieldSelections();
                }
            }
            catch (Exception Error)
            {
                // Hata oluşursa, tablo nesne bağlantılarını temizle
                ClearObjectRelations();

                throw Error;
            }
        }

        // Tablo kayıt güncellemelerini yükle
        protected void LoadRecordUpdates(object Sender, EventArgs e)
        {
            // Yükleyici yoksa çık
            if (Loader == null)
                return;

            try
            {
                // ClearRecordUpdates also clears update field relations and field assignments,
                // which belong to the updates.
                ClearRecordUpdates();

                // Gerçek tablolara ait kayıt güncellemelerini ekleyen bölüm tablolarını bul
                foreach (CPartTableInfo TableInfo in Tables)
                {
                    // Tables flagged UseRealRecordUpdates start with copies of the real table's
                    // updates, and part updates are added after them.
                    if (TableInfo.UseRealRecordUpdates)
                        TableInfo.RecordUpdates.AddRange(TableInfo.TableInfo.RecordUpdates.Copy(TableInfo));
                }

                // Kayıt güncelleme yapılarını tablo alan bilgileriyle eşleştiren ön cepheden çağırılacak metot
                CRecordUpdateInfo ARecordUpdateInfo = null;

                // Bölüm tablosuna ait kayıt güncellemelerini yükle
                DataTable Rows = Loader.LoadPartRecordUpdates(ProjectInfo.No, No);
                try
                {
                    CPartTableInfo TableInfo;
                    CRecordUpdateInfo RecordUpdateInfo;
                    CProjectInfo UpdateProjectInfo;

                    foreach (DataRowView Row in Rows.DefaultView)
                    {
                        // Bölüm tablosu bulunamazsa hata oluştur
                        TableInfo = Tables.GetByNo((int)Row["PartTableNo"]);
                        if (TableInfo == null)
                            throw new CProjectException("Bölüm kayıt güncellemesinin ait olduğu bölüm tablosu bulunamadı !" + Environment.NewLine + GetIdentifierMessage() +
                            Environment.NewLine + "PartTableNo = " + Row["PartTableNo"]);

                        // Kayıt güncellemeyi hazırla
                        RecordUpdateInfo = new CRecordUpdateInfo();
                        RecordUpdateInfo.TableInfo = TableInfo;
                        // Part update numbers are moved past the real table's highest update
                        // number, the same scheme used for relations. Example: real highest 2 and
                        // row UpdateNo 1 give 3. The relation and assignment loaders add the same
                        // offset again when they look updates up.
                        RecordUpdateInfo.No = TableInfo.TableInfo.RecordUpdates.GetMaxNumber() + (int)Row["UpdateNo"];
                        RecordUpdateInfo.CulturalExplanations.Value = (string)Row["Explanation"];
                        RecordUpdateInfo.UpdateType = (CRecordUpdateType)(byte)Row["UpdateType"];
                        
                        UpdateProjectInfo = null;
                        // The updated table may belong to another project, chosen the same way as
                        // the real table in LoadTables: this project when the numbers match,
                        // otherwise a search of the project collection.
                        if (ProjectInfo.No == (int)Row["UpdateProjectNo"])
                            UpdateProjectInfo = ProjectInfo;
                        else
                            UpdateProjectInfo = ProjectInfo.Projects.GetByNo((int)Row["UpdateProjectNo"]);

                        // Güncelleme yapılacak projenin bilgisi bulunamazsa hata oluştur
                        if (UpdateProjectInfo == null)
                            throw new CProjectException("Bölüm kayıt güncellemesinin yapılacağı proje bulunamadı !" + Environment.NewLine + TableInfo.GetIdentifierMessage() +
                            Environment.NewLine + "UpdateNo = " + RecordUpdateInfo.No +
                            Environment.NewLine + "UpdateProjectNo = " + Row["UpdateProjectNo"]);
                            
                        // Güncelleme yapılacak tablonun bilgisi bulunamazsa hata oluştur
                        RecordUpdateInfo.UpdateTableInfo = UpdateProjectInfo.Tables.GetByNo((int)Row["UpdateTableNo"]);
                        if (RecordUpdateInfo.UpdateTableInfo == null)
                            throw new CProjectException("Bölüm kayıt güncellemesinin yapılacağı tablo bulunamadı !" + Environment.NewLine + TableInfo.GetIdentifierMessage() +
                            Environment.NewLine + "UpdateNo = " + RecordUpdateInfo.No +
                            Environment.NewLine + "UpdateTableNo = " + Row["UpdateTableNo"]);

                        // The filter is kept as raw text here, while the condition below is turned
                        // into an expression bound to this part under the update's
                        // ConditionMethodName.
                        RecordUpdateInfo.Filter = (string)Row["Filter"];
                        RecordUpdateInfo.Condition = CExpressionInfo.GetExpressionInfo(this, (string)Row["Condition"], RecordUpdateInfo.ConditionMethodName);
                        RecordUpdateInfo.ControlType = (CRecordUpdateControlType)(byte)Row["ControlType"];

                        // Kayıt değeri veya zorunlu kayıt oluştur ise
                        if ((RecordUpdateInfo.UpdateType == CRecordUpdateType.Row) || (RecordUpdateInfo.ControlType == CRecordUpdateControlType.MustCreateIfNotExist))
                        {
                            // Güncelleme yapılacak bölüm bilgisi bulunamazsa hata oluştur
                            RecordUpdateInfo.UpdatePartInfo = UpdateProjectInfo.Parts.GetByNo((int)Row["UpdatePartNo"]);
                            // A Row-type update, or one that must create a missing record, also
                            // needs the part that edits the updated table. A missing part number
                            // throws, and so does a part whose main table is not that table.
                            // Reading MainTableInfo loads that part's tables.
                            if (RecordUpdateInfo.UpdatePartInfo == null)
                                throw new CProjectException("Bölüm kayıt güncellemesinin yapılacağı bölüm bulunamadı !" + Environment.NewLine + TableInfo.GetIdentifierMessage() +
                                Environment.NewLine + "UpdateNo = " + RecordUpdateInfo.No +
                                Environment.NewLine + "UpdatePartNo = " + Row["UpdatePartNo"]);

                            // Bölüm ana tablo ile tablo aynı değilse hata oluştur
                            if (RecordUpdateInfo.UpdatePartInfo.MainTableInfo.TableInfo != RecordUpdateInfo.UpdateTableInfo)
                                throw new CProjectException("Bölüm kayıt güncellemesinin yapılacağı bölüm ana tablosu ile tablo aynı değil !" + Environment.NewLine + TableInfo.GetIdentifierMessage() +
                                Environment.NewLine + "UpdateNo = " + RecordUpdateInfo.No +
                                Environment.NewLine + "UpdatePartNo = " + Row["UpdatePartNo"]);
                        }

                        // Tablo kayıt güncelleme bilgisine ekle
                        TableInfo.RecordUpdates.Add(RecordUpdateInfo);

                        // İlk kayıt güncellemesi ise alan bağlantı ve alan atamalarını yükleme metodunu ön cepheden çağırılacak metotla ortaklaştır
                        if (ARecordUpdateInfo == null)
                        {
                            // The first update hosts the field relation and field assignment
                            // loaders for all updates of the part.
                            ARecordUpdateInfo = RecordUpdateInfo;

                            // Kayıt güncelleme alan bağlantılarını yükleme metoduna bağla
                            RecordUpdateInfo.FieldRelations.OnLoadItems = LoadRecordUpdateFieldRelations;

                            // Kayıt güncelleme alan atamalarını yükleme metoduna bağla
                            RecordUpdateInfo.FieldAssignments.OnLoadItems = LoadRecordUpdateFieldAssignments;
                        }
                        else
                        {
                            // Later updates are pointed at the first update's lists for both kinds
                            // of detail.
                            RecordUpdateInfo.FieldRelations.OwnerCallOnLoadItems = ARecordUpdateInfo.FieldRelations.CallOnLoadItems;
                            RecordUpdateInfo.FieldAssignments.OwnerCallOnLoadItems = ARecordUpdateInfo.FieldAssignments.CallOnLoadItems;
                        }
                    }
                }
                finally
                {
                    Rows.Dispose();
                }
            }
            catch (Exception Error)
            {
                // Hata oluşursa, tablo kayıt güncellemelerini temizle
                ClearRecordUpdates();

                throw Error;
            }
        }

        // Tablo kayıt güncelleme alan bağlantılarını yükle
        protected void LoadRecordUpdateFieldRelations(object Sender, EventArgs e)
        {
            // Yükleyici yoksa çık
            if (Loader == null)
                return;

            // Nothing is cleared before the query. A failure clears all record updates through
            // ClearRecordUpdates, including those copied from the real table.
            try
            {
                // Bölüm tablosuna ait kayıt güncellemelerinin alan bağlantılarını yükle
                DataTable Rows = Loader.LoadPartRecordUpdateFieldRelations(ProjectInfo.No, No);
                try
                {
                    CPartTableInfo TableInfo;
                    CRecordUpdateInfo RecordUpdateInfo;
                    CRecordUpdateFieldRelationInfo FieldRelationInfo;

                    foreach (DataRowView Row in Rows.DefaultView)
                    {
                        // Bölüm tablosu bulunamazsa hata oluştur
                        TableInfo = Tables.GetByNo((int)Row["PartTableNo"]);
                        if (TableInfo == null)
                            throw new CProjectException("Bölüm kayıt güncelleme alan bağlantısının ait olduğu bölüm tablosu bulunamadı !" + Environment.NewLine + GetIdentifierMessage() +
                            Environment.NewLine + "PartTableNo = " + Row["PartTableNo"]);

                        // Kayıt güncelleme bilgisi bulunamazsa hata oluştur (Kayıt güncellemelerinde gerçek tablodakiler önce geliyor)
                        RecordUpdateInfo = TableInfo.RecordUpdates.GetByNo(TableInfo.TableInfo.RecordUpdates.GetMaxNumber() + (int)Row["UpdateNo"]);
                        // Uses the shifted number, because LoadRecordUpdates stored part updates
                        // above the real ones.
                        if (RecordUpdateInfo == null)
                            throw new CProjectException("Bölüm kayıt güncelleme alan bağlantısının ait olduğu kayıt güncellemesi bulunamadı !" + Environment.NewLine + TableInfo.GetIdentifierMessage() +
                            Environment.NewLine + "UpdateNo = " + Row["UpdateNo"]);
                        
                        // Kayıt güncelleme alan bağlantısını hazırla
                        FieldRelationInfo = new CRecordUpdateFieldRelationInfo(RecordUpdateInfo);
                        // The relation number is taken from the row as is; only update numbers are
                        // shifted.
                        FieldRelationInfo.No = (int)Row["RelationNo"];
                        
                        // Bağlantılı değer tipi
                        FieldRelationInfo.RelationedValueType = (CValueType)(byte)Row["RelationedValueType"];

                        // Bağlantılı değer tipi alan ise
                        if (FieldRelationInfo.RelationedValueType == CValueType.Field)
                        {
                            // Alan bulunamazsa hata oluştur
                            FieldRelationInfo.RelationedFieldInfo = TableInfo.GetByNo((int)Row["RelationedFieldNo"]);
                            // Only a Field-type relationed value needs a source field, looked up
                            // by number among this part table's fields. Other value types skip
                            // this lookup.
                            if (FieldRelationInfo.RelationedFieldInfo == null)
                                throw new CProjectException("Bölüm kayıt güncelleme alan bağlantısına ait bağlantılı alan bulunamadı !" + Environment.NewLine + TableInfo.GetIdentifierMessage() +
                                Environment.NewLine + "UpdateNo = " + RecordUpdateInfo.No +
                                Environment.NewLine + "RelationedFieldNo = " + Row["RelationedFieldNo"]);
                        }

                        // Alan bulunamazsa hata oluştur
                        FieldRelationInfo.RelationFieldInfo = RecordUpdateInfo.UpdateTableInfo.GetByNo((int)Row["RelationFieldNo"]);
                        // The relation field is on the table being updated, and it is required for
                        // every value type, because its SystemType drives the conversion below.
                        if (FieldRelationInfo.RelationFieldInfo == null)
                            throw new CProjectException("Bölüm kayıt güncelleme alan bağlantısına ait bağlantı alanı bulunamadı !" + Environment.NewLine + TableInfo.GetIdentifierMessage() +
                            Environment.NewLine + "UpdateNo = " + RecordUpdateInfo.No +
                            Environment.NewLine + "RelationFieldNo = " + Row["RelationFieldNo"]);
                            
                        // Bağlantılı değer tipi değer ise
                        if (FieldRelationInfo.RelationedValueType == CValueType.Value)
                        {
                            // Bağlantılı değer varsa
                            if (!string.IsNullOrEmpty((string)Row["RelationedValue"]))
                            {
                                // An empty string leaves RelationedValue unset. Otherwise the text
                                // is converted with the invariant culture to the relation field's
                                // type. For example, text 12.5 for a decimal field becomes 12.5 on
                                // any machine culture, while text abc for an int field throws and
                                // is wrapped with the update number.
                                try
                                {
                                    FieldRelationInfo.RelationedValue = Convert.ChangeType(Row["RelationedValue"], FieldRelationInfo.RelationFieldInfo.SystemType, System.Globalization.CultureInfo.InvariantCulture);
                                }
                                catch (Exception Error)
                                {
                                    // Bağlantılı değer atanırken hata oluşur ise hata mesajı oluştur
                                    throw new CProjectException("Bölüm kayıt güncelleme alan bağlantısına bağlantılı değer atanırken hata oluştu !" + Environment.NewLine + TableInfo.GetIdentifierMessage() +
                                    Environment.NewLine + "UpdateNo = " + RecordUpdateInfo.No +
                                    Environment.NewLine + "RelationedValue = " + Row["RelationedValue"], Error);
                                }
                            }
                        }
                        
                        // Kayıt güncelleme alan bağlantı bilgilerine ekle
                        RecordUpdateInfo.FieldRelations.Add(FieldRelationInfo);
                    }
                }
                finally
                {
                    Rows.Dispose();
                }

                // Tablolarda kayıt güncelleme alan bağlantıları hazırla (pencere,...)
                foreach (CPartTableInfo TableInfo in Tables)
                {
                    // Each table checks its update field relations once every row is attached.
                    TableInfo.ControlRecordUpdateFieldRelations();
                }
            }
            catch (Exception Error)
            {
                // Hata oluşursa, tablo kayıt güncellemelerini temizle
                ClearRecordUpdates();

                throw Error;
            }
        }

        // Tablo kayıt güncelleme alan atamalarını yükle
        protected void LoadRecordUpdateFieldAssignments(object Sender, EventArgs e)
        {
            // Yükleyici yoksa çık
            if (Loader == null)
                return;

            // Same error handling as the relation loader: a failure clears all record updates and
            // rethrows.
            try
            {
                // Bölüm tablosuna ait kayıt güncellemelerinin alan atamalarını yükle
                DataTable Rows = Loader.LoadPartRecordUpdateFieldAssignments(ProjectInfo.No, No);
                try
                {
                    CPartTableInfo TableInfo;
                    CRecordUpdateInfo RecordUpdateInfo;
                    CRecordUpdateFieldAssignmentInfo FieldAssignmentInfo;

                    foreach (DataRowView Row in Rows.DefaultView)
                    {
                        // Bölüm tablosu bulunamazsa hata oluştur
                        TableInfo = Tables.GetByNo((int)Row["PartTableNo"]);
                        if (TableInfo == null)
                            throw new CProjectException("Bölüm kayıt güncelleme alan atamasının ait olduğu bölüm tablosu bulunamadı !" + Environment.NewLine + GetIdentifierMessage() +
                            Environment.NewLine + "PartTableNo = " + Row["PartTableNo"]);

                        // Kayıt güncelleme bilgisi bulunamazsa hata oluştur (Kayıt güncellemelerinde gerçek tablodakiler önce geliyor)
                        RecordUpdateInfo = TableInfo.RecordUpdates.GetByNo(TableInfo.TableInfo.RecordUpdates.GetMaxNumber() + (int)Row["UpdateNo"]);
                        if (RecordUpdateInfo == null)
                            throw new CProjectException("Bölüm kayıt güncelleme alan atamasının ait olduğu kayıt güncellemesi bulunamadı !" + Environment.NewLine + TableInfo.GetIdentifierMessage() +
                            Environment.NewLine + "UpdateNo = " + Row["UpdateNo"]);
                        
                        // Kayıt güncelleme alan atamasını hazırla
                        FieldAssignmentInfo = new CRecordUpdateFieldAssignmentInfo(RecordUpdateInfo);
                        
                        // Alan bulunamazsa hata oluştur
                        FieldAssignmentInfo.TargetFieldInfo = RecordUpdateInfo.UpdateTableInfo.GetByNo((int)Row["TargetFieldNo"]);
                        // The target field belongs to the updated table and must not be visual; a
                        // visual target throws just below.
                        if (FieldAssignmentInfo.TargetFieldInfo == null)
                            throw new CProjectException("Bölüm kayıt güncelleme alan atamasına ait hedef alan bulunamadı !" + Environment.NewLine + TableInfo.GetIdentifierMessage() +
                            Environment.NewLine + "UpdateNo = " + RecordUpdateInfo.No +
                            Environment.NewLine + "TargetFieldNo = " + Row["TargetFieldNo"]);

                        // Alan görsel ise hata oluştur
                        if (FieldAssignmentInfo.TargetFieldInfo.Visual)
                            throw new CProjectException("Bölüm kayıt güncelleme alan atamasına ait hedef alan görsel olamaz !" + Environment.NewLine + TableInfo.GetIdentifierMessage() +
                            Environment.NewLine + "UpdateNo = " + RecordUpdateInfo.No +
                            Environment.NewLine + "TargetFieldName = " + FieldAssignmentInfo.TargetFieldInfo.Name);

                        // Kaynak değer tipi
                        FieldAssignmentInfo.SourceValueType = (CValueType)(byte)Row["SourceValueType"];

                        // Kaynak değer tipi alan ise
                        if (FieldAssignmentInfo.SourceValueType == CValueType.Field)
                        {
                            // Alan bulunamazsa hata oluştur
                            FieldAssignmentInfo.SourceFieldInfo = TableInfo.GetByNo((int)Row["SourceFieldNo"]);
                            // A Field source comes from this part table, by number. Any other
                            // source type is treated as a literal converted to the target field's
                            // type, and an empty string leaves SourceValue unset.
                            if (FieldAssignmentInfo.SourceFieldInfo == null)
                                throw new CProjectException("Bölüm kayıt güncelleme alan atamasına ait kaynak alan bulunamadı !" + Environment.NewLine + TableInfo.GetIdentifierMessage() +
                                Environment.NewLine + "UpdateNo = " + RecordUpdateInfo.No +
                                Environment.NewLine + "SourceFieldNo = " + Row["SourceFieldNo"]);
                        }
                        // Kaynak değer tipi değer ise
                        else
                        {
                            // Kaynak değer varsa
                            if (!string.IsNullOrEmpty((string)Row["SourceValue"]))
                            {
                                try
                                {
                                    // Conversion uses the invariant culture and the target's
                                    // SystemType. Text 1 for an int target becomes integer 1; text
                                    // that cannot be converted throws, wrapped with the update
                                    // number and the raw value.
                                    FieldAssignmentInfo.SourceValue = Convert.ChangeType(Row["SourceValue"], FieldAssignmentInfo.TargetFieldInfo.SystemType, System.Globalization.CultureInfo.InvariantCulture);
                                }
                                catch (Exception Error)
                                {
                                    // Kaynak değer atanırken hata oluşur ise hata mesajı oluştur
                                    throw new CProjectException("Bölüm kayıt güncelleme alan atamasına ait kaynak değer atanırken hata oluştu !" + Environment.NewLine + TableInfo.GetIdentifierMessage() +
                                    Environment.NewLine + "UpdateNo = " + RecordUpdateInfo.No +
                                    Environment.NewLine + "SourceValue = " + Row["SourceValue"], Error);
                                }
                            }
                        }
                        
                        // Zıt kaynak değer tipi
                        FieldAssignmentInfo.OppositeSourceValueType = (CValueType)(byte)Row["OppositeSourceValueType"];
                        
                        // Kayıt güncelleme fark ise
                        if (RecordUpdateInfo.UpdateType == CRecordUpdateType.Field)
                        {
                            // Zıt kaynak değer tipi alan ise
                            if (FieldAssignmentInfo.OppositeSourceValueType == CValueType.Field)
                            {
                                // Alan bulunamazsa hata oluştur
                                FieldAssignmentInfo.OppositeSourceFieldInfo = TableInfo.GetByNo((int)Row["OppositeSourceFieldNo"]);
                                // The opposite source is resolved only for Field-type updates. For
                                // other update types OppositeSourceValueType is stored, but no
                                // opposite field or value is read.
                                if (FieldAssignmentInfo.OppositeSourceFieldInfo == null)
                                    throw new CProjectException("Bölüm kayıt güncelleme alan atamasına ait zıt kaynak alan bulunamadı !" + Environment.NewLine + TableInfo.GetIdentifierMessage() +
                                    Environment.NewLine + "UpdateNo = " + RecordUpdateInfo.No +
                                    Environment.NewLine + "OppositeSourceFieldNo = " + Row["OppositeSourceFieldNo"]);
                            }
                            // Zıt kaynak değer tipi değer ise
                            else
                            {
                                // Zıt kaynak değer varsa
                                if (!string.IsNullOrEmpty((string)Row["OppositeSourceValue"]))
                                {
                                    try
                                    {
                                        // Same conversion as the source value, again against the
                                        // target field's type.
                                        FieldAssignmentInfo.OppositeSourceValue = Convert.ChangeType(Row["OppositeSourceValue"], FieldAssignmentInfo.TargetFieldInfo.SystemType, System.Globalization.CultureInfo.InvariantCulture);
                                    }
                                    catch (Exception Error)
                                    {
                                        // Zıt kaynak değer atanırken hata oluşur ise hata mesajı oluştur
                                        throw new CProjectException("Bölüm kayıt güncelleme alan atamasına ait zıt kaynak değer atanırken hata oluştu !" + Environment.NewLine + TableInfo.GetIdentifierMessage() +
                                        Environment.NewLine + "UpdateNo = " + RecordUpdateInfo.No +
                                        Environment.NewLine + "OppositeSourceValue = " + Row["OppositeSourceValue"], Error);
                                    }
                                }
                            }
                        }
                        
                        // Atama tipi
                        FieldAssignmentInfo.AssignmentType = (CFieldAssignmentType)(byte)Row["AssignmentType"];

                        // Zıt atama tipi
                        FieldAssignmentInfo.OppositeAssignmentType = (CFieldAssignmentType)(byte)Row["OppositeAssignmentType"];
                        
                        // Kayıt güncelleme alan atama bilgilerine ekle
                        RecordUpdateInfo.FieldAssignments.Add(FieldAssignmentInfo);
                    }
                }
                finally
                {
                    Rows.Dispose();
                }

                // Tablolarda kayıt güncelleme alan atamaları hazırla (pencere,...)
                foreach (CPartTableInfo TableInfo in Tables)
                {
                    // Each table checks its update field assignments once every row is attached.
                    TableInfo.ControlRecordUpdateFieldAssignments();
                }
            }
            catch (Exception Error)
            {
                // Hata oluşursa, tablo kayıt güncellemelerini temizle
                ClearRecordUpdates();

                throw Error;
            }
        }

        // Tablo üst bölüm tablo alan bağlantılarını yükle
        protected void LoadParentTableFieldRelations(object Sender, EventArgs e)
        {
            // Yükleyici yoksa çık
            if (Loader == null)
                return;

            try
            {
                // Starts empty, so a reload does not append to relations from an earlier load.
                ClearParentTableFieldRelations();

                // Bölüm tablosuna ait üst bölüm tablo alan bağlantılarını yükle
                DataTable Rows = Loader.LoadParentPartTableFieldRelations(ProjectInfo.No, No);
                try
                {
                    CPartTableInfo TableInfo;
                    CParentTableFieldRelationInfo ParentTableFieldRelationInfo;

                    foreach (DataRowView Row in Rows.DefaultView)
                    {
                        // Bölüm tablosu bulunamazsa hata oluştur
                        TableInfo = Tables.GetByNo((int)Row["PartTableNo"]);
                        if (TableInfo == null)
                            throw new CProjectException("Bölüm üst tablo alan bağlantısının ait olduğu bölüm tablosu bulunamadı !" + Environment.NewLine + GetIdentifierMessage() +
                            Environment.NewLine + "PartTableNo = " + Row["PartTableNo"]);
                        
                        // Üst bölüm tablo eksik uyarı hatası oluştur
                        if (TableInfo.ParentTableInfo == null)
                            throw new CProjectException("Bölüm üst tablo alan bağlantısı kurulmuş tabloya ait üst tablo tanımlanmamış !" + Environment.NewLine + TableInfo.GetIdentifierMessage());

                        // Üst bölüm tablo alan bağlantısını hazırla
                        ParentTableFieldRelationInfo = new CParentTableFieldRelationInfo(TableInfo.ParentTableFieldRelations);

                        // Alan bulunamazsa hata oluştur
                        ParentTableFieldRelationInfo.RelationedFieldInfo = TableInfo.Fields.GetByRealFieldNo((int)Row["RelationedFieldNo"]);
                        // Both field numbers in the row are looked up with GetByRealFieldNo rather
                        // than GetByNo: the relationed field in this table and the relation field
                        // in its parent. A row for a table without a parent throws just above.
                        if (ParentTableFieldRelationInfo.RelationedFieldInfo == null)
                            throw new CProjectException("Bölüm üst tablo alan bağlantısına ait bağlantılı tablo alanı bulunamadı !" + Environment.NewLine + TableInfo.GetIdentifierMessage() +
                            Environment.NewLine + "RelationedFieldNo = " + Row["RelationedFieldNo"]);

                        // Üst bölüm tablo bağlantı tablo alanı
                        ParentTableFieldRelationInfo.RelationFieldInfo = TableInfo.ParentTableInfo.Fields.GetByRealFieldNo((int)Row["RelationFieldNo"]);
                        if (ParentTableFieldRelationInfo.RelationFieldInfo == null)
                            throw new CProjectException("Bölüm üst tablo alan bağlantısına ait bağlantı tablo alanı bulunamadı !" + Environment.NewLine + TableInfo.GetIdentifierMessage() +
                            Environment.NewLine + "RelationFieldNo = " + Row["RelationFieldNo"]);
                        
                        // Üst bölüm tablo alan bağlantı bilgilerine ekle
                        TableInfo.ParentTableFieldRelations.Add(ParentTableFieldRelationInfo);
                    }
                }
                finally
                {
                    Rows.Dispose();
                }
                
                // Üst bölüm tablosu tanımlanmış tablolarda alan bağlantısı zorunlu
                foreach (CPartTableInfo TableInfo in Tables)
                {
                    // Üst bölüm tablosu tanımlanmış tabloda en az bir üst bölüm tablo alan bağlantısı olmalı
                    if ((TableInfo.ParentTableFieldRelations.Count == 0) && (TableInfo.ParentTableInfo != null))
                        throw new CProjectException("Bölüm üst tablosu tanımlanmış tabloya ait en az bir bölüm üst tablo alan bağlantısı olmalı !" + Environment.NewLine + TableInfo.GetIdentifierMessage());
                    
                    // Tablolarda üst bölüm tablo alan bağlantıları hazırla (artan otomatik,...)
                    TableInfo.ControlParentTableFieldRelations();
                }
                
                // Before this pass, each table that has a parent must have at least one relation
                // (zero rows throws), and its relations are checked on their own. Auto-increment
                // checks run in this separate pass, only after every table has passed those
                // checks.
                foreach (CPartTableInfo TableInfo in Tables)
                {
                    TableInfo.ControlParentTableFieldRelationsAutoIncrement();
                }
            }
            catch (Exception Error)
            {
                // Hata oluşursa, tablo üst bölüm tablo alan bağlantılarını temizle
                ClearParentTableFieldRelations();

                throw Error;
            }
        }
        
        // Tablo sıralanmış alanları yükle
        protected void LoadOrderedFields(object Sender, EventArgs e)
        {
            // Yükleyici yoksa çık
            if (Loader == null)
                return;

            try
            {
                // Starts empty, so the fallback copy below and the row entries do not add to an
                // earlier load.
                ClearOrderedFields();

                // Bölüm tablosuna ait sıralanmış alanları yükle
                DataTable Rows = Loader.LoadPartTableOrderedFields(ProjectInfo.No, No);
                try
                {
                    CPartTableInfo TableInfo;
                    COrderedFieldInfo OrderedFieldInfo;

                    // One row per ordered field. After the loop, a part table with no rows here
                    // falls back to copies of its real table's ordered fields, bound to the part
                    // table's fields. A table with at least one row uses only its own.
                    foreach (DataRowView Row in Rows.DefaultView)
                    {
                        // Bölüm tablosu bulunamazsa hata oluştur
                        TableInfo = Tables.GetByNo((int)Row["PartTableNo"]);
                        if (TableInfo == null)
                            throw new CProjectException("Bölüm tablo sıralanmış alanının ait olduğu bölüm tablosu bulunamadı !" + Environment.NewLine + GetIdentifierMessage() +
                            Environment.NewLine + "PartTableNo = " + Row["PartTableNo"]);

                        // Sıralanmış alanı hazırla
                        OrderedFieldInfo = new COrderedFieldInfo(TableInfo.Fields);
                        // Ordered fields are bound to the part table's field list, so their field
                        // references resolve against the part table, not the real one.
                        OrderedFieldInfo.LoadFromRow(Row);

                        // Sıralanmış alan bilgilerine ekle
                        TableInfo.OrderedFields.Add(OrderedFieldInfo);
                    }
                }
                finally
                {
                    Rows.Dispose();
                }

                // Sıralanmamış tablolarda, sıralanmış alanlar, sıralanmış tablo alanları kullanılsın
                foreach (CPartTableInfo TableInfo in Tables)
                    if ((TableInfo.OrderedFields.Count == 0) && (TableInfo.TableInfo.OrderedFields.Count > 0))
                        TableInfo.TableInfo.OrderedFields.CopyTo(TableInfo.Fields, TableInfo.OrderedFields);
            }
            catch (Exception Error)
            {
                // Hata oluşursa, tablo sıralanmış alanları temizle
                ClearOrderedFields();

                throw Error;
            }
        }

        // Tablo gruplanmış alanları yükle
        protected void LoadGridGroupedFields(object Sender, EventArgs e)
        {
            // Yükleyici yoksa çık
            if (Loader == null)
                return;

            try
            {
                ClearGridGroupedFields();

                // Bölüm tablosuna ait gruplanmış alanları yükle
                DataTable Rows = Loader.LoadPartTableGroupedFields(ProjectInfo.No, No);
                try
                {
                    CPartTableInfo TableInfo;
                    CGroupedFieldInfo GridGroupedFieldInfo;

                    // Same scheme as ordered fields. A part table with no grouped-field rows takes
                    // copies of the real table's grid grouped fields after the loop.
                    foreach (DataRowView Row in Rows.DefaultView)
                    {
                        // Bölüm tablosu bulunamazsa hata oluştur
                        TableInfo = Tables.GetByNo((int)Row["PartTableNo"]);
                        if (TableInfo == null)
                            throw new CProjectException("Bölüm tablo gruplanmış alanının ait olduğu bölüm tablosu bulunamadı !" + Environment.NewLine + GetIdentifierMessage() +
                            Environment.NewLine + "PartTableNo = " + Row["PartTableNo"]);

                        // Gruplanmış alanı hazırla
                        GridGroupedFieldInfo = new CGroupedFieldInfo(TableInfo.Fields);
                        // Bound to the part table's fields, like ordered fields.
                        GridGroupedFieldInfo.LoadFromRow(Row);

                        // Gruplanmış alan bilgilerine ekle
                        TableInfo.GridGroupedFields.Add(GridGroupedFieldInfo);
                    }
                }
                finally
                {
                    Rows.Dispose();
                }

                // Gruplanmamış tablolarda, gruplanmış alanlar, gruplanmış tablo alanları kullanılsın
                foreach (CPartTableInfo TableInfo in Tables)
                    if ((TableInfo.GridGroupedFields.Count == 0) && (TableInfo.TableInfo.GridGroupedFields.Count > 0))
                        TableInfo.TableInfo.GridGroupedFields.CopyTo(TableInfo.Fields, TableInfo.GridGroupedFields);
            }
            catch (Exception Error)
            {
                // Hata oluşursa, tablo gruplanmış alanları temizle
                ClearGridGroupedFields();

                throw Error;
            }
        }

        // Tablo hesap ifadelerini yükle
        protected void LoadExpressions(object Sender, EventArgs e)
        {
            // Yükleyici yoksa çık
            if (Loader == null)
                return;

            try
            {
                ClearExpressions();

                // Gerçek tablo hesap ifadelerini bölüm tablolarına kopyala
                foreach (CPartTableInfo TableInfo in Tables)
                {
                    // Real-table expressions are copied into each part table first, so part rows
                    // add to them rather than replace them. The copies belong to the part table.
                    foreach (CTableExpressionInfo ExpressionInfo in TableInfo.TableInfo.Expressions)
                        TableInfo.Expressions.Add(ExpressionInfo.Copy(TableInfo));
                }
                
                // Bölüm tablosuna ait hesap ifadelerini yükle
                DataTable Rows = Loader.LoadPartTableExpressions(ProjectInfo.No, No);
                try
                {
                    CPartTableInfo TableInfo;
                    CTableExpressionInfo ExpressionInfo;

                    foreach (DataRowView Row in Rows.DefaultView)
                    {
                        // Bölüm tablosu bulunamazsa hata oluştur
                        TableInfo = Tables.GetByNo((int)Row["PartTableNo"]);
                        if (TableInfo == null)
                            throw new CProjectException("Bölüm tablo ifadesinin ait olduğu bölüm tablosu bulunamadı !" + Environment.NewLine + GetIdentifierMessage() +
                            Environment.NewLine + "PartTableNo = " + Row["PartTableNo"]);

                        // Hesap ifadesini hazırla
                        ExpressionInfo = new CTableExpressionInfo(TableInfo);
                        ExpressionInfo.LoadFromRow(Row);

                        // Hesap ifadesi bilgilerine ekle
                        TableInfo.Expressions.Add(ExpressionInfo);
                    }
                }
                finally
                {
                    Rows.Dispose();
                }
            }
            catch (Exception Error)
            {
                // Hata oluşursa, tablo hesap ifadelerini temizle
                ClearExpressions();

                throw Error;
            }
        }

        // Tablo kayıt tipi pencerelerini yükle
        protected void LoadRecordTypeForms(object Sender, EventArgs e)
        {
            // Yükleyici yoksa çık
            if (Loader == null)
                return;

            try
            {
                // Starts empty, so a reload does not append to record type forms from an earlier
                // load.
                ClearRecordTypeForms();

                // Bölüm tablosuna ait kayıt tipi pencerelerini yükle
                DataTable Rows = Loader.LoadPartTableRecordTypeForms(ProjectInfo.No, No);
                try
                {
                    CPartTableInfo TableInfo;
                    CPartTableRecordTypeFormInfo RecordTypeFormInfo;

                    foreach (DataRowView Row in Rows.DefaultView)
                    {
                        // Bölüm tablosu bulunamazsa hata oluştur
                        TableInfo = Tables.GetByNo((int)Row["PartTableNo"]);
                        if (TableInfo == null)
                            throw new CProjectException("Bölüm tablo kayıt tipi penceresinin ait olduğu bölüm tablosu bulunamadı !" + Environment.NewLine + GetIdentifierMessage() +
                            Environment.NewLine + "PartTableNo = " + Row["PartTableNo"]);

                        // Kayıt tipi pencereyi hazırla
                        RecordTypeFormInfo = new CPartTableRecordTypeFormInfo();

                        // Sabit değeri bulunamazsa hata oluştur
                        RecordTypeFormInfo.ConstantValue = TableInfo.RecordTypeConstantInfo.Values.GetByValue((double)Row["ConstantValue"]);
                        // The row's ConstantValue, read as a double, is matched against the values
                        // of the table's record type constant set in LoadTables. The form number
                        // that follows is looked up among this part's forms.
                        if (RecordTypeFormInfo.ConstantValue == null)
                            throw new CProjectException("Bölüm tablo kayıt tipi penceresine ait sabit değeri bulunamadı !" + Environment.NewLine + TableInfo.GetIdentifierMessage() +
                            Environment.NewLine + "ConstantValue = " + Row["ConstantValue"]);
                        
                        // Pencere bilgisi
                        RecordTypeFormInfo.FormInfo = Forms.GetByNo((int)Row["FormNo"]);
                        if (RecordTypeFormInfo.ConstantValue == null)
                            throw new CProjectException("Bölüm tablo kayıt tipi penceresine ait sabit değeri bulunamadı !" + Environment.NewLine + TableInfo.GetIdentifierMessage() +
                            Environment.NewLine + "ConstantValue = " + Row["ConstantValue"]);

                        // Kayıt tipi pencere bilgilerine ekle
                        TableInfo.RecordTypeForms.Add(RecordTypeFormInfo);
                    }
                }
                finally
                {
                    Rows.Dispose();
                }
            }
            catch (Exception Error)
            {
                // Hata oluşursa, tablo kayıt tipi pencerelerini temizle
                ClearRecordTypeForms();

                throw Error;
            }
        }

        // Tablo alan özetlerini yükle
        protected void LoadFieldSummaries(object Sender, EventArgs e)
        {
            // Yükleyici yoksa çık
            if (Loader == null)
                return;

            try
            {
                // ClearFieldSummaries also clears the summaries' field relations.
                ClearFieldSummaries();

                // Alan özet yapılarını tablo alan bilgileriyle eşleştiren ön cepheden çağırılacak metot
                CFieldSummaryInfo AFieldSummaryInfo = null;

                // Bölüm tablosuna ait alan özetlerini yükle
                DataTable Rows = Loader.LoadPartFieldSummaries(ProjectInfo.No, No);
                try
                {
                    CPartTableInfo TableInfo;
                    CFieldSummaryInfo FieldSummaryInfo;

                    foreach (DataRowView Row in Rows.DefaultView)
                    {
                        // Bölüm tablosu bulunamazsa hata oluştur
                        TableInfo = Tables.GetByNo((int)Row["PartTableNo"]);
                        if (TableInfo == null)
                            throw new CProjectException("Bölüm alan özetinin ait olduğu bölüm tablosu bulunamadı !" + Environment.NewLine + GetIdentifierMessage() +
                            Environment.NewLine + "PartTableNo = " + Row["PartTableNo"]);

                        // Üst bölüm tablo eksik uyarı hatası oluştur
                        if (TableInfo.ParentTableInfo == null)
                            throw new CProjectException("Bölüm alan özeti tanımlanmış tabloya ait üst tablo tanımlanmamış !" + Environment.NewLine + TableInfo.GetIdentifierMessage());

                        // Alan özetini hazırla
                        FieldSummaryInfo = new CFieldSummaryInfo(TableInfo.FieldSummaries);
                        // A summary may only be defined on a table that has a parent, checked just
                        // above. It ties a numeric field of this table to a numeric field of
                        // another part table.
                        FieldSummaryInfo.No = (int)Row["SummaryNo"];
                        FieldSummaryInfo.CulturalExplanations.Value = (string)Row["Explanation"];

                        // Özet edilen tablo bilgisi
                        FieldSummaryInfo.TableInfo = TableInfo;

                        // Özet edilen alan bilgisi
                        FieldSummaryInfo.FieldInfo = TableInfo.Fields.GetByRealFieldNo((int)Row["FieldNo"]);
                        // FieldNo is resolved through GetByRealFieldNo on this part table, and the
                        // field it finds must be numeric.
                        if (FieldSummaryInfo.FieldInfo == null)
                            throw new CProjectException("Bölüm alan özetine ait tablo alanı bulunamadı !" + Environment.NewLine + TableInfo.GetIdentifierMessage() +
                            Environment.NewLine + "SummaryNo = " + Row["SummaryNo"] +
                            Environment.NewLine  + "FieldNo = " + Row["FieldNo"]);

                        // Özet edilen alan nümerik değilse hata oluştur
                        if (!FieldSummaryInfo.FieldInfo.IsNumeric)
                            throw new CProjectException("Bölüm alan özetine ait tablo alanı nümerik bir alan olmalı !" + Environment.NewLine + TableInfo.GetIdentifierMessage() +
                            Environment.NewLine + "SummaryNo = " + FieldSummaryInfo.No +
                            Environment.NewLine + "FieldName = " + FieldSummaryInfo.FieldInfo.Name);

                        // Özet tablosu bilgisi
                        FieldSummaryInfo.SummaryTableInfo = Tables.GetByNo((int)Row["SummaryPartTableNo"]);

                        // Özet tablosu bilgisi bulunamazsa hata oluştur
                        if (FieldSummaryInfo.SummaryTableInfo == null)
                            throw new CProjectException("Bölüm alan özetine ait özet bölüm tablosu bulunamadı !" + Environment.NewLine + TableInfo.GetIdentifierMessage() +
                            Environment.NewLine + "SummaryNo = " + FieldSummaryInfo.No +
                            Environment.NewLine + "SummaryPartTableNo = " + Row["SummaryPartTableNo"]);

                        // Özet tablosu alan bilgisi
                        FieldSummaryInfo.SummaryFieldInfo = FieldSummaryInfo.SummaryTableInfo.Fields.GetByRealFieldNo((int)Row["SummaryFieldNo"]);
                        // The summary field must be numeric, must not be computed by an expression
                        // or SQL, and must not be the summarized field itself. Each rule throws
                        // with the summary number and the names involved.
                        if (FieldSummaryInfo.SummaryFieldInfo == null)
                            throw new CProjectException("Bölüm alan özetine ait özet bölüm tablo alanı bulunamadı !" + Environment.NewLine + TableInfo.GetIdentifierMessage() +
                            Environment.NewLine + "SummaryNo = " + FieldSummaryInfo.No +
                            Environment.NewLine + "SummaryPartTableName = " + FieldSummaryInfo.SummaryTableInfo.Name +
                            Environment.NewLine + "SummaryFieldNo = " + Row["SummaryFieldNo"]);

                        // Özet edilen tablo alanı nümerik olmalı
                        if (!FieldSummaryInfo.SummaryFieldInfo.IsNumeric)
                            throw new CProjectException("Bölüm alan özetine ait özet bölüm tablo alanı nümerik bir alan olmalı !" + Environment.NewLine + TableInfo.GetIdentifierMessage() +
                            Environment.NewLine + "SummaryNo = " + FieldSummaryInfo.No +
                            Environment.NewLine + "SummaryPartTableName = " + FieldSummaryInfo.SummaryTableInfo.Name +
                            Environment.NewLine + "SummaryFieldName = " + FieldSummaryInfo.SummaryFieldInfo.Name);

                        // Özet edilen tablo alanı hesaplanan bir alan olmamalı
                        if (FieldSummaryInfo.SummaryFieldInfo.HasExpression)
                            throw new CProjectException("Bölüm alan özetine ait özet bölüm tablo alanı ifade ile veya sql ifadesi ile hesaplanan bir alan olamaz !" + Environment.NewLine + TableInfo.GetIdentifierMessage() +
                            Environment.NewLine + "SummaryNo = " + FieldSummaryInfo.No +
                            Environment.NewLine + "SummaryPartTableName = " + FieldSummaryInfo.SummaryTableInfo.Name +
                            Environment.NewLine + "SummaryFieldName = " + FieldSummaryInfo.SummaryFieldInfo.Name);

                        // Tablo alanı ve özet tablo alanı aynı olmamalı
                        if (FieldSummaryInfo.FieldInfo == FieldSummaryInfo.SummaryFieldInfo)
                            throw new CProjectException("Bölüm alan özetine ait tablo alanı ile özet bölüm tablo alanı aynı olamaz !" + Environment.NewLine + TableInfo.GetIdentifierMessage() +
                            Environment.NewLine + "SummaryNo = " + FieldSummaryInfo.No +
                            Environment.NewLine + "FieldName = " + FieldSummaryInfo.FieldInfo.Name +
                            Environment.NewLine + "SummaryPartTableName = " + FieldSummaryInfo.SummaryTableInfo.Name +
                            Environment.NewLine + "SummaryFieldName = " + FieldSummaryInfo.SummaryFieldInfo.Name);

                        // Özet tipi
                        FieldSummaryInfo.SummaryType = (CSummaryItemType)(byte)Row["SummaryType"];

                        // Koşul
                        FieldSummaryInfo.Condition = CExpressionInfo.GetExpressionInfo(this, (string)Row["Condition"], FieldSummaryInfo.ConditionMethodName);

                        // Alan özet bilgilerine ekle
                        TableInfo.FieldSummaries.Add(FieldSummaryInfo);

                        // İlk alan özeti ise alan bağlantılarını yükleme metodunu ön cepheden çağırılacak metotla ortaklaştır
                        if (AFieldSummaryInfo == null)
                        {
                            // The first summary hosts the field relation loader for every summary
                            // of the part.
                            AFieldSummaryInfo = FieldSummaryInfo;

                            // Alan özet alan bağlantılarını yükleme metoduna bağla
                            FieldSummaryInfo.FieldRelations.OnLoadItems = LoadFieldSummaryFieldRelations;
                        }
                        else
                        {
                            // Later summaries are pointed at the first summary's relation list.
                            FieldSummaryInfo.FieldRelations.OwnerCallOnLoadItems = AFieldSummaryInfo.FieldRelations.CallOnLoadItems;
                        }
                   }
                }
                finally
                {
                    Rows.Dispose();
                }
            }
            catch (Exception Error)
            {
                // Hata oluşursa, tablo alan özetlerini temizle
                ClearFieldSummaries();

                throw Error;
            }
        }

        // Tablo alan özet alan bağlantılarını yükle
        protected void LoadFieldSummaryFieldRelations(object Sender, EventArgs e)
        {
            // Yükleyici yoksa çık
            if (Loader == null)
                return;

            try
            {
                // Starts empty, so a reload does not append to relations from an earlier load.
                ClearFieldSummaryFieldRelations();

                // Bölüm tablosuna ait alan özetlerinin alan bağlantılarını yükle
                DataTable Rows = Loader.LoadPartFieldSummaryFieldRelations(ProjectInfo.No, No);
                try
                {
                    CPartTableInfo TableInfo;
                    CFieldSummaryInfo FieldSummaryInfo;
                    CFieldSummaryFieldRelationInfo FieldRelationInfo;

                    foreach (DataRowView Row in Rows.DefaultView)
                    {
                        // Bölüm tablosu bulunamazsa hata oluştur
                        TableInfo = Tables.GetByNo((int)Row["PartTableNo"]);

                        if (TableInfo == null)
                            throw new CProjectException("Bölüm alan özeti alan bağlantısının ait olduğu bölüm tablosu bulunamadı !" + Environment.NewLine + GetIdentifierMessage() +
                            Environment.NewLine + "PartTableNo = " + Row["PartTableNo"]);

                        // Alan özeti bilgisi bulunamazsa hata oluştur
                        FieldSummaryInfo = TableInfo.FieldSummaries.GetByNo((int)Row["SummaryNo"]);
                        // Summaries are found by their own number within the table; summary
                        // numbers are not shifted.
                        if (FieldSummaryInfo == null)
                            throw new CProjectException("Bölüm alan özeti alan bağlantısının ait olduğu alan özeti bulunamadı !" + Environment.NewLine + TableInfo.GetIdentifierMessage() +
                            Environment.NewLine + "SummaryNo = " + Row["SummaryNo"]);

                        // Alan özeti alan bağlantısını hazırla
                        FieldRelationInfo = new CFieldSummaryFieldRelationInfo(FieldSummaryInfo);
                        
                        // Bağlantılı alan bulunamazsa hata oluştur
                        FieldRelationInfo.RelationedFieldInfo = TableInfo.GetByNo((int)Row["RelationedFieldNo"]);
                        // The relationed field is a field of this part table, by number; the
                        // relation field is on the summary table.
                        if (FieldRelationInfo.RelationedFieldInfo == null)
                            throw new CProjectException("Bölüm alan özeti alan bağlantısına ait bağlantılı alan bulunamadı !" + Environment.NewLine + TableInfo.GetIdentifierMessage() +
                            Environment.NewLine + "SummaryNo = " + FieldSummaryInfo.No +
                            Environment.NewLine + "RelationedFieldNo = " + Row["RelationedFieldNo"]);
                        
                        // Bağlantı alanı bulunamazsa hata oluştur
                        FieldRelationInfo.RelationFieldInfo = FieldSummaryInfo.SummaryTableInfo.GetByNo((int)Row["RelationFieldNo"]);
                        if (FieldRelationInfo.RelationFieldInfo == null)
                            throw new CProjectException("Bölüm alan özeti alan bağlantısına ait bağlantı alanı bulunamadı !" + Environment.NewLine + TableInfo.GetIdentifierMessage() +
                            Environment.NewLine + "SummaryNo = " + FieldSummaryInfo.No +
                            Environment.NewLine + "RelationFieldNo = " + Row["RelationFieldNo"]);
                        
                        // Alan özet alan bağlantı bilgilerine ekle
                        FieldSummaryInfo.FieldRelations.Add(FieldRelationInfo);
                    }
                }
                finally
                {
                    Rows.Dispose();
                }

                // Tablolarda alan özet alan bağlantıları hazırla (pencere, filtre, görünüm,...)
                foreach (CPartTableInfo TableInfo in Tables)
                {
                    // Each table checks its summary field relations once every row is attached.
                    TableInfo.ControlFieldSummaryFieldRelations();
                }
            }
            catch (Exception Error)
            {
                // Hata oluşursa, tablo alan özet alan bağlantılarını temizle
                ClearFieldSummaryFieldRelations();

                throw Error;
            }
        }

        // Tablo görünümlerini yükle
        protected void LoadViews(object Sender, EventArgs e)
        {
            // Yükleyici yoksa çık
            if (Loader == null)
                return;

            try
            {
                // Starts empty, so a reload does not append to views from an earlier load.
                ClearViews();

                // Bölüm görünüm yapılarını tablo alan bilgileriyle eşleştiren ön cepheden çağırılacak metot
                CPartViewInfo APartViewInfo = null;

                // Bölüm tablosuna ait görünümleri yükle
                DataTable Rows = Loader.LoadPartViews(ProjectInfo.No, No);
                try
                {
                    CPartTableInfo TableInfo;
                    CPartViewInfo PartViewInfo;

                    foreach (DataRowView Row in Rows.DefaultView)
                    {
                        // Bölüm tablosu bulunamazsa hata oluştur
                        TableInfo = Tables.GetByNo((int)Row["PartTableNo"]);
                        if (TableInfo == null)
                            throw new CProjectException("Bölüm görünümünün ait olduğu bölüm tablosu bulunamadı !" + Environment.NewLine + GetIdentifierMessage() +
                            Environment.NewLine + "PartTableNo = " + Row["PartTableNo"]);
                            
                        // Bölüm görünüm bilgisini hazırla
                        PartViewInfo = new CPartViewInfo(TableInfo);
                        // Part view numbers are stored as given. The view object comes from the
                        // project by view type and number through GetObjectInfo, and a miss
                        // throws.
                        PartViewInfo.No = (int)Row["PartViewNo"];

                        // Görünüm tipi bilgisi
                        PartViewInfo.ViewType = (CViewType)(byte)Row["ViewType"];

                        // Görünüm bilgisi
                        PartViewInfo.ViewInfo = ProjectInfo.GetObjectInfo(PartViewInfo.ViewType, (int)Row["ViewNo"]);

                        // Görünüm bilgisi bulunamazsa hata oluştur
                        if (PartViewInfo.ViewInfo == null)
                            throw new CProjectException("Bölüm görünümüne ait görünüm bulunamadı !" + Environment.NewLine + TableInfo.GetIdentifierMessage() +
                            Environment.NewLine + "ViewType = " + PartViewInfo.ViewType +
                            Environment.NewLine + "ViewNo = " + Row["ViewNo"]);
                        
                        PartViewInfo.CulturalExplanations.Value = (string)Row["Explanation"];

                        // The filter gets the view's fields before parsing, so column names in the
                        // filter text resolve against the view, not the part table. A parse
                        // failure throws with the parser's error inside.
                        PartViewInfo.Filter.Fields = PartViewInfo.ViewInfo.Fields;
                        Exception Error = null;
                        if (!PartViewInfo.Filter.TryParse((string)Row["Filter"], ref Error))
                            throw new CProjectException("Bölüm görünümü filtresi parse edilemedi !" + Environment.NewLine + GetIdentifierMessage()
                            + Environment.NewLine + PartViewInfo.ViewInfo.GetIdentifierMessage()
                            + Environment.NewLine + Row["Filter"], Error);
                        
                        // Görünüm ızgara bilgisi yükle
                        PartViewInfo.GridInfo.LoadFromRow(Row);
                        
                        // Görünüm bilgisine ekle
                        TableInfo.Views.Add(PartViewInfo);

                        // İlk görünüm ise alan bağlantılarını yükleme metodunu ön cepheden çağırılacak metotla ortaklaştır
                        if (APartViewInfo == null)
                        {
                            // The first view hosts the field relation loader for all views of the
                            // part.
                            APartViewInfo = PartViewInfo;

                            // Bölüm görünüm alan bağlantılarını yükleme metoduna bağla
                            PartViewInfo.FieldRelations.OnLoadItems = LoadViewFieldRelations;
                        }
                        else
                        {
                            // Later views are pointed at the first view's relation list.
                            PartViewInfo.FieldRelations.OwnerCallOnLoadItems = APartViewInfo.FieldRelations.CallOnLoadItems;
                        }
                   }
                }
                finally
                {
                    Rows.Dispose();
                }
            }
            catch (Exception Error)
            {
                // Hata oluşursa, tablo görünümlerini temizle
                ClearViews();

                throw Error;
            }
        }

        // Tablo görünüm alan bağlantılarını yükle
        protected void LoadViewFieldRelations(object Sender, EventArgs e)
        {
            // Yükleyici yoksa çık
            if (Loader == null)
                return;

            try
            {
                // Starts empty, so a reload does not append to relations from an earlier load.
                ClearViewFieldRelations();

                // Bölüm tablosuna ait görünümlerin alan bağlantılarını yükle
                DataTable Rows = Loader.LoadPartViewFieldRelations(ProjectInfo.No, No);
                try
                {
                    CPartTableInfo TableInfo;
                    CPartViewInfo PartViewInfo;
                    CPartViewFieldRelationInfo FieldRelationInfo;

                    foreach (DataRowView Row in Rows.DefaultView)
                    {
                        // Bölüm tablosu bulunamazsa hata oluştur
                        TableInfo = Tables.GetByNo((int)Row["PartTableNo"]);

                        if (TableInfo == null)
                            throw new CProjectException("Bölüm görünüm alan bağlantısının ait olduğu bölüm tablosu bulunamadı !" + Environment.NewLine + GetIdentifierMessage() +
                            Environment.NewLine + "PartTableNo = " + Row["PartTableNo"]);

                        // Bölüm görünüm bilgisi bulunamazsa hata oluştur
                        PartViewInfo = TableInfo.Views.GetByNo((int)Row["PartViewNo"]);
                        if (PartViewInfo == null)
                            throw new CProjectException("Bölüm görünüm alan bağlantısına ait bölüm görünümü bulunamadı !" + Environment.NewLine + TableInfo.GetIdentifierMessage() +
                            Environment.NewLine + "PartViewNo = " + Row["PartViewNo"] +
                            Environment.NewLine + "RelationedFieldNo = " + Row["RelationedFieldNo"]);
                        
                        // Bölüm görünüm alan bağlantısını hazırla
                        FieldRelationInfo = new CPartViewFieldRelationInfo(PartViewInfo.FieldRelations);
                        
                        // Bağlantılı alan bilgisi bulunamazsa hata oluştur
                        FieldRelationInfo.RelationedFieldInfo = PartViewInfo.ViewInfo.GetByNo((int)Row["RelationedFieldNo"]);
                        // The relationed field belongs to the view and the relation field to the
                        // part table; both are matched by number.
                        if (FieldRelationInfo.RelationedFieldInfo == null)
                            throw new CProjectException("Bölüm görünüm alan bağlantısına ait bağlantılı alan bulunamadı !" + Environment.NewLine + TableInfo.GetIdentifierMessage() +
                            Environment.NewLine + "PartViewNo = " + Row["PartViewNo"] +
                            Environment.NewLine + "RelationedFieldNo = " + Row["RelationedFieldNo"]);

                        // Bağlantı alan bilgisi bulunamazsa hata oluştur
                        FieldRelationInfo.RelationFieldInfo = TableInfo.GetByNo((int)Row["RelationFieldNo"]);
                        if (FieldRelationInfo.RelationFieldInfo == null)
                            throw new CProjectException("Bölüm görünüm alan bağlantısına ait bağlantılı alan bulunamadı !" + Environment.NewLine + TableInfo.GetIdentifierMessage() +
                            Environment.NewLine + "PartViewNo = " + Row["PartViewNo"] +
                            Environment.NewLine + "RelationFieldNo = " + Row["RelationFieldNo"]);

                        // Görünüm alan bağlantı bilgilerine ekle
                        PartViewInfo.FieldRelations.Add(FieldRelationInfo);
                    }
                }
                finally
                {
                    Rows.Dispose();
                }
            }
            catch (Exception Error)
            {
                // Hata oluşursa, tablo görünüm alan bağlantılarını temizle
                ClearViewFieldRelations();

                throw Error;
            }
        }
        
        //------------
        // Komutlar //
        //------------
            
        // Komutları yükle
        protected void LoadCommands(object Sender, EventArgs e)
        {
            // Yükleyici yoksa çık
            if (Loader == null)
                return;

            try
            {
                // Starts empty, so a reload does not append to commands from an earlier load.
                ClearCommands();

                // Bölüme ait komutları yükle
                DataTable Rows = Loader.LoadPartCommands(ProjectInfo.No, No);
                try
                {
                    CPartCommandInfo CommandInfo;
                    foreach (DataRowView Row in Rows.DefaultView)
                    {
                        // Each row becomes a command owned by this part. PartTableNo 0 leaves it
                        // without a part table; a nonzero number must exist among this part's
                        // tables.
                        CommandInfo = new CPartCommandInfo();
                        CommandInfo.PartInfo = this;
                        CommandInfo.No = (int)Row["CommandNo"];
                        CommandInfo.Name = (string)Row["CommandName"];
                        CommandInfo.CulturalCaptions.Value = (string)Row["Caption"];
                        CommandInfo.CulturalExplanations.Value = (string)Row["Explanation"];
                        CommandInfo.CommandType = (CPartCommandType)(byte)Row["CommandType"];
                        CommandInfo.RequiresRecord = (bool)Row["RequiresRecord"];

                        // Bölüm tablosu bilgisi
                        if ((int)Row["PartTableNo"] != 0)
                        {
                            CommandInfo.PartTableInfo = Tables.GetByNo((int)Row["PartTableNo"]);
                            if (CommandInfo.PartTableInfo == null)
                                throw new CProjectException("Bölüm komutuna ait bölüm tablosu bulunamadı !" + Environment.NewLine + GetIdentifierMessage() +
                                Environment.NewLine + "CommandName = " + CommandInfo.Name + 
                                Environment.NewLine + "PartTableNo = " + Row["PartTableNo"]);
                        }

                        // İstemci sınıf bilgisi
                        if ((int)Row["ClientLibraryNo"] != 0)
                        {
                            // Library number 0 leaves the client class without a library. A
                            // nonzero unknown number throws with the command name in the message.
                            CommandInfo.ClientClassInfo.LibraryInfo = ProjectInfo.Libraries.GetByNo((int)Row["ClientLibraryNo"]);
                            if (CommandInfo.ClientClassInfo.LibraryInfo == null)
                                throw new CProjectException("Bölüm komutuna ait istemci kütüphane bulunamadı !" + Environment.NewLine + GetIdentifierMessage() +
                                Environment.NewLine + "CommandName = " + CommandInfo.Name +
                                Environment.NewLine + "ClientLibraryNo = " + Row["ClientLibraryNo"]);
                        }

                        CommandInfo.ClientClassInfo.ClassName = (string)Row["ClientClassName"];

                        // Sunucu sınıf bilgisi
                        if ((int)Row["WebLibraryNo"] != 0)
                        {
                            // The second class is read from the web library and web class columns,
                            // with the same 0-means-none rule.
                            CommandInfo.WebClassInfo.LibraryInfo = ProjectInfo.Libraries.GetByNo((int)Row["WebLibraryNo"]);
                            if (CommandInfo.WebClassInfo.LibraryInfo == null)
                                throw new CProjectException("Bölüm komutuna ait sunucu kütüphane bulunamadı !" + Environment.NewLine + GetIdentifierMessage() +
                                Environment.NewLine + "CommandName = " + CommandInfo.Name +
                                Environment.NewLine + "WebLibraryNo = " + Row["WebLibraryNo"]);
                        }

                        CommandInfo.WebClassInfo.ClassName = (string)Row["WebClassName"];

                        Commands.Add(CommandInfo);
                    }
                }
                finally
                {
                    Rows.Dispose();
                }
            }
            catch (Exception Error)
            {
                // Hata oluşursa, komutları temizle
                ClearCommands();

                throw Error;
            }
        }
        
        //----------------
        // Alt Bölümler //
        //----------------
        
        // Alt Bölümleri yükle
        protected void LoadChildObjects(object Sender, EventArgs e)
        {
            // Yükleyici yoksa çık
            if (Loader == null)
                return;

            try
            {
                // Clears the child field relations first, then the child list.
                ClearChildObjects();

                // Alt bölümler yapılarını alan bilgileriyle eşleştiren ön cepheden çağırılacak metot
                CPartChildObjectInfo APartChildObjectInfo = null;

                // Alt Bölümlerini yükle
                DataTable Rows = Loader.LoadPartChildObjects(ProjectInfo.No, No);
                try
                {
                    CPartChildObjectInfo ChildObjectInfo;
                    foreach (DataRowView Row in Rows.DefaultView)
                    {
                        ChildObjectInfo = new CPartChildObjectInfo();
                        // Each row describes one child object: its identity, its captions and its
                        // child object type.
                        ChildObjectInfo.No = (int)Row["ItemNo"];
                        ChildObjectInfo.Name = (string)Row["ItemName"];
                        ChildObjectInfo.CulturalCaptions.Value = (string)Row["Caption"];
                        ChildObjectInfo.CulturalExplanations.Value = (string)Row["Explanation"];
                        ChildObjectInfo.ChildObjectType = (CPartChildObjectType)(byte)Row["ChildObjectType"];

                        // Alt bölüm tablo bilgi
                        ChildObjectInfo.Owner = Tables.GetByNo((int)Row["PartTableNo"]);
                        // Every child object must name one of this part's tables as its owner;
                        // this lookup has no zero case.
                        if (ChildObjectInfo.Owner == null)
                            throw new CProjectException("Bölüm alt nesnesine ait bölüm tablosu bulunamadı !" + Environment.NewLine + GetIdentifierMessage() +
                            Environment.NewLine + "ItemNo = " + ChildObjectInfo.No);

                        // Alt bölüm nesne bilgisi
                        ChildObjectInfo.ObjectType = (CChildObjectType)(byte)Row["ObjectType"];
                        // The child's target object is looked up project-wide by ObjectType and
                        // ObjectNo.
                        ChildObjectInfo.ObjectInfo = ProjectInfo.GetObjectInfo(ChildObjectInfo.ObjectType, (int)Row["ObjectNo"]);

                        // Alt bölüm nesne bilgisi bulunamazsa hata oluştur
                        if (ChildObjectInfo.ObjectInfo == null)
                            throw new CProjectException("Bölüm alt nesnesine ait nesne bulunamadı !" + Environment.NewLine + GetIdentifierMessage() +
                            Environment.NewLine + "ItemNo = " + ChildObjectInfo.No +
                            Environment.NewLine + "ObjectType = " + ChildObjectInfo.ObjectType +
                            Environment.NewLine + "ObjectNo = " + Row["ObjectNo"]);

                        // The condition text becomes an expression bound to this part under the
                        // child's ConditionMethodName.
                        ChildObjectInfo.Condition = CExpressionInfo.GetExpressionInfo(this, (string)Row["Condition"], ChildObjectInfo.ConditionMethodName);

                        // Alt bölüm bilgisine ekle
                        ChildObjects.Add(ChildObjectInfo);

                        // İlk alt bölüm ise alan bağlantılarını yükleme metodunu ön cepheden çağırılacak metotla ortaklaştır
                        if (APartChildObjectInfo == null)
                        {
                            // The first child hosts the field relation loader for every child of
                            // the part.
                            APartChildObjectInfo = ChildObjectInfo;

                            // Bölüm alt bölüm alan bağlantılarını yükleme metoduna bağla
                            ChildObjectInfo.FieldRelations.OnLoadItems = LoadChildObjectFieldRelations;
                        }
                        else
                        {
                            // Later children are pointed at the first child's relation list.
                            ChildObjectInfo.FieldRelations.OwnerCallOnLoadItems = APartChildObjectInfo.FieldRelations.CallOnLoadItems;
                        }

                        // Alt bölüm filtresi
                        ChildObjectInfo.Filter.Fields = ChildObjectInfo.ObjectInfo.Fields;
                        // The filter is parsed against the child object's fields, which were
                        // assigned just above, so column names resolve against the target object.
                        Exception Error = null;
                        if (!ChildObjectInfo.Filter.TryParse((string)Row["Filter"], ref Error))
                            throw new CProjectException("Bölüm alt nesnesi filtresi parse edilemedi !" + Environment.NewLine + GetIdentifierMessage()
                            + Environment.NewLine + ChildObjectInfo.ObjectInfo.GetIdentifierMessage()
                            + Environment.NewLine + Row["Filter"], Error);
                    }
                }
                finally
                {
                    Rows.Dispose();
                }
            }
            catch (Exception Error)
            {
                // Hata oluşursa, alt bölümleri temizle
                ClearChildObjects();

                throw Error;
            }
        }

        // Bölüm alt bölüm alan bağlantılarını yükle
        protected void LoadChildObjectFieldRelations(object Sender, EventArgs e)
        {
            // Yükleyici yoksa çık
            if (Loader == null)
                return;

            try
            {
                // Starts empty, so a reload does not append to relations from an earlier load.
                ClearChildObjectFieldRelations();

                // Bölüm alt bölümlerinin alan bağlantılarını yükle
                DataTable Rows = Loader.LoadPartChildObjectFieldRelations(ProjectInfo.No, No);
                try
                {
                    CPartChildObjectInfo ChildObjectInfo;
                    CChildObjectFieldRelationInfo FieldRelationInfo;

                    foreach (DataRowView Row in Rows.DefaultView)
                    {
                        // Alt bölüm bulunamazsa hata oluştur
                        ChildObjectInfo = ChildObjects.GetByNo((int)Row["ItemNo"]);
                        if (ChildObjectInfo == null)
                            throw new CProjectException("Bölüm tablo alt nesne alan bağlantısına ait alt nesne bulunamadı !" + Environment.NewLine + GetIdentifierMessage() +
                            Environment.NewLine + "ItemNo = " + Row["ItemNo"]);
                        
                        // Bölüm alt bölüm alan bağlantısını hazırla
                        FieldRelationInfo = new CChildObjectFieldRelationInfo(ChildObjectInfo.FieldRelations);
                        
                        // Bağlantılı alan bilgisi bulunamazsa hata oluştur
                        FieldRelationInfo.RelationedFieldInfo = ChildObjectInfo.Owner.Fields.GetByNo((int)Row["RelationedFieldNo"]);
                        // The relationed field comes from the owning part table, and the relation
                        // field from the child's target object; both are matched by number.
                        if (FieldRelationInfo.RelationedFieldInfo == null)
                            throw new CProjectException("Bölüm tablo alt nesne alan bağlantısına ait bağlantılı alan bulunamadı !" + Environment.NewLine + GetIdentifierMessage() +
                            Environment.NewLine + "ItemNo = " + (int)Row["ItemNo"] +
                            Environment.NewLine + "RelationedFieldNo = " + Row["RelationedFieldNo"]);

                        // Bağlantı alan bilgisi bulunamazsa hata oluştur
                        FieldRelationInfo.RelationFieldInfo = ChildObjectInfo.ObjectInfo.Fields.GetByNo((int)Row["RelationFieldNo"]);
                        if (FieldRelationInfo.RelationFieldInfo == null)
                            throw new CProjectException("Bölüm tablo alt nesne alan bağlantısına ait bağlantı alanı bulunamadı !" + Environment.NewLine + GetIdentifierMessage() +
                            Environment.NewLine + "ItemNo = " + (int)Row["ItemNo"] +
                            Environment.NewLine + "RelationFieldNo = " + Row["RelationFieldNo"]);

                        // Alt bölüm alan bağlantı bilgilerine ekle
                        ChildObjectInfo.FieldRelations.Add(FieldRelationInfo);
                    }
                }
                finally
                {
                    Rows.Dispose();
                }
            }
            catch (Exception Error)
            {
                // Hata oluşursa, alt bölüm alan bağlantılarını temizle
                ClearChildObjectFieldRelations();

                throw Error;
            }
        }
        
        //--------------------
        // Erişim ağaçları //
        //--------------------
            
        // Erişim ağaçlarını yükle
        protected void LoadArrivalTrees(object Sender, EventArgs e)
        {
            // Yükleyici yoksa çık
            if (Loader == null)
                return;

            try
            {
                // Clears the tree items first, then the trees.
                ClearArrivalTrees();

                // Erişim ağacı parçaları bilgilerini yükleme metodu ile ön cepheden çağırılacak metodu ortaklaştır
                CArrivalTreeInfo<CPartArrivalTreeItemObjectType> AArrivalTreeInfo = null;

                // Erişim ağaçlarını yükle
                DataTable Rows = Loader.LoadPartArrivalTrees(ProjectInfo.No, No);
                try
                {
                    CArrivalTreeInfo<CPartArrivalTreeItemObjectType> ArrivalTreeInfo;
                    foreach (DataRowView Row in Rows.DefaultView)
                    {
                        // Trees are built with the project so that they can refer to project-wide
                        // objects.
                        ArrivalTreeInfo = new CArrivalTreeInfo<CPartArrivalTreeItemObjectType>(ProjectInfo);
                        ArrivalTreeInfo.No = (int)Row["TreeNo"];
                        ArrivalTreeInfo.Name = (string)Row["TreeName"];
                        ArrivalTreeInfo.CulturalCaptions.Value = (string)Row["Caption"];
                        ArrivalTreeInfo.CulturalExplanations.Value = (string)Row["Explanation"];

                        // Erişim ağacı bilgisine ekle
                        ArrivalTrees.Add(ArrivalTreeInfo);

                        // İlk erişim ağacı ise parçalarını yükleme metodunu ön cepheden çağırılacak metotla ortaklaştır
                        if (AArrivalTreeInfo == null)
                        {
                            // The first tree hosts the item loader for every tree of the part.
                            AArrivalTreeInfo = ArrivalTreeInfo;

                            // Erişim ağacı parçalarını yükleme metoduna bağla
                            ArrivalTreeInfo.Items.OnLoadItems = LoadArrivalTreeItems;
                        }
                        else
                        {
                            // Later trees are pointed at the first tree's item list.
                            ArrivalTreeInfo.Items.OwnerCallOnLoadItems = AArrivalTreeInfo.Items.CallOnLoadItems;
                        }
                    }
                }
                finally
                {
                    Rows.Dispose();
                }
            }
            catch (Exception Error)
            {
                // Hata oluşursa, erişim ağaçlarını temizle
                ClearArrivalTrees();

                throw Error;
            }
        }

        // Erişim ağacı parçalarına ait bilgileri yükleme metodu
        protected void LoadArrivalTreeItems(object Sender, EventArgs e)
        {
            // Yükleyici yoksa çık
            if (Loader == null)
                return;

            try
            {
                // Empties the item lists of all trees, keeping the trees themselves.
                ClearArrivalTreeItems();

                DataTable Rows = Loader.LoadPartArrivalTreeItems(ProjectInfo.No, No);
                try
                {
                    CArrivalTreeInfo<CPartArrivalTreeItemObjectType> ArrivalTreeInfo;
                    CArrivalTreeItemInfo<CPartArrivalTreeItemObjectType> ArrivalTreeItemInfo;
                    foreach (DataRowView Row in Rows.DefaultView)
                    {
                        // Erişim ağacı bilgisi bulunamazsa hata oluştur
                        ArrivalTreeInfo = ArrivalTrees.GetByNo((int)Row["TreeNo"]);
                        if (ArrivalTreeInfo == null)
                            throw new CProjectException("Bölüm erişim ağacı parçasının ait olduğu erişim ağacı bulunamadı !" + Environment.NewLine + GetIdentifierMessage() +
                            Environment.NewLine + "TreeNo = " + Row["TreeNo"] +
                            Environment.NewLine + "ItemNo = " + Row["ItemNo"] +
                            Environment.NewLine + "ItemName = " + Row["ItemName"]);

                        // Erişim ağacı parçası bilgisini hazırla
                        ArrivalTreeItemInfo = new CArrivalTreeItemInfo<CPartArrivalTreeItemObjectType>(ArrivalTreeInfo);
                        // LoadFromRow fills the item's own columns, ParentItemNo among them.
                        // Image, table, object and expressions are resolved below.
                        ArrivalTreeItemInfo.LoadFromRow(Row);
                        
                        // Resim bilgi
                        if ((int)Row["ImageNo"] != 0)
                        {
                            // ImageNo 0 means no image. A nonzero number must be a project image.
                            ArrivalTreeItemInfo.ImageInfo = ProjectInfo.Images.GetByNo((int)Row["ImageNo"]);
                            if (ArrivalTreeItemInfo.ImageInfo == null)
                                throw new CProjectException("Bölüm erişim ağacı parçasına ait resim bulunamadı !" + Environment.NewLine + GetIdentifierMessage() +
                                Environment.NewLine + "TreeName = " + ArrivalTreeInfo.Name +
                                Environment.NewLine + "ItemName = " + ArrivalTreeItemInfo.Name +
                                Environment.NewLine + "ImageNo = " + Row["ImageNo"]);
                        }

                        // Tablo
                        ArrivalTreeItemInfo.DataObjectInfo = Tables.GetByNo((int)Row["PartTableNo"]);
                        // Every item needs one of this part's tables. Below, ObjectType None means
                        // the item points at nothing; any other type needs a nonzero ObjectNo
                        // resolved through GetArrivalTreeItemObjectInfo. For example, PartCommand
                        // with ObjectNo 0 throws, and with 2 it must find this part's command 2.
                        if (ArrivalTreeItemInfo.DataObjectInfo == null)
                            throw new CProjectException("Bölüm erişim ağacı parçasına ait bölüm tablosu bulunamadı !" + Environment.NewLine + GetIdentifierMessage() +
                            Environment.NewLine + "TreeName = " + ArrivalTreeInfo.Name +
                            Environment.NewLine + "ItemName = " + ArrivalTreeItemInfo.Name +
                            Environment.NewLine + "PartTableNo = " + Row["PartTableNo"]);

                        // Nesne tipi
                        ArrivalTreeItemInfo.ObjectType = (CPartArrivalTreeItemObjectType)(byte)Row["ObjectType"];

                        // Nesne tipi birşey ise nesneyide oku
                        if (ArrivalTreeItemInfo.ObjectType != CPartArrivalTreeItemObjectType.None)
                        {
                            // Nesne seçilmemişse hata oluştur
                            if ((int)Row["ObjectNo"] == 0)
                                throw new CProjectException("Bölüm erişim ağacı parçasına ait nesne tipi seçilmesine rağmen nesne seçilmemiş !" + Environment.NewLine + GetIdentifierMessage() +
                                Environment.NewLine + "TreeName = " + ArrivalTreeInfo.Name +
                                Environment.NewLine + "ItemName = " + ArrivalTreeItemInfo.Name +
                                Environment.NewLine + "ObjectType = " + ArrivalTreeItemInfo.ObjectType);
                            
                            // Nesne bilgi
                            ArrivalTreeItemInfo.ObjectInfo = GetArrivalTreeItemObjectInfo(ArrivalTreeItemInfo.ObjectType, (int)Row["ObjectNo"]);

                            // Nesne bulunamazsa hata oluştur
                            if (ArrivalTreeItemInfo.ObjectInfo == null)
                                throw new CProjectException("Bölüm erişim ağacı parçasına ait nesne bulunamadı !" + Environment.NewLine + GetIdentifierMessage() +
                                Environment.NewLine + "TreeName = " + ArrivalTreeInfo.Name +
                                Environment.NewLine + "ItemName = " + ArrivalTreeItemInfo.Name +
                                Environment.NewLine + "ObjectType = " + ArrivalTreeItemInfo.ObjectType +
                                Environment.NewLine + "ObjectNo = " + Row["ObjectNo"]);
                        }
                        
                        // Erişilebilir ifadesi
                        ArrivalTreeItemInfo.EnabledExpression = CExpressionInfo.GetExpressionInfo(this, (string)Row["EnabledExpression"], ArrivalTreeItemInfo.EnabledExpressionMethodName);

                        // Görünür ifadesi
                        ArrivalTreeItemInfo.VisibleExpression = CExpressionInfo.GetExpressionInfo(this, (string)Row["VisibleExpression"], ArrivalTreeItemInfo.VisibleExpressionMethodName);
                        
                        // Onay gerekir
                        ArrivalTreeItemInfo.RequiresConfirmation = (bool)Row["RequiresConfirmation"];
                        
                        // Erişim yetkisi denetimi gerekir
                        ArrivalTreeItemInfo.RequiresAuthentication = (bool)Row["RequiresAuthentication"];
                        
                        // Denetlensin
                        ArrivalTreeItemInfo.Validate = (bool)Row["Validate"];

                        // Erişim ağacı parça bilgilerine ekle
                        ArrivalTreeInfo.Items.Add(ArrivalTreeItemInfo);
                    }
                    
                    // Erişim ağaçları işlemleri
                    PrepareArrivalTreeItems();
                }
                finally
                {
                    Rows.Dispose();
                }
            }
            catch (Exception Error)
            {
                // Hata varsa erişim ağacı parçalarını temizle
                ClearArrivalTreeItems();

                throw Error;
            }
        }
        
        // Erişim ağaçlarını hazırlar
        protected void PrepareArrivalTreeItems()
        {
            // Erişim ağacı parçalarında üst erişim ağacı parçası bilgi bul
            foreach (CArrivalTreeInfo<CPartArrivalTreeItemObjectType> ArrivalTreeInfo in ArrivalTrees)
            {
                // Parents are resolved only after every row is in, so an item may name a parent
                // that appears later in the rows. ParentItemNo 0 marks a top-level item.
                foreach (CArrivalTreeItemInfo<CPartArrivalTreeItemObjectType> ArrivalTreeItemInfo in ArrivalTreeInfo.Items)
                {
                    // Üst erişim ağacı parçası numarasına sahip ise Erişim ağacı parçasının üst erişim ağacı parçası bilgisini bul
                    if (ArrivalTreeItemInfo.ParentItemNo != 0)
                    {
                        // The parent is looked up only within the same tree; items of other trees
                        // are not searched, and a miss throws.
                        ArrivalTreeItemInfo.ParentItemInfo = ArrivalTreeInfo.Items.GetByNo(ArrivalTreeItemInfo.ParentItemNo);
                        if (ArrivalTreeItemInfo.ParentItemInfo == null)
                            throw new CProjectException("Üst bölüm erişim ağacı parçası bulunamadı !" + Environment.NewLine + GetIdentifierMessage() +
                            Environment.NewLine + "TreeName = " + ArrivalTreeInfo.Name +
                            Environment.NewLine + "ItemName = " + ArrivalTreeItemInfo.Name +
                            Environment.NewLine + "ParentItemNo = " + ArrivalTreeItemInfo.ParentItemNo);
                    }
                }
            }
        }
        
        //------------------
        // Araç çubukları //
        //------------------
            
        // Araç çubuklarını yükle
        protected void LoadToolbars(object Sender, EventArgs e)
        {
            // Yükleyici yoksa çık
            if (Loader == null)
                return;

            // Loads the toolbars of FFormInfo; the constructor hands this method to that object.
            try
            {
                // Starts empty, so a reload does not append to toolbars from an earlier load.
                ClearToolbars();

                // Bölüme ait araç çubuklarını yükle
                DataTable Rows = Loader.LoadPartRecordListFormToolbars(ProjectInfo.No, No);
                try
                {
                    CToolbarInfo<CArrivalTreeInfo<CPartArrivalTreeItemObjectType>, CPartArrivalTreeItemObjectType> ToolbarInfo;
                    foreach (DataRowView Row in Rows.DefaultView)
                    {
                        ToolbarInfo = new CToolbarInfo<CArrivalTreeInfo<CPartArrivalTreeItemObjectType>, CPartArrivalTreeItemObjectType>();
                        ToolbarInfo.LoadFromRow(Row);
                        
                        // Erişim ağacı bilgisi
                        if ((int)Row["ArrivalTreeNo"] != 0)
                        {
                            // ArrivalTreeNo 0 means the toolbar has no tree. A nonzero number must
                            // be one of this part's arrival trees.
                            ToolbarInfo.ArrivalTreeInfo = ArrivalTrees.GetByNo((int)Row["ArrivalTreeNo"]);
                            if (ToolbarInfo.ArrivalTreeInfo == null)
                                throw new CProjectException("Bölüm kayıt liste penceresi araç çubuğu erişim ağacı bulunamadı !" + Environment.NewLine + GetIdentifierMessage() +
                                Environment.NewLine + "ToolbarName = " + ToolbarInfo.Name +
                                Environment.NewLine + "ArrivalTreeNo = " + Row["ArrivalTreeNo"]);
                        }

                        FormInfo.Toolbars.Add(ToolbarInfo);
                    }
                }
                finally
                {
                    Rows.Dispose();
                }
            }
            catch (Exception Error)
            {
                // Hata oluşursa, araç çubuklarını temizle
                ClearToolbars();

                throw Error;
            }
        }

        //------------
        // Pencereler //
        //------------
            
        // Pencerelerini yükle
        protected void LoadForms(object Sender, EventArgs e)
        {
            // Yükleyici yoksa çık
            if (Loader == null)
                return;

            try
            {
                // ClearForms clears each form's own details and then the form list.
                ClearForms();

                // Bölüm pencere yapılarını alan bilgileriyle eşleştiren ön cepheden çağırılacak metot
                CPartFormInfo APartFormInfo = null;

                // Bölüm pencerelerini yükle
                DataTable Rows = Loader.LoadPartForms(ProjectInfo.No, No);
                try
                {
                    CPartFormInfo FormInfo;
                    foreach (DataRowView Row in Rows.DefaultView)
                    {
                        // Bölüm penceresi bilgisini hazırla
                        FormInfo = new CPartFormInfo(this);
                        // PartTableNo, AcceptButtonNo and CancelButtonNo are kept as numbers here
                        // and resolved in PrepareForms, once all forms exist.
                        FormInfo.No = (int)Row["FormNo"];
                        FormInfo.Name = (string)Row["FormName"];
                        FormInfo.CulturalCaptions.Value = (string)Row["Caption"];
                        FormInfo.CulturalExplanations.Value = (string)Row["Explanation"];
                        FormInfo.PartInfo = this;
                        FormInfo.PartTableNo = (int)Row["PartTableNo"];
                        FormInfo.FormType = (CPartFormType)(byte)Row["FormType"];
                        FormInfo.TextAlignMode = (CTextAlignMode)(byte)Row["TextAlignMode"];
                        FormInfo.AcceptButtonNo = (int)Row["AcceptButtonNo"];
                        FormInfo.CancelButtonNo = (int)Row["CancelButtonNo"];

                        // Kütüphane bilgisi
                        if ((int)Row["LibraryNo"] != 0)
                        {
                            // LibraryNo 0 leaves the form class without a library; a nonzero
                            // unknown number throws.
                            FormInfo.ClassInfo.LibraryInfo = ProjectInfo.Libraries.GetByNo((int)Row["LibraryNo"]);
                            if (FormInfo.ClassInfo.LibraryInfo == null)
                                throw new CProjectException("Bölüm penceresine ait kütüphane bulunamadı !" + Environment.NewLine + FormInfo.GetIdentifierMessage() +
                                Environment.NewLine + "LibraryNo = " + Row["LibraryNo"]);
                        }

                        FormInfo.ClassInfo.ClassName = (string)Row["ClassName"];

                        // Web kütüphane bilgisi
                        if ((int)Row["WebLibraryNo"] != 0)
                        {
                            // Same rule for the web class library.
                            FormInfo.WebClassInfo.LibraryInfo = ProjectInfo.Libraries.GetByNo((int)Row["WebLibraryNo"]);
                            if (FormInfo.WebClassInfo.LibraryInfo == null)
                                throw new CProjectException("Bölüm web penceresine ait kütüphane bulunamadı !" + Environment.NewLine + FormInfo.GetIdentifierMessage() +
                                Environment.NewLine + "WebLibraryNo = " + Row["WebLibraryNo"]);
                        }

                        FormInfo.WebClassInfo.ClassName = (string)Row["WebClassName"];

                        // Menü Yarat
                        FormInfo.CreateMenu = (bool)Row["CreateMenu"];

                        // Araççubuğu Yarat
                        FormInfo.CreateToolbar = (bool)Row["CreateToolbar"];

                        // Hızlı Menü Yarat
                        FormInfo.CreateContextMenu = (bool)Row["CreateContextMenu"];

                        // Bölümleri Menüsü Yarat
                        FormInfo.CreateChildObjectsMenu = (bool)Row["CreateChildObjectsMenu"];

                        // Bölümleri Araççubuğu Yarat
                        FormInfo.CreateChildObjectsToolbar = (bool)Row["CreateChildObjectsToolbar"];

                        // Bölümleri Hızlımenüsü Yarat
                        FormInfo.CreateChildObjectsContextMenu = (bool)Row["CreateChildObjectsContextMenu"];

                        // Komutları Menüsü Yarat
                        FormInfo.CreateCommandsMenu = (bool)Row["CreateCommandsMenu"];

                        // Komutları Araççubuğu Yarat
                        FormInfo.CreateCommandsToolbar = (bool)Row["CreateCommandsToolbar"];

                        // Komutları Hızlımenüsü Yarat
                        FormInfo.CreateCommandsContextMenu = (bool)Row["CreateCommandsContextMenu"];

                        // Standart Düğmeler
                        FormInfo.CreateStandardButtons = (bool)Row["CreateStandardButtons"];

                        // Bilgi Çubuğu Yarat
                        FormInfo.CreateStatusbar = (bool)Row["CreateStatusbar"];
                        
                        // Düzenleyiciler
                        FormInfo.CreateEditors = (bool)Row["CreateEditors"];
                        
                        // Izgara
                        FormInfo.CreateGrid = (bool)Row["CreateGrid"];
                        
                        // Bölüm Tabloları
                        FormInfo.CreateChildTableObjects = (bool)Row["CreateChildTableObjects"];
                                            
                        // Menü erişim ağacı bilgisi
                        if ((int)Row["MenuArrivalTreeNo"] != 0)
                        {
                            // Each of the four arrival tree links (menu, toolbar, status bar,
                            // context menu) is optional (0 means none) and is resolved among this
                            // part's own trees, not the project's.
                            FormInfo.MenuArrivalTreeInfo = ArrivalTrees.GetByNo((int)Row["MenuArrivalTreeNo"]);
                            if (FormInfo.MenuArrivalTreeInfo == null)
                                throw new CProjectException("Bölüm penceresi menüsüne ait erişim ağacı bulunamadı !" + Environment.NewLine + FormInfo.GetIdentifierMessage() +
                                Environment.NewLine + "MenuArrivalTreeNo = " + Row["MenuArrivalTreeNo"]);
                        }

                        // Araç çubuğu erişim ağacı bilgisi
                        if ((int)Row["ToolbarArrivalTreeNo"] != 0)
                        {
                            FormInfo.ToolbarArrivalTreeInfo = ArrivalTrees.GetByNo((int)Row["ToolbarArrivalTreeNo"]);
                            if (FormInfo.ToolbarArrivalTreeInfo == null)
                                throw new CProjectException("Bölüm penceresi araç çubuğuna ait erişim ağacı bulunamadı !" + Environment.NewLine + FormInfo.GetIdentifierMessage() +
                                Environment.NewLine + "ToolbarArrivalTreeNo = " + Row["ToolbarArrivalTreeNo"]);
                        }

                        // Bilgi çubuğu erişim ağacı bilgisi
                        if ((int)Row["StatusbarArrivalTreeNo"] != 0)
                        {
                            FormInfo.StatusbarArrivalTreeInfo = ArrivalTrees.GetByNo((int)Row["StatusbarArrivalTreeNo"]);
                            if (FormInfo.StatusbarArrivalTreeInfo == null)
                                throw new CProjectException("Bölüm penceresi durum çubuğuna ait erişim ağacı bulunamadı !" + Environment.NewLine + FormInfo.GetIdentifierMessage() +
                                Environment.NewLine + "StatusbarArrivalTreeNo = " + Row["StatusbarArrivalTreeNo"]);
                        }

                        // Standart hızlı menü erişim ağacı bilgisi
                        if ((int)Row["ContextMenuArrivalTreeNo"] != 0)
                        {
                            FormInfo.ContextMenuArrivalTreeInfo = ArrivalTrees.GetByNo((int)Row["ContextMenuArrivalTreeNo"]);
                            if (FormInfo.ContextMenuArrivalTreeInfo == null)
                                throw new CProjectException("Bölüm penceresi kontekst menüsüne ait erişim ağacı bulunamadı !" + Environment.NewLine + FormInfo.GetIdentifierMessage() +
                                Environment.NewLine + "ContextMenuArrivalTreeNo = " + Row["ContextMenuArrivalTreeNo"]);
                        }

                        // Ekranda Görünüş Tipi
                        FormInfo.DisplayType = (CFormDisplayType)(byte)Row["DisplayType"];

                        // Ekranda En Üstte
                        FormInfo.TopMost = (bool)Row["TopMost"];

                        // Ekranda Başlat Düğmesi Üzerinde Göster
                        FormInfo.ShowInTaskbar = (bool)Row["ShowInTaskbar"];

                        // Ekranda Simgesi Görünsün
                        FormInfo.ShowIcon = (bool)Row["ShowIcon"];

                        // Ekranda Genişlet Düğmesi
                        FormInfo.MaximizeBox = (bool)Row["MaximizeBox"];

                        // Ekranda Daralt Düğmesi
                        FormInfo.MinimizeBox = (bool)Row["MinimizeBox"];

                        // Ekranda Çerçeve Stili
                        FormInfo.BorderStyle = (FormBorderStyle)(byte)Row["BorderStyle"];

                        // Ekranda Açılış Görünüşü
                        FormInfo.WindowState = (FormWindowState)(byte)Row["WindowState"];

                        // Ekranda Açılış Konumu
                        FormInfo.StartPosition = (FormStartPosition)(byte)Row["StartPosition"];

                        // Ekranda Boyut
                        FormInfo.Size = new Size((int)Row["Width"], (int)Row["Height"]);

                        // Ekranda En Büyük Boyut
                        FormInfo.MaximumSize = new Size((int)Row["MaximumWidth"], (int)Row["MaximumHeight"]);

                        // Ekranda En Küçük Boyut
                        FormInfo.MinimumSize = new Size((int)Row["MinimumWidth"], (int)Row["MinimumHeight"]);

                        // Yeri Kaydet
                        FormInfo.SaveLocation = (CDefaultYesNo)(byte)Row["SaveLocation"];

                        // Boyutunu Kaydet
                        FormInfo.SaveSize = (CDefaultYesNo)(byte)Row["SaveSize"];

                        // Denetim Yerlerini Kaydet
                        FormInfo.SaveControlLayouts = (CDefaultYesNo)(byte)Row["SaveControlLayouts"];

                        // Kopyalanmış Bölümde Çalışır
                        FormInfo.WorksOnCopiedPart = (bool)Row["WorksOnCopiedPart"];
                        
                        // Tasarım (Test durumunda boş olamaz)
                        if ((ProjectInfo.Projects.State == CProjectInfoState.Testing) && ((CUtils.IsNull(Row["Layout"])) || (((byte[])Row["Layout"]).Length == 0)))
                            throw new CProjectException("Bölüm penceresi tasarımı boş olamaz !" + Environment.NewLine + FormInfo.GetIdentifierMessage());

                        // In the Testing state the check above throws for a null or empty layout.
                        // In other states a null layout is tolerated and Layout is simply not
                        // assigned.
                        if (!CUtils.IsNull(Row["Layout"]))
                            FormInfo.Layout = (byte[])Row["Layout"];

                        // Tasarım denetim boyutu
                        FormInfo.LayoutControlSize = new Size((int)Row["LayoutControlWidth"], (int)Row["LayoutControlHeight"]);
                        
                        // Kayıt liste penceresi araç çubuğu düğmeleri yükle
                        FormInfo.BarManagerItems.LoadFromRow(Row);

                        // Bölüm penceresi bilgisine ekle
                        Forms.Add(FormInfo);
                        
                        // İlk pencere ise alt bilgilerini yükleme metodlarını ön cepheden çağırılacak metotla ortaklaştır
                        if (APartFormInfo == null)
                        {
                            // The first form hosts the loaders for table controls, child forms,
                            // buttons, images and toolbars of all forms in the part.
                            APartFormInfo = FormInfo;

                            // Bölüm pencere tablo kontrollerini yükleme metoduna bağla
                            FormInfo.TableControls.OnLoadItems = LoadFormTableControls;

                            // Bölüm alt pencerelerini yükleme metoduna bağla
                            FormInfo.ChildForms.OnLoadItems = LoadFormChildForms;

                            // Bölüm pencere düğmelerini yükleme metoduna bağla
                            FormInfo.Buttons.OnLoadItems = LoadFormButtons;

                            // Bölüm pencere resimlerini yükleme metoduna bağla
                            FormInfo.Images.OnLoadItems = LoadFormImages;

                            // Bölüm pencere araç çubuklarını yükleme metoduna bağla
                            FormInfo.Toolbars.OnLoadItems = LoadFormToolbars;
                        }
                        else
                        {
                            // Later forms are pointed at the first form's five sub-lists.
                            FormInfo.TableControls.OwnerCallOnLoadItems = APartFormInfo.TableControls.CallOnLoadItems;
                            FormInfo.ChildForms.OwnerCallOnLoadItems = APartFormInfo.ChildForms.CallOnLoadItems;
                            FormInfo.Buttons.OwnerCallOnLoadItems = APartFormInfo.Buttons.CallOnLoadItems;
                            FormInfo.Images.OwnerCallOnLoadItems = APartFormInfo.Images.CallOnLoadItems;
                            FormInfo.Toolbars.OwnerCallOnLoadItems = APartFormInfo.Toolbars.CallOnLoadItems;
                        }
                    }
                }
                finally
                {
                    Rows.Dispose();
                }

                // Pencerelere ait başka nesne bilgilerini hazırla
                PrepareForms();
            }
            catch (Exception Error)
            {
                // Hata oluşursa, pencereleri temizle
                ClearForms();

                throw Error;
            }
        }

        // Pencerelere ait başka nesne bilgilerini hazırla
        public void PrepareForms()
        {
            // Pencerelere ait nesne bilgilerini ayarla
            foreach (CPartFormInfo FormInfo in Forms)
            {
                // Bölüm tablosu seçiliyse bölüm tablo bilgisini doldur
                if (FormInfo.PartTableNo != 0)
                {
                    // PartTableNo 0 means the form is not tied to a table; a nonzero number must
                    // be a table of this part.
                    FormInfo.PartTableInfo = Tables.GetByNo(FormInfo.PartTableNo);
                    if (FormInfo.PartTableInfo == null)
                        throw new CProjectException("Bölüm penceresine ait bölüm tablosu bulunamadı !" + Environment.NewLine + FormInfo.GetIdentifierMessage() +
                        Environment.NewLine + "PartTableNo = " + FormInfo.PartTableNo);
                }

                // Hareket düğmeleri varsa ve bölüm ana tablosu ise ana tabloya ait sıralanmış alanlar seçilmiş olmalı
                if ((FormInfo.CreateMenu || FormInfo.CreateToolbar) && (FormInfo.PartTableInfo != null) && (FormInfo.PartTableInfo.IsMainTable) && (FormInfo.BarManagerItems.Navigation) && (FormInfo.PartTableInfo.OrderedFields.Count == 0))
                    throw new CProjectException("Bölüm ana tablo penceresinde hareket düğmelerinin görünmesi için ana tabloya ait sıralanmış alanların seçilmiş olması gerekiyor !" + Environment.NewLine + FormInfo.GetIdentifierMessage());

                // Kabul düğmesi bilgisi
                if (FormInfo.AcceptButtonNo != 0)
                {
                    // Just before this, a main-table form with a menu or toolbar that shows
                    // navigation buttons must have ordered fields on that table. Accept and cancel
                    // button numbers are resolved among the form's own buttons, which reads that
                    // form's Buttons list.
                    FormInfo.AcceptButtonInfo = FormInfo.Buttons.GetByNo(FormInfo.AcceptButtonNo);
                    if (FormInfo.AcceptButtonInfo == null)
                        throw new CProjectException("Bölüm penceresine ait kabul düğmesi bulunamadı !" + Environment.NewLine + FormInfo.GetIdentifierMessage() +
                        Environment.NewLine + "AcceptButtonNo = " + FormInfo.AcceptButtonNo);
                }

                // İptal düğmesi bilgisi
                if (FormInfo.CancelButtonNo != 0)
                {
                    FormInfo.CancelButtonInfo = FormInfo.Buttons.GetByNo(FormInfo.CancelButtonNo);
                    if (FormInfo.CancelButtonInfo == null)
                        throw new CProjectException("Bölüm penceresine ait iptal düğmesi bulunamadı !" + Environment.NewLine + FormInfo.GetIdentifierMessage() +
                        Environment.NewLine + "CancelButtonNo = " + FormInfo.CancelButtonNo);
                }
            }
        }

        // Pencerelerin tablo kontrollerini yükle
        protected void LoadFormTableControls(object Sender, EventArgs e)
        {
            // Yükleyici yoksa çık
            if (Loader == null)
                return;

            try
            {
                // Starts empty, so a reload does not append to controls from an earlier load.
                ClearFormTableControls();

                // Bölüm pencere tablo kontrol yapılarını tablo alan bilgileriyle eşleştiren ön cepheden çağırılacak metot
                CPartFormTableControlInfo APartFormTableControlInfo = null;

                // Bölüm pencere tablo kontrollerini yükle
                DataTable Rows = Loader.LoadPartFormTableControls(ProjectInfo.No, No);
                try
                {
                    CPartFormInfo FormInfo;
                    CPartFormTableControlInfo FormTableControlInfo;
                    foreach (DataRowView Row in Rows.DefaultView)
                    {
                        // Bölüm penceresi bulunamazsa hata oluştur
                        FormInfo = Forms.GetByNo((int)Row["FormNo"]);
                        if (FormInfo == null)
                            throw new CProjectException("Bölüm penceresi tablo kontrolünün ait olduğu bölüm penceresi bulunamadı !" + Environment.NewLine + GetIdentifierMessage() +
                            Environment.NewLine + "FormNo = " + Row["FormNo"]);

                        // Bölüm pencere tablo kontrolü bilgisini hazırla
                        FormTableControlInfo = new CPartFormTableControlInfo();
                        FormTableControlInfo.FormInfo = FormInfo;
                        FormTableControlInfo.No = (int)Row["ControlNo"];
                        FormTableControlInfo.Name = (string)Row["ControlName"];
                        FormTableControlInfo.CulturalCaptions.Value = (string)Row["Caption"];
                        FormTableControlInfo.CulturalExplanations.Value = (string)Row["Explanation"];

                        // Bölüm tablo bilgisi bulunamazsa hata oluştur
                        FormTableControlInfo.PartTableInfo = Tables.GetByNo((int)Row["PartTableNo"]);
                        // Each control needs a table of this part, and the control's name must
                        // differ from that table's name as compared by CUtils.InvariantCompare.
                        if (FormTableControlInfo.PartTableInfo == null)
                            throw new CProjectException("Bölüm penceresi tablo kontrolü bölüm tablosu bulunamadı !" + Environment.NewLine + FormInfo.GetIdentifierMessage() +
                            Environment.NewLine + "PartTableNo = " + Row["PartTableNo"]);
                        
                        // Bölüm penceresi tablo kontrolü adı ile bölüm tablosu adı aynı olamaz
                        if (CUtils.InvariantCompare(FormTableControlInfo.Name, FormTableControlInfo.PartTableInfo.Name))
                            throw new CProjectException("Bölüm penceresi tablo kontrolü adı ile bölüm tablosu adı aynı olamaz !" + Environment.NewLine + FormTableControlInfo.GetIdentifierMessage());

                        // Seçilen görünüm no si
                        if ((int)Row["PartViewNo"] != 0)
                        {
                            // Bölüm penceresi tablo kontrolüne ait görünüm bulunamazsa hata oluştur
                            FormTableControlInfo.PartViewInfo = FormTableControlInfo.PartTableInfo.Views.GetByNo((int)Row["PartViewNo"]);
                            // PartViewNo 0 means no view. A nonzero number must be a view of the
                            // control's own part table.
                            if (FormTableControlInfo.PartViewInfo == null)
                                throw new CProjectException("Bölüm penceresi tablo kontrolü bölüm görünümü bulunamadı !" + Environment.NewLine + GetIdentifierMessage() +
                                Environment.NewLine + "PartTableName = " + FormTableControlInfo.PartTableInfo.Name +
                                Environment.NewLine + "PartViewNo = " + Row["PartViewNo"]);
                        }

                        // Alanları boş pencere tablo kontrol alan listesi oluştur
                        FormTableControlInfo.Fields = new CFieldInfoList();

                        // Fields gets a fresh empty list before LoadFromRow, and the loader wiring
                        // below attaches to that list.
                        FormTableControlInfo.LoadFromRow(Row);

                        // Bölüm pencere bilgisine ekle
                        FormInfo.TableControls.Add(FormTableControlInfo);
                        
                        // İlk pencere tablo kontrol ise pencere tablo kontrolü alanlarını yükleme metodunu ön cepheden çağırılacak metotla ortaklaştır
                        if (APartFormTableControlInfo == null)
                        {
                            // The first control hosts the field loader for all controls of all
                            // forms in the part.
                            APartFormTableControlInfo = FormTableControlInfo;

                            // Bölüm pencere tablo kontrol alanları yükleme metoduna bağla
                            FormTableControlInfo.Fields.OnLoadItems = LoadFormTableControlFields;
                        }
                        else
                        {
                            // Later controls are pointed at the first control's field list.
                            FormTableControlInfo.Fields.OwnerCallOnLoadItems = APartFormTableControlInfo.Fields.CallOnLoadItems;
                        }
                    }
                }
                finally
                {
                    Rows.Dispose();
                }

                // Pencere tablo kontrollerini denetle
                PrepareFormTableControls();
            }
            catch (Exception Error)
            {
                // Hata oluşursa, pencere tablo kontrollerini temizle
                ClearFormTableControls();

                throw Error;
            }
        }

        // Pencere tablo kontrolünde, tablo için seçilen ızgara tipinin 'Izgara' dan farklı olabilmesi için,
        // tablonun veya bölüm tablosunun seçim nesne bağlantısı veya seçim sabit alanı seçili olmalı
        public void PrepareFormTableControls()
        {
            // Pencerelere ait nesne bilgilerini ayarla
            foreach (CPartFormInfo FormInfo in Forms)
            {
                // Same grid type rule as the table-level check in PrepareTables, applied to each
                // control's own grid type and checked against its part table.
                foreach (CPartFormTableControlInfo FormTableControlInfo in FormInfo.TableControls)
                {
                    // Izgara tipi
                    if ((FormTableControlInfo.GridType != CPartTableGridType.Grid) && (FormTableControlInfo.PartTableInfo.ChooseObjectRelationInfo == null) && (FormTableControlInfo.PartTableInfo.ChooseConstantField == null))
                        throw new CProjectException("Bölüm pencere tablo kontrolü ızgara tipinin 'Izgara' dan farklı olabilmesi için tablonun veya bölüm tablosunun 'Seçim Nesne Bağlantısı' veya 'Seçim Sabit Alanı' seçili olmalıdır !" + Environment.NewLine + FormTableControlInfo.GetIdentifierMessage());
                }
            }
        }
        
        // Pencere tablo kontrol alanlarını yükleme metoduna ait olan yardımcı metot
        public void GetFormTableControlFieldObjects(DataRowView RowView, ref CPartFormInfo FormInfo, ref CPartFormTableControlInfo ControlInfo, ref CPartFieldInfo FieldInfo)
        {
            // Pencere bulunamazsa hata oluştur
            FormInfo = Forms.GetByNo((int)RowView["FormNo"]);
            // FormNo must be a form of this part.
            if (FormInfo == null)
                throw new CProjectException("Bölüm penceresi tablo kontrolü alanının ait olduğu bölüm penceresi bulunamadı !" + Environment.NewLine + GetIdentifierMessage() +
                Environment.NewLine + "FormNo = " + RowView["FormNo"]);
            
            // Pencere tablo kontrolü bulunamazsa hata oluştur
            ControlInfo = FormInfo.TableControls.GetByNo((int)RowView["ControlNo"]);
            // ControlNo must be a table control of that form.
            if (ControlInfo == null)
                throw new CProjectException("Bölüm penceresi tablo kontrolü alanının ait olduğu bölüm penceresi tablo kontrolü bulunamadı !" + Environment.NewLine + FormInfo.GetIdentifierMessage() +
                Environment.NewLine + "ControlNo = " + RowView["ControlNo"]);

            // Pencere tablo kontrolü alanı bulunmadı ise hata oluştur
            FieldInfo = ControlInfo.PartTableInfo.Fields.GetByNo((int)RowView["FieldNo"]) as CPartFieldInfo;
            // The cast gives null both when the number is missing and when the field found is not
            // a CPartFieldInfo; either case throws.
            if (FieldInfo == null)
                throw new CProjectException("Bölüm pencere tablo kontrol alanı, bölüm tablo alanları içerisinde bulunamadı !" + Environment.NewLine + ControlInfo.GetIdentifierMessage() +
                Environment.NewLine + "FieldNo = " + RowView["FieldNo"]);
        }
        
        // Pencere tablo kontrol alanlarını yükleme metodu
        protected void LoadFormTableControlFields(object Sender, EventArgs e)
        {
            // Yükleyici yoksa çık
            if (Loader == null)
                return;

            try
            {
                // Starts from empty control field lists, because the copies below append.
                ClearFormTableControlFields();

                // Tüm alanları görünür olmayanlar dışındaki pencere tablo kontrollerine bölüm tablo alanlarını ekle
                foreach (CPartFormInfo FormInfo in Forms)
                {
                    foreach (CPartFormTableControlInfo FormTableControlInfo in FormInfo.TableControls)
                    {
                        // Unless a control sets AllFieldsVisible to No, it starts with a copy of
                        // every field of its part table. Each copy gets the control's all-fields
                        // settings and prepared expression methods, and row customizations replace
                        // these copies below.
                        if (FormTableControlInfo.AllFieldsVisible != CDefaultYesNo.No)
                        {
                            foreach (CPartFieldInfo FieldInfo in FormTableControlInfo.PartTableInfo.Fields)
                            {
                                CPartFormTableControlFieldInfo FormTableControlFieldInfo = (FieldInfo.CopyTo(new CPartFormTableControlFieldInfo()) as CPartFormTableControlFieldInfo);
                                FormTableControlFieldInfo.ControlInfo = FormTableControlInfo;
                                FormTableControlInfo.SetAllFieldsProperties(FormTableControlFieldInfo);
                                FormTableControlFieldInfo.PrepareExpressionMethods();
                                
                                FormTableControlInfo.Fields.Add(FormTableControlFieldInfo);
                            }
                        }
                    }
                }

                // Pencere tablo alanı yükleme ayarları
                CFieldLoadProperties LoadProperties = new CFieldLoadProperties();

                // Bölüm pencere tablo kontrol alanlarını yükle
                DataTable Rows = Loader.LoadPartFormTableControlFields(ProjectInfo.No, No);
                try
                {
                    CPartFormInfo FormInfo;
                    CPartFormTableControlInfo FormTableControlInfo;
                    CPartFieldInfo PartFieldInfo;
                    CPartFormTableControlFieldInfo FormTableControlFieldInfo;

                    foreach (DataRowView Row in Rows.DefaultView)
                    {
                        // Pencere tablo kontrol alanına ait nesneleri getiren yardımcı metot
                        FormInfo = null;
                        FormTableControlInfo = null;
                        PartFieldInfo = null;
                        // Form, control and field are reset to null and then filled by the helper,
                        // which throws if any of them is missing.
                        GetFormTableControlFieldObjects(Row, ref FormInfo, ref FormTableControlInfo, ref PartFieldInfo);

                        // Yeni bölüm pencere tablo kontrol alanı oluştur
                        FormTableControlFieldInfo = (PartFieldInfo.CopyTo(new CPartFormTableControlFieldInfo()) as CPartFormTableControlFieldInfo);
                        FormTableControlFieldInfo.ControlInfo = FormTableControlInfo;
                        // CreatedNew marks fields built from a row, as distinct from the bulk
                        // copies made above.
                        FormTableControlFieldInfo.CreatedNew = true;
                        FormTableControlInfo.SetAllFieldsProperties(FormTableControlFieldInfo);

                        // The row's Enable columns reach LoadFromRow through one LoadProperties
                        // object that is reused for every row.
                        LoadProperties.EnableCaption = (bool)Row["EnableCaption"];
                        LoadProperties.EnableConstant = (bool)Row["EnableConstant"];
                        LoadProperties.EnableReadOnly = (bool)Row["EnableReadOnly"];
                        LoadProperties.EnableVisible = (bool)Row["EnableVisible"];
                        LoadProperties.EnableFind = (bool)Row["EnableFind"];
                        LoadProperties.EnableFormat = (bool)Row["EnableFormat"];
                        LoadProperties.EnableStyle = (bool)Row["EnableStyle"];
                        LoadProperties.EnableSummary = (bool)Row["EnableSummary"];
                        LoadProperties.EnableEditorDisplay = (bool)Row["EnableEditorDisplay"];
                        LoadProperties.EnableDisplay = (bool)Row["EnableDisplay"];
                        LoadProperties.EnableEditor = (bool)Row["EnableEditor"];
                        LoadProperties.EnableWebEditor = (bool)Row["EnableWebEditor"];
                        FormTableControlFieldInfo.RecordList = true; // Pencere tablo kontrolüne eklenen alanlar kayıt listesine ekli olarak başlasın
                        FormTableControlFieldInfo.LoadFromRow(Row, LoadProperties);
                        // After its expression methods are prepared, the field replaces any bulk
                        // copy with the same name and is appended at the end of the control's
                        // list, so customized fields follow the copies in row order.
                        FormTableControlFieldInfo.PrepareExpressionMethods();
                        
                        // Eski pencere tablo kontrol alanını sil
                        FormTableControlInfo.Fields.Remove(FormTableControlInfo.Fields[PartFieldInfo.Name]);

                        // Pencere tablo kontrol alan listesine bölüm pencere alan bilgisini ekle
                        FormTableControlInfo.Fields.Add(FormTableControlFieldInfo);
                    }
                    
                    // Sıra alanı seçilmiş pencere tablo kontrol alanlarını sıra alanının önüne taşı
                    foreach (DataRowView Row in Rows.DefaultView)
                    {
                        // Eğer Sıra alanı seçilmiş ise
                        if ((int)Row["OrderFieldNo"] != 0)
                        {
                            // Pencere tablo kontrol alanına ait nesneleri getiren yardımcı metot
                            FormInfo = null;
                            FormTableControlInfo = null;
                            PartFieldInfo = null;
                            // Ordering is a second pass over the same rows, after every customized
                            // field is in place, so an order field defined by a later row is
                            // already present.
                            GetFormTableControlFieldObjects(Row, ref FormInfo, ref FormTableControlInfo, ref PartFieldInfo);

                            // Bölüm pencere tablo kontrol alanını bul
                            PartFieldInfo = FormTableControlInfo.Fields.GetByNo((int)Row["FieldNo"]) as CPartFieldInfo;
                            // The field is looked up again in the control's own list, where the
                            // customized copy now sits, not in the part table.
                            if (PartFieldInfo == null)
                                throw new CProjectException("Bölüm pencere tablo kontrol alanı bulunamadı !" + Environment.NewLine + FormTableControlInfo.GetIdentifierMessage() +
                                Environment.NewLine + "FieldNo = " + Row["FieldNo"]);

                            // Sıra alanını bul
                            CFieldInfo AnotherFieldInfo = FormTableControlInfo.Fields.GetByNo((int)Row["OrderFieldNo"]);
                            if (AnotherFieldInfo == null)
                                throw new CProjectException("Bölüm pencere tablo kontrolü alanına ait sıra alanı bulunamadı !" + Environment.NewLine + FormTableControlInfo.GetIdentifierMessage() +
                                Environment.NewLine + "FieldName = " + PartFieldInfo.Name +
                                Environment.NewLine +  "OrderFieldNo = " + Row["OrderFieldNo"]);

                            // Pencere tablo kontrol alanını sıra alanının indisi ile bul
                            int Index = FormTableControlInfo.Fields.IndexOf(AnotherFieldInfo);
                            if (Index != -1)
                            {
                                FormTableControlInfo.Fields.Remove(PartFieldInfo);
                                // The index is read again after the removal, because removing an
                                // earlier field moves the order field down. Example: P, Q, R with
                                // P ordered before R. Removing P gives Q, R, with R at index 1.
                                // Inserting at 1 gives Q, P, R.
                                Index = FormTableControlInfo.Fields.IndexOf(AnotherFieldInfo);
                                FormTableControlInfo.Fields.Insert(Index, PartFieldInfo);
                            }
                        }
                    }
                }
                finally
                {
                    Rows.Dispose();
                }
            }
            catch (Exception Error)
            {
                // Hata oluşursa, pencere tablo kontrol alanlarını temizle
                ClearFormTableControlFields();

                throw Error;
            }
        }

        // Pencerelerin alt penceleri bilgilerini yükle
        // Aynı pencere pencerenin alt pencereleri içerisinde olamaz
        protected void LoadFormChildForms(object Sender, EventArgs e)
        {
            // Yükleyici yoksa çık
            if (Loader == null)
                return;

            try
            {
                // Starts empty, so a reload does not append to child forms from an earlier load.
                ClearFormChildForms();

                // Pencerelerin alt pencerelerini yükle
                DataTable Rows = Loader.LoadPartFormChildForms(ProjectInfo.No, No);
                try
                {
                    CPartFormInfo FormInfo;
                    CPartFormChildFormInfo FormChildFormInfo;

                    foreach (DataRowView Row in Rows.DefaultView)
                    {
                        // Pencere bulunamazsa hata oluştur
                        FormInfo = Forms.GetByNo((int)Row["FormNo"]);
                        if (FormInfo == null)
                            throw new CProjectException("Bölüm penceresi alt penceresinin ait olduğu bölüm penceresi bulunamadı !" + Environment.NewLine + GetIdentifierMessage() +
                            Environment.NewLine + "FormNo = " + Row["FormNo"]);

                        // Alt pencere bilgisini hazırla
                        FormChildFormInfo = new CPartFormChildFormInfo();
                        FormChildFormInfo.FormInfo = FormInfo;
                        FormChildFormInfo.No = (int)Row["ChildFormNo"];
                        FormChildFormInfo.Name = (string)Row["ChildFormName"];
                        FormChildFormInfo.CulturalCaptions.Value = (string)Row["Caption"];
                        FormChildFormInfo.CulturalExplanations.Value = (string)Row["Explanation"];

                        // Alt bölüm pencere bilgisi bulunamazsa hata oluştur
                        FormChildFormInfo.ChildFormInfo = Forms.GetByNo((int)Row["ChildFormFormNo"]);
                        // The child must be another form of this same part.
                        if (FormChildFormInfo.ChildFormInfo == null)
                            throw new CProjectException("Bölüm penceresi alt penceresinin ait olduğu bölüm penceresi bulunamadı !" + Environment.NewLine + GetIdentifierMessage() +
                            Environment.NewLine + "ChildFormFormNo = " + Row["ChildFormFormNo"]);

                        // Enabled and visible texts become expressions bound to this part under
                        // the child link's method names.
                        FormChildFormInfo.EnabledExpression = CExpressionInfo.GetExpressionInfo(this, (string)Row["EnabledExpression"], FormChildFormInfo.EnabledExpressionMethodName);
                        FormChildFormInfo.VisibleExpression = CExpressionInfo.GetExpressionInfo(this, (string)Row["VisibleExpression"], FormChildFormInfo.VisibleExpressionMethodName);

                        // Pencere için alt pencere bilgisine ekle
                        FormInfo.ChildForms.Add(FormChildFormInfo);
                    }

                    // Alt pencere kontrol
                    ControlFormChildForms();
                }
                finally
                {
                    Rows.Dispose();
                }
            }
            catch (Exception Error)
            {
                // Hata oluşursa, pencere alt pencerelerini temizle
                ClearFormChildForms();

                throw Error;
            }
        }

        // Alt pencere kontrol
        // Aynı pencere pencerenin alt pencereleri içerisinde olamaz
        public void ControlFormChildForms()
        {
            // Pencerelerin aynı pencere alt pencereleri içerisinde olmadığını kontrol et
            foreach (CPartFormInfo FormInfo in Forms)
            {
                // Each child link of each form is checked for a path that leads back to the form
                // owning it.
                foreach (CPartFormChildFormInfo FormChildFormInfo in FormInfo.ChildForms)
                {
                    // Pencere kendi alt pencerelerinden birinde kullanılmış mı
                    if (IsUsedInChildForms(FormInfo, FormChildFormInfo.ChildFormInfo))
                        throw new CProjectException("Pencere kendi alt pencerelerinden birinde kullanılmış, iç içe aynı pencere kullanılamaz !" + Environment.NewLine + FormInfo.GetIdentifierMessage() +
                        Environment.NewLine + "ChildFormName = " + FormChildFormInfo.ChildFormInfo.Name);
                }
            }
        }

        // Alt pencere kontrol
        // Aynı pencere pencerenin alt pencereleri içerisinde olamaz
        public bool IsUsedInChildForms(CPartFormInfo FormInfo, CPartFormInfo ChildFormInfo)
        {
            // Returns true when the child is the form itself or contains it at any depth. Example:
            // A lists B and B lists A; checking A's link to B visits B's child A, which equals A,
            // so the result is true.
            if (FormInfo == ChildFormInfo)
                return true;
            
            // Descends depth-first through the child's own child links and stops at the first
            // match.
            foreach (CPartFormChildFormInfo FormChildFormInfo in ChildFormInfo.ChildForms)
            {
                if (IsUsedInChildForms(FormInfo, FormChildFormInfo.ChildFormInfo))
                    return true;
            }

            return false;
        }

        // Pencerelerin düğmeleri bilgilerini yükle
        protected void LoadFormButtons(object Sender, EventArgs e)
        {
            // Yükleyici yoksa çık
            if (Loader == null)
                return;

            try
            {
                // Starts empty, so a reload does not append to buttons from an earlier load.
                ClearFormButtons();

                // Pencerelerin düğmelerini yükle
                DataTable Rows = Loader.LoadPartFormButtons(ProjectInfo.No, No);
                try
                {
                    CPartFormInfo FormInfo;
                    CPartFormButtonInfo FormButtonInfo;
                    foreach (DataRowView Row in Rows.DefaultView)
                    {
                        // Bölüm penceresi bulunamazsa hata oluştur
                        FormInfo = Forms.GetByNo((int)Row["FormNo"]);
                        if (FormInfo == null)
                            throw new CProjectException("Bölüm penceresi düğmesinin ait olduğu bölüm penceresi bulunamadı !" + Environment.NewLine + GetIdentifierMessage() +
                            Environment.NewLine + "FormNo = " + Row["FormNo"]);
                        
                        // Pencereye ait düğmeleri hazırla
                        FormButtonInfo = new CPartFormButtonInfo();
                        FormButtonInfo.FormInfo = FormInfo;
                        FormButtonInfo.No = (int)Row["ButtonNo"];
                        FormButtonInfo.Name = (string)Row["ButtonName"];
                        FormButtonInfo.CulturalCaptions.Value = (string)Row["Caption"];
                        FormButtonInfo.CulturalExplanations.Value = (string)Row["Explanation"];
                        FormButtonInfo.ButtonType = (CPartFormButtonType)(byte)Row["ButtonType"];
                        FormButtonInfo.DisplayType = (CButtonDisplayType)(byte)Row["DisplayType"];
                        
                        // Resim bulunamadı ise hata oluştur
                        if ((int)Row["ImageNo"] != 0)
                        {
                            // ImageNo 0 means no image; a nonzero number must be a project image.
                            FormButtonInfo.ImageInfo = ProjectInfo.Images.GetByNo((int)Row["ImageNo"]);
                            if (FormButtonInfo.ImageInfo == null)
                                throw new CProjectException("Bölüm penceresi düğmesi resmi bulunamadı !" + Environment.NewLine + FormInfo.GetIdentifierMessage() +
                                Environment.NewLine + "ButtonName = " + FormButtonInfo.Name +
                                Environment.NewLine + "ImageNo = " + Row["ImageNo"]);
                        }

                        // The stored integer is cast straight to a Keys value.
                        FormButtonInfo.Shortcut = (Keys)(int)Row["Shortcut"];
                        
                        // Bölüm tablo bilgisi bulunamazsa hata oluştur
                        FormButtonInfo.PartTableInfo = Tables.GetByNo((int)Row["PartTableNo"]);
                        // Each button needs a table of this part; this lookup has no zero case.
                        if (FormButtonInfo.PartTableInfo == null)
                            throw new CProjectException("Bölüm penceresi düğmesi bölüm tablosu bulunamadı !" + Environment.NewLine + FormInfo.GetIdentifierMessage() +
                            Environment.NewLine + "ButtonName = " + FormButtonInfo.Name +
                            Environment.NewLine + "PartTableNo = " + Row["PartTableNo"]);
                        
                        // Komut tipi
                        FormButtonInfo.CommandType = (CPartFormStandardCommandType)(byte)Row["CommandType"];

                        // Nesne tipi
                        FormButtonInfo.ObjectType = (CPartFormButtonObjectType)(byte)Row["ObjectType"];
                        
                        // Nesne bilgileri
                        if ((FormButtonInfo.ObjectType != CPartFormButtonObjectType.None) && ((int)Row["ObjectNo"] != 0))
                        {
                            // Resolved only when the type is not None and ObjectNo is nonzero. A
                            // typed button with ObjectNo 0 keeps no object and raises no error.
                            FormButtonInfo.ObjectInfo = GetButtonObjectInfo(FormButtonInfo.ObjectType, (int)Row["ObjectNo"]);

                            // Nesne bulunamadı ise hata oluştur
                            if (FormButtonInfo.ObjectInfo == null)
                                throw new CProjectException("Bölüm penceresi düğmesi nesnesi bulunamadı !" + Environment.NewLine + FormInfo.GetIdentifierMessage() +
                                Environment.NewLine + "ButtonName = " + FormButtonInfo.Name +
                                Environment.NewLine + "ObjectType = " + FormButtonInfo.ObjectType +
                                Environment.NewLine + "ObjectNo = " + Row["ObjectNo"]);
                        }

                        // Yeni kayıt açar
                        FormButtonInfo.NewRecord = (bool)Row["NewRecord"];
                        
                        // Erişilebilir ifadesi
                        FormButtonInfo.EnabledExpression = CExpressionInfo.GetExpressionInfo(this, (string)Row["EnabledExpression"], FormButtonInfo.EnabledExpressionMethodName);

                        // Görünür ifadesi
                        FormButtonInfo.VisibleExpression = CExpressionInfo.GetExpressionInfo(this, (string)Row["VisibleExpression"], FormButtonInfo.VisibleExpressionMethodName);

                        // Onay gerekir
                        FormButtonInfo.RequiresConfirmation = (bool)Row["RequiresConfirmation"];
                        
                        // Erişim yetkisi denetimi gerekir
                        FormButtonInfo.RequiresAuthentication = (bool)Row["RequiresAuthentication"];

                        // Denetle
                        FormButtonInfo.Validate = (bool)Row["Validate"];

                        // Pencere bilgisine ekle
                        FormInfo.Buttons.Add(FormButtonInfo);
                    }
                }
                finally
                {
                    Rows.Dispose();
                }
            }
            catch (Exception Error)
            {
                // Hata oluşursa, pencere düğmelerini temizle
                ClearFormButtons();

                throw Error;
            }
        }

        // Pencerelerin resim bilgilerini yükle
        protected void LoadFormImages(object Sender, EventArgs e)
        {
            // Yükleyici yoksa çık
            if (Loader == null)
                return;

            try
            {
                // Starts empty, so a reload does not append to images from an earlier load.
                ClearFormImages();

                // Pencerelerin resimlerini yükle
                DataTable Rows = Loader.LoadPartFormImages(ProjectInfo.No, No);
                try
                {
                    CPartFormInfo FormInfo;
                    CPartFormImageInfo FormImageInfo;
                    foreach (DataRowView Row in Rows.DefaultView)
                    {
                        // Bölüm penceresi bulunamazsa hata oluştur
                        FormInfo = Forms.GetByNo((int)Row["FormNo"]);
                        if (FormInfo == null)
                            throw new CProjectException("Bölüm penceresi resminin ait olduğu bölüm penceresi bulunamadı !" + Environment.NewLine + GetIdentifierMessage() +
                            Environment.NewLine + "FormNo = " + Row["FormNo"]);
                        
                        // Pencereye ait resimleri hazırla
                        FormImageInfo = new CPartFormImageInfo();
                        FormImageInfo.FormInfo = FormInfo;
                        FormImageInfo.No = (int)Row["ItemNo"];
                        FormImageInfo.Name = (string)Row["ItemName"];

                        // Resim bulunamazsa hata oluştur
                        FormImageInfo.ImageInfo = ProjectInfo.Images.GetByNo((int)Row["ImageNo"]);
                        // Unlike buttons, an image entry has no zero case: ImageNo must be a
                        // project image.
                        if (FormImageInfo.ImageInfo == null)
                            throw new CProjectException("Bölüm penceresi düğmesi resmi bulunamadı !" + Environment.NewLine + FormInfo.GetIdentifierMessage() +
                            Environment.NewLine + "ItemNo = " + FormImageInfo.No +
                            Environment.NewLine + "ImageNo = " + Row["ImageNo"]);
                        
                        FormImageInfo.AddToImageList = (bool)Row["AddToImageList"];

                        // Pencere bilgisine ekle
                        FormInfo.Images.Add(FormImageInfo);
                    }
                }
                finally
                {
                    Rows.Dispose();
                }
            }
            catch (Exception Error)
            {
                // Hata oluşursa, pencere resimlerini temizle
                ClearFormImages();

                throw Error;
            }
        }

        // Pencerelerin araç çubuğu bilgilerini yükle
        protected void LoadFormToolbars(object Sender, EventArgs e)
        {
            // Yükleyici yoksa çık
            if (Loader == null)
                return;

            try
            {
                // Starts empty, so a reload does not append to toolbars from an earlier load.
                ClearFormToolbars();

                // Pencerelerin araç çubuklarını yükle
                DataTable Rows = Loader.LoadPartFormToolbars(ProjectInfo.No, No);
                try
                {
                    CPartFormInfo FormInfo;
                    CPartFormToolbarInfo FormToolbarInfo;
                    foreach (DataRowView Row in Rows.DefaultView)
                    {
                        // Bölüm penceresi bulunamazsa hata oluştur
                        FormInfo = Forms.GetByNo((int)Row["FormNo"]);
                        if (FormInfo == null)
                            throw new CProjectException("Bölüm penceresi araç çubuğunun ait olduğu bölüm penceresi bulunamadı !" + Environment.NewLine + GetIdentifierMessage() +
                            Environment.NewLine + "FormNo = " + Row["FormNo"]);
                        
                        // Pencereye ait araç çubuğunu hazırla
                        FormToolbarInfo = new CPartFormToolbarInfo();
                        FormToolbarInfo.LoadFromRow(Row);
                        FormToolbarInfo.FormInfo = FormInfo;

                        // Erişim ağacı bilgisi
                        if ((int)Row["ArrivalTreeNo"] != 0)
                        {
                            // ArrivalTreeNo 0 means the toolbar has no tree; a nonzero number must
                            // be one of this part's trees.
                            FormToolbarInfo.ArrivalTreeInfo = ArrivalTrees.GetByNo((int)Row["ArrivalTreeNo"]);
                            if (FormToolbarInfo.ArrivalTreeInfo == null)
                                throw new CProjectException("Bölüm penceresi araç çubuğu erişim ağacı bulunamadı !" + Environment.NewLine + FormInfo.GetIdentifierMessage() +
                                Environment.NewLine + "ToolbarName = " + FormToolbarInfo.Name +
                                Environment.NewLine + "ArrivalTreeNo = " + Row["ArrivalTreeNo"]);
                        }

                        // Pencere bilgisine ekle
                        FormInfo.Toolbars.Add(FormToolbarInfo);
                    }
                }
                finally
                {
                    Rows.Dispose();
                }
            }
            catch (Exception Error)
            {
                // Hata oluşursa, pencere araç çubuklarını temizle
                ClearFormToolbars();

                throw Error;
            }
        }
        
        //----------
		// Temizle //
		//----------

		// Bölüm bilgisini temizler
		public void Clear()
		{
			// Filtre bölüm no
			FilterPartNo = 0;

			// Filtre bölüm bilgisi
			FilterPartInfo = null;

			// Filtre bölüm atla
			SkipFilterPart = false;

			// Pencerelerini temizle
			ClearForms();

			// Araç çubuklarını temizle
			ClearToolbars();

			// Erişim ağaçlarını temizle
			ClearArrivalTrees();

			// Bölümlerini temizle
			ClearChildObjects();

			// Komutlarını temizle
			ClearCommands();

			// Tabloları temizle
			ClearTables();
		}

		// Tabloları temizler
		public void ClearTables()
		{
            // Tabloları temizle
            if (FTables != null)
            {
                // Each table clears its own details before the list is emptied. The backing field
                // is checked rather than Tables, so clearing never creates the list.
                foreach (CPartTableInfo TableInfo in FTables.List)
                    TableInfo.Clear();
                FTables.Clear();
            }
		}
		
		// Tablo alanlarını temizler
		public void ClearFields()
		{
            // Tablo alanlarını temizle
            if (FTables != null)
            {
                // Only fields are cleared; the tables stay in the list.
                foreach (CPartTableInfo TableInfo in FTables.List)
                    TableInfo.ClearFields();
            }
		}
		
		// Tablo nesne bağlantı bilgilerini temizler
		public void ClearObjectRelations()
		{
			// Nesne bağlantı parçalarını temizle
			ClearObjectRelationItems();

            // Nesne bağlantı bilgilerini temizle
            if (FTables != null)
            {
                // ClearObjectRelationItems runs first and itself clears item field relations and
                // selections, so details are removed from the deepest level up.
                foreach (CPartTableInfo TableInfo in FTables.List)
                    TableInfo.ClearObjectRelations();
            }
		}
		
		// Tablo nesne bağlantı parçalarını temizler
		public void ClearObjectRelationItems()
		{
			// Nesne bağlantı parçalarının alan bağlantı bilgilerini temizle
			ClearObjectRelationItemFieldRelations();

			// Nesne bağlantı parçalarının alan seçimlerini temizle
			ClearObjectRelationItemFieldSelections();

            // Nesne bağlantı parçalarını temizle
            if (FTables != null)
            {
                // Runs after the item field relations and selections have been cleared.
                foreach (CPartTableInfo TableInfo in FTables.List)
                    TableInfo.ClearObjectRelationItems();
            }
		}

		// Tablo nesne bağlantı parçalarının alan bağlantı bilgilerini temizler
		public void ClearObjectRelationItemFieldRelations()
		{
            // Nesne bağlantı parçalarının alan bağlantı bilgilerini temizle
            if (FTables != null)
            {
                foreach (CPartTableInfo TableInfo in FTables.List)
                    TableInfo.ClearObjectRelationItemFieldRelations();
            }
		}

		// Tablo nesne bağlantı parçalarının alan seçimlerini temizler
		public void ClearObjectRelationItemFieldSelections()
		{
            // Nesne bağlantı parçalarının alan seçimlerini temizle
            if (FTables != null)
            {
                foreach (CPartTableInfo TableInfo in FTables.List)
                    TableInfo.ClearObjectRelationItemFieldSelections();
            }
		}
		
		// Tablo kayıt güncelleme bilgilerini temizler
		public void ClearRecordUpdates()
		{
			// Kayıt güncelleme alan bağlantı bilgilerini temizle
			ClearRecordUpdateFieldRelations();

			// Kayıt güncelleme alan atamalarını temizle
			ClearRecordUpdateFieldAssignments();

            // Kayıt güncelleme bilgilerini temizle
            if (FTables != null)
            {
                // Runs after the update field relations and assignments have been cleared.
                foreach (CPartTableInfo TableInfo in FTables.List)
                    TableInfo.ClearRecordUpdates();
            }
		}
		
		// Tablo kayıt güncellemelerinin alan bağlantı bilgilerini temizler
		public void ClearRecordUpdateFieldRelations()
		{
            // Kayıt güncelleme alan bağlantı bilgilerini temizle
            if (FTables != null)
            {
                foreach (CPartTableInfo TableInfo in FTables.List)
                    TableInfo.ClearRecordUpdateFieldRelations();
            }
		}
		
		// Tablo kayıt güncellemelerinin alan atamalarını temizler
		public void ClearRecordUpdateFieldAssignments()
		{
            // Kayıt güncelleme alan atamalarını temizle
            if (FTables != null)
            {
                foreach (CPartTableInfo TableInfo in FTables.List)
                    TableInfo.ClearRecordUpdateFieldAssignments();
            }
		}

		// Tablo üst bölüm tablo alan bağlantılarını temizler
		public void ClearParentTableFieldRelations()
		{
            // Üst bölüm tablo alan bağlantılarını temizle
            if (FTables != null)
            {
                // Each table drops only its parent field relations; its parent link stays set.
                foreach (CPartTableInfo TableInfo in FTables.List)
                    TableInfo.ClearParentTableFieldRelations();
            }
		}

        // Tablo üst bölüm tablo alan bağlantılarında en üst ve en alt bölüm tabloları temizler
        public void ClearTopAndBottomLevelParentTableFieldRelations()
        {
            // Üst bölüm tablo alan bağlantılarında en üst ve en alt bölüm tabloları temizle
            if (FTables != null)
            {
                // Delegates to each table. The backing field is checked so a part whose tables
                // were never read is left untouched.
                foreach (CPartTableInfo TableInfo in FTables.List)
                    TableInfo.ClearTopAndBottomLevelParentTableFieldRelations();
            }
        }

        // Tablo sıralanmış alanlarını temizler
		public void ClearOrderedFields()
		{
            // Sıralanmış alanları temizle
            if (FTables != null)
            {
                foreach (CPartTableInfo TableInfo in FTables.List)
                    TableInfo.ClearOrderedFields();
            }
		}

		// Tablo gruplanmış alanlarını temizler
		public void ClearGridGroupedFields()
		{
            // Gruplanmış alanları temizle
            if (FTables != null)
            {
                foreach (CPartTableInfo TableInfo in FTables.List)
                    TableInfo.ClearGridGroupedFields();
            }
		}
		
		// Tablo hesap ifadelerini temizler
		public void ClearExpressions()
		{
            // Hesap ifadelerini temizle
            if (FTables != null)
            {
                foreach (CPartTableInfo TableInfo in FTables.List)
                    TableInfo.ClearExpressions();
            }
		}

		// Tablo kayıt tipi pencerelerini temizler
		public void ClearRecordTypeForms()
		{
            // Kayıt tipi pencerelerini temizle
            if (FTables != null)
            {
                foreach (CPartTableInfo TableInfo in FTables.List)
                    TableInfo.ClearRecordTypeForms();
            }
		}
		
		// Tablo alan özetlerini temizler
		public void ClearFieldSummaries()
		{
			// Alan özet alan bağlantı bilgilerini temizle
			ClearFieldSummaryFieldRelations();

            // Alan özetlerini temizle
            if (FTables != null)
            {
                // Runs after the summary field relations have been cleared.
                foreach (CPartTableInfo TableInfo in FTables.List)
                    TableInfo.ClearFieldSummaries();
            }
		}
		
		// Tablo alan özetlerinin alan bağlantı bilgilerini temizler
		public void ClearFieldSummaryFieldRelations()
		{
            // Alan özet alan bağlantı bilgilerini temizle
            if (FTables != null)
            {
                foreach (CPartTableInfo TableInfo in FTables.List)
                    TableInfo.ClearFieldSummaryFieldRelations();
            }
		}
		
		// Tablo görünümlerini temizler
		public void ClearViews()
		{
            // Görünümleri temizle
            if (FTables != null)
            {
                foreach (CPartTableInfo TableInfo in FTables.List)
                    TableInfo.ClearViews();
            }
		}

		// Tablo görünüm alan bağlantı bilgilerini temizler
		public void ClearViewFieldRelations()
		{
            // Görünüm alan bağlantı bilgilerini temizle
            if (FTables != null)
            {
                foreach (CPartTableInfo TableInfo in FTables.List)
                    TableInfo.ClearViewFieldRelations();
            }
		}
		
		//----------
		// Komutlar //
		//----------
			
		// Komutlarını temizler
		public void ClearCommands()
		{
			// Komutları temizle
            if (FCommands != null)
                FCommands.Clear();
		}
		
		//----------------
		// Alt Bölümler //
		//----------------
		
		// Alt Bölümlerini temizler
		public void ClearChildObjects()
		{
			// Alt bölüm alan bağlantılarını temizle
			ClearChildObjectFieldRelations();

			// Alt bölüm bilgilerini temizle
            if (FChildObjects != null)
                FChildObjects.Clear();
		}

		// Alt Bölümlerin alan bağlantı bilgilerini temizler
		public void ClearChildObjectFieldRelations()
		{
			// Alt bölüm alan bağlantı bilgilerini temizle
            if (FChildObjects != null)
            {
                // Only the relation lists are emptied; the child objects themselves stay.
                foreach (CPartChildObjectInfo ChildObjectInfo in FChildObjects.List)
                    ChildObjectInfo.FieldRelations.Clear();
            }
		}

		//--------------------
		// Erişim ağaçları //
		//--------------------
			
		// Erişim ağaçlarını temizler
		public void ClearArrivalTrees()
		{
			// Erişim ağacı parçalarını temizle
			ClearArrivalTreeItems();

			// Erişim ağaçlarını temizle
            if (FArrivalTrees != null)
                FArrivalTrees.Clear();
		}

		// Erişim ağacı parçalarını temizler
		public void ClearArrivalTreeItems()
		{
			// Erişim ağacı parçalarını temizle
            if (FArrivalTrees != null)
            {
                // Only the item lists are emptied; the trees stay.
                foreach (CArrivalTreeInfo<CPartArrivalTreeItemObjectType> ArrivalTreeInfo in FArrivalTrees.List)
                    ArrivalTreeInfo.Items.Clear();
            }
		}

		//------------------
		// Araç çubukları //
		//------------------

		// Araç çubuklarını temizler
		public void ClearToolbars()
		{
			// Araç çubuklarını temizle
            FormInfo.ClearToolbars();
		}

		//------------
		// Pencereler //
		//------------

		// Pencerelerini temizler
		public void ClearForms()
		{
            // Pencereleri temizle
            if (FForms != null)
            {
                // Each form clears its own details before the list is emptied.
                foreach (CPartFormInfo FormInfo in FForms.List)
                    FormInfo.Clear();
                // The backing field is checked rather than Forms, so clearing never creates the
                // list.
                FForms.Clear();
            }
		}

		// Temel bölüm tablo bilgisine ait denetim bilgilerini silmeden
		// bölüm pencere tablo bilgisine ait denetimleri temizler
		public void ClearFormTableControls()
		{
            // Pencerelerin pencere tablo kontrollerini temizle
            if (FForms != null)
            {
                // Clears the table controls of every form while the part tables keep their own
                // control settings.
                foreach (CPartFormInfo FormInfo in FForms.List)
	        		FormInfo.ClearTableControls();
            }
		}
		
		// Penceresi tablo kontrolünün alanlarını temizler
		public void ClearFormTableControlFields()
		{
            // Pencerelerin pencere tablo kontrol alanlarını temizle
            if (FForms != null)
            {
                foreach (CPartFormInfo FormInfo in FForms.List)
	        		FormInfo.ClearTableControlFields();
            }
		}
		
		// Pencerelerin alt pencereleri bilgilerini temizler
		public void ClearFormChildForms()
		{
            // Pencerelerin alt pencerelerini temizle
            if (FForms != null)
            {
                foreach (CPartFormInfo FormInfo in FForms.List)
	        		FormInfo.ClearChildForms();
            }
		}
		
		// Pencerelerin düğme bilgilerini temizler
		public void ClearFormButtons()
		{
            // Pencerelerin düğmelerini temizle
            if (FForms != null)
            {
                foreach (CPartFormInfo FormInfo in FForms.List)
	        		FormInfo.ClearButtons();
            }
		}
		
		// Pencerelerin resim bilgilerini temizler
		public void ClearFormImages()
		{
            // Pencerelerin resimlerini temizle
            if (FForms != null)
            {
                foreach (CPartFormInfo FormInfo in FForms.List)
	        		FormInfo.ClearImages();
            }
		}
		
		// Pencerelerin araç çubuğu bilgilerini temizler
		public void ClearFormToolbars()
		{
            // Pencerelerin araç çubuklarını temizle
            if (FForms != null)
            {
                foreach (CPartFormInfo FormInfo in FForms.List)
	        		FormInfo.ClearToolbars();
            }
		}
		
        // Kullanıcının bölüme erişim yetkisi seviyesini getiren metot
        public CListAccessLevel GetAccessLevel(CUserInfo UserInfo, CCompanyInfo CompanyInfo, CPeriodInfo PeriodInfo, bool ForUserAccess)
        {
            // Starts from the user's default list access level. Each candidate below replaces it
            // only when CProjectInfoHelper.CompareAccessLevel, given the user's authority priority
            // and the preferred flags, says so.
            CListAccessLevel ReturnValue = UserInfo.DefaultListAccessLevel;
            
            // Herhangi birşey
            bool Something = false;
            // Öncelikli şey var mı?
            bool PreferredSomething = false;
            
            // First pass: the parts access level of each group the user belongs to competes with
            // the current value. Something records that the user has at least one group.
            foreach (CUserGroupRightInfo UserGroupRightInfo in UserInfo.Groups)
            {
                if (CProjectInfoHelper.CompareAccessLevel(UserInfo.AuthorityPriority, UserGroupRightInfo.GroupInfo.PartsAccessLevel, ReturnValue, UserGroupRightInfo.Preferred, PreferredSomething, Something))
                {
                    ReturnValue = UserGroupRightInfo.GroupInfo.PartsAccessLevel;
                    // Once a preferred group wins, PreferredSomething stays true for the rest of
                    // the pass and is passed to later comparisons.
                    if (UserGroupRightInfo.Preferred)
                        PreferredSomething = UserGroupRightInfo.Preferred;
                }

                // Herhangi birşey
                Something = true;
            }

            // Only a user with groups gets a second pass over part rights. If neither pass found
            // anything, whether the user has no groups or no group holds a suitable right for this
            // part, the current value is handed to the project's right dependencies as a starting
            // point.
            if (Something)
            {
                // Both flags are reset, so the second pass tracks only part rights, starting from
                // the level chosen by the first pass.
                Something = false;
                PreferredSomething = false;
                
                // Kullanıcının bağlı olduğu grupların bölüm yetkilerini kontrol et
                foreach (CUserGroupRightInfo UserGroupRightInfo in UserInfo.Groups)
                {
                    // Yetkiye ait kurumlar ve dönemler uygun ise
                    foreach (CPartRightInfo PartRightInfo in UserGroupRightInfo.GroupInfo.PartRights)
                        if ((PartRightInfo.PartInfo == this) && (PartRightInfo.IsSuitable(CompanyInfo, PeriodInfo)))
                        {
                            // A right counts only when it is for this part and its companies and
                            // periods suit the given company and period. Such rights compete in
                            // the same way as the group levels.
                            if (CProjectInfoHelper.CompareAccessLevel(UserInfo.AuthorityPriority, PartRightInfo.AccessLevel, ReturnValue, UserGroupRightInfo.Preferred, PreferredSomething, Something))
                            {
                                ReturnValue = PartRightInfo.AccessLevel;
                                if (UserGroupRightInfo.Preferred)
                                    PreferredSomething = UserGroupRightInfo.Preferred;
                            }

                            // Herhangi birşey
                            Something = true;
                        }
                }
            }

            // Eğer yoksa, yetki bağımlılıklarından erişim yetkisi seviyesini al
            if (!Something)
                ReturnValue = ProjectInfo.RightDependencies.GetAccessLevel(this, UserInfo, CompanyInfo, PeriodInfo, ReturnValue, ForUserAccess, ref Something);
            
            // Returns the level chosen by the passes above, or the one given by the right
            // dependencies.
            return ReturnValue;
        }
    }
}
