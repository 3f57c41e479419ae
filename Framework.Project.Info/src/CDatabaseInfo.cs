/*
 * Describes one database of a project: its type and version, whether it owns its data file or
 * shares another database's file, two switches for generating foreign keys, and lists of supported
 * database types, tables, views, procedures and dropped object names. The lists are created on
 * first access by their getters, the full constructor injects the handlers they call to fill
 * themselves, and Load then asks each list to load. The three dropped-name lists share one loader:
 * dropped views and dropped procedures are built to call the load of DroppedTables, so the handler
 * given as OnLoadDroppedObjects is the only fill hook for all three.
 */
using System;
using Framework;
using Framework.Utils;
using Framework.Drawing;
using Framework.Globalization;
using Framework.Data.Sql;

namespace Framework.Project.Info
{
    /// <summary>
    /// Veritabanı tanımı
    /// </summary>
    public class CDatabaseInfo : CExplanationedObject, ILoadableObject
    {
        public CDatabaseInfo()
            : base()
        {
        }

        /// <summary>
        /// Assigning OnLoadItems goes through the lazy getters, so the five handler-bearing lists
        /// are created here; DroppedViews and DroppedProcedures are not touched and are only
        /// created on first access.
        /// </summary>
        public CDatabaseInfo(CProjectInfo ProjectInfo, EventHandler OnLoadProvidedDatabaseTypes,
            EventHandler OnLoadTables, EventHandler OnLoadViews, EventHandler OnLoadProcedures,
            EventHandler OnLoadDroppedObjects)
            : this()
        {
            this.ProjectInfo = ProjectInfo;
            ProvidedDatabaseTypes.OnLoadItems = OnLoadProvidedDatabaseTypes;
            Tables.OnLoadItems = OnLoadTables;
            Views.OnLoadItems = OnLoadViews;
            Procedures.OnLoadItems = OnLoadProcedures;
            DroppedTables.OnLoadItems = OnLoadDroppedObjects;
        }

        /// <summary>
        /// Passes null for every handler, so none of the lists has a load handler of its own.
        /// </summary>
        public CDatabaseInfo(CProjectInfo ProjectInfo)
            : this(ProjectInfo, null, null, null, null, null)
        {
        }

        protected CProjectInfo FProjectInfo = null;
        public CProjectInfo ProjectInfo
        {
            get { return FProjectInfo; }
            set
            {
                FProjectInfo = value;
            }
        }

        protected bool FCreateForeignKeysForParentTableRelations = true;
        public bool CreateForeignKeysForParentTableRelations
        {
            get { return FCreateForeignKeysForParentTableRelations; }
            set { FCreateForeignKeysForParentTableRelations = value; }
        }

        protected bool FCreateForeignKeysForObjectRelations = true;
        public bool CreateForeignKeysForObjectRelations
        {
            get { return FCreateForeignKeysForObjectRelations; }
            set { FCreateForeignKeysForObjectRelations = value; }
        }

        protected bool FDataFileOwner = true;
        public bool DataFileOwner
        {
            get { return FDataFileOwner; }
            set { FDataFileOwner = value; }
        }

        /// <summary>
        /// Number form of the owning database; IsUsesSameDatabaseFile uses only
        /// DataFileOwnerDatabase, and nothing here keeps the two in step.
        /// </summary>
        protected int FDataFileOwnerDatabaseNo = 0;
        public int DataFileOwnerDatabaseNo
        {
            get { return FDataFileOwnerDatabaseNo; }
            set { FDataFileOwnerDatabaseNo = value; }
        }

        protected CDatabaseInfo FDataFileOwnerDatabase = null;
        /// <summary>
        /// Null ise bu veritabanı veri dosyasının sahibidir
        /// </summary>
        public CDatabaseInfo DataFileOwnerDatabase
        {
            get { return FDataFileOwnerDatabase; }
            set
            {
                FDataFileOwnerDatabase = value;
            }
        }

        protected CDatabaseType FDatabaseType = CDatabaseType.MSSqlServer;
        public CDatabaseType DatabaseType
        {
            get { return FDatabaseType; }
            set { FDatabaseType = value; }
        }

        protected Version FVersion = new Version(1, 0);
        public Version Version
        {
            get { return FVersion; }
            set { FVersion = value; }
        }

        protected CAutoLoadList<CDatabaseType> FProvidedDatabaseTypes = null;
        /// <summary>
        /// Uygulamanın desteklediği veritabanı tipleri
        /// </summary>
        public CAutoLoadList<CDatabaseType> ProvidedDatabaseTypes
        {
            get
            {
                if (FProvidedDatabaseTypes == null)
                    FProvidedDatabaseTypes = new CAutoLoadList<CDatabaseType>();
                return FProvidedDatabaseTypes;
            }
        }

        protected CTableInfoList FTables = null;
        public CTableInfoList Tables
        {
            get
            {
                if (FTables == null)
                    FTables = new CTableInfoList();
                return FTables;
            }
        }

        protected CNamedObjectList<CViewInfo> FViews = null;
        public CNamedObjectList<CViewInfo> Views
        {
            get
            {
                if (FViews == null)
                    FViews = new CNamedObjectList<CViewInfo>();
                return FViews;
            }
        }

        protected CNamedObjectList<CProcedureInfo> FProcedures = null;
        public CNamedObjectList<CProcedureInfo> Procedures
        {
            get
            {
                if (FProcedures == null)
                    FProcedures = new CNamedObjectList<CProcedureInfo>();
                return FProcedures;
            }
        }

        protected CAutoLoadList<string> FDroppedTables = null;
        public CAutoLoadList<string> DroppedTables
        {
            get
            {
                if (FDroppedTables == null)
                    FDroppedTables = new CAutoLoadList<string>();
                return FDroppedTables;
            }
        }

        protected CAutoLoadList<string> FDroppedViews = null;
        public CAutoLoadList<string> DroppedViews
        {
            get
            {
                // Created with DroppedTables.CallOnLoadItems as its owner loader, so a load
                // request here runs the dropped-objects handler of DroppedTables;
                // DroppedProcedures below is wired the same way.
                if (FDroppedViews == null)
                    FDroppedViews = new CAutoLoadList<string>(DroppedTables.CallOnLoadItems);
                return FDroppedViews;
            }
        }

        protected CAutoLoadList<string> FDroppedProcedures = null;
        public CAutoLoadList<string> DroppedProcedures
        {
            get
            {
                if (FDroppedProcedures == null)
                    FDroppedProcedures = new CAutoLoadList<string>(DroppedTables.CallOnLoadItems);
                return FDroppedProcedures;
            }
        }
        
        /// <summary>
        /// Counts only tables, views and procedures; supported types and dropped names do not make
        /// a database non-empty.
        /// </summary>
        public bool IsEmpty()
        {
            return (Tables.Count == 0) && (Views.Count == 0) && (Procedures.Count == 0);
        }

        /// <summary>
        /// True for the same instance, or when either side is not the data file owner and names the
        /// other as its owner. For example, if A owns its file and B has DataFileOwner false with
        /// DataFileOwnerDatabase A, the check is true in both directions. Two databases that both
        /// point at a third owner C give false, because only a direct link is checked. DatabaseInfo
        /// must not be null, since its members are read after the identity test.
        /// </summary>
        public bool IsUsesSameDatabaseFile(CDatabaseInfo DatabaseInfo)
        {
            if (DatabaseInfo == this)
                return true;
            else if ((!DatabaseInfo.DataFileOwner && (DatabaseInfo.DataFileOwnerDatabase == this)) ||
                (!this.DataFileOwner && (this.DataFileOwnerDatabase == DatabaseInfo)))
                return true;
            else
                return false;
        }

        /// <summary>
        /// DroppedViews and DroppedProcedures are not loaded directly; they rely on the handler
        /// behind DroppedTables.
        /// </summary>
        public void Load()
        {
            ProvidedDatabaseTypes.Load();
            Tables.Load();
            Views.Load();
            Procedures.Load();
            DroppedTables.Load();
        }
    }
}
