/*
 * Builds the user-defined reports of one data object from tables returned by the dynamic project
 * loader, overriding the base container's load handlers. Plain user reports are listed first with
 * only their metadata, and each one's report bytes are fetched later, one report at a time,
 * through the OnLoadReport callback wired to LoadDataObjectUserReport. Relationed reports are
 * resolved against reports the dynamic project already knows. Their field relations come from a
 * second table that is read for the whole object and spread across the relationed reports by
 * ReportNo, so relationed reports must be loaded before their field relations. Each list loader
 * clears its list first and clears it again before rethrowing on any failure, so a failed load
 * leaves that list empty rather than half filled.
 */
using System;
using System.Data;

using Framework.Data;

namespace Framework.Project.Info
{
    public class CDataObjectUserReportContainer : CDataObjectReportContainerBase
    {
        public CDataObjectUserReportContainer()
            :
            base()
        {
        }

        /// <summary>
        /// Used when the container belongs to a dynamic project; the parameterless constructor
        /// leaves DynamicProjectInfo null, which turns every loader below into a no-op until it is
        /// set.
        /// </summary>
        public CDataObjectUserReportContainer(CDynamicProjectInfo DynamicProjectInfo, CDataObjectInfo ObjectInfo, CReportableObjectType ObjectType)
            : base(ObjectInfo, ObjectType)
        {
            this.DynamicProjectInfo = DynamicProjectInfo;
        }

        protected CDynamicProjectInfo FDynamicProjectInfo = null;
        public CDynamicProjectInfo DynamicProjectInfo
        {
            get { return FDynamicProjectInfo; }
            set { FDynamicProjectInfo = value; }
        }

        /// <summary>
        /// Null whenever DynamicProjectInfo is null; every load handler checks this first and
        /// returns without touching any list, so a container without a dynamic project keeps
        /// whatever reports it already holds.
        /// </summary>
        public CDynamicProjectLoaderBase DynamicLoader
        {
            get
            {
                if (DynamicProjectInfo != null)
                    return DynamicProjectInfo.DynamicLoader;
                else
                    return null;
            }
        }

        /// <summary>
        /// Rebuilds Reports from the loader's table for this project number, object type and object
        /// number, one row per report. Column values are unboxed directly, so each column must hold
        /// exactly the cast type and no DBNull. ReportType is read as a byte and then turned into
        /// CReportType, and a DBNull Caption or an int ReportType would raise InvalidCastException,
        /// which the catch turns into an emptied list and a rethrow.
        /// </summary>
        protected override void LoadDataObjectUserReports(object Sender, EventArgs e)
        {
            // UnitTest
            if (DynamicLoader == null)
                return;

            try
            {
                ClearReports();
                using (DataTable ReportsDataTable = DynamicLoader.LoadDataObjectUserReports(ObjectInfo.ProjectInfo.No, ObjectType, ObjectNo))
                {
                    CDataObjectReportInfo DataObjectReportInfo;
                    foreach (DataRowView RowView in ReportsDataTable.DefaultView)
                    {
                        DataObjectReportInfo = new CDataObjectReportInfo(ObjectType, ObjectInfo);
                        // Only metadata is set here; the report content stays unloaded until this
                        // callback runs for this report.
                        DataObjectReportInfo.OnLoadReport = LoadDataObjectUserReport;
                        DataObjectReportInfo.No = (int)RowView["ReportNo"];
                        DataObjectReportInfo.Name = (string)RowView["ReportName"];
                        DataObjectReportInfo.CulturalCaptions.Value = (string)RowView["Caption"];
                        DataObjectReportInfo.CulturalExplanations.Value = (string)RowView["Explanation"];
                        DataObjectReportInfo.ReportType = (CReportType)((byte)RowView["ReportType"]);
                        // A library number of 0 means the class has no library and LibraryInfo is
                        // left unset; any other number must match a project library or the load
                        // fails. The same rule is repeated for the web, client and server class
                        // infos below. For example, a row with LibraryNo 0 and ServerLibraryNo 7
                        // resolves only the server library, and throws if the project has no
                        // library 7.
                        if ((int)RowView["LibraryNo"] != 0)
                        {
                            DataObjectReportInfo.ClassInfo.LibraryInfo = ObjectInfo.ProjectInfo.Libraries.GetByNo((int)RowView["LibraryNo"]);
                            if (DataObjectReportInfo.ClassInfo.LibraryInfo == null)
                                throw new CProjectException("Veri nesne kullanıcı raporuna ait kütüphane bulunamadı !" + Environment.NewLine + ObjectInfo.GetIdentifierMessage() + Environment.NewLine + "ReportName = " + DataObjectReportInfo.Name + Environment.NewLine + "LibraryNo = " + RowView["LibraryNo"]);
                        }
                        DataObjectReportInfo.ClassInfo.ClassName = (string)RowView["ClassName"];
                        if ((int)RowView["WebLibraryNo"] != 0)
                        {
                            DataObjectReportInfo.WebClassInfo.LibraryInfo = ObjectInfo.ProjectInfo.Libraries.GetByNo((int)RowView["WebLibraryNo"]);
                            if (DataObjectReportInfo.WebClassInfo.LibraryInfo == null)
                                throw new CProjectException("Veri nesne kullanıcı raporuna ait web kütüphanesi bulunamadı !" + Environment.NewLine + ObjectInfo.GetIdentifierMessage() + Environment.NewLine + "ReportName = " + DataObjectReportInfo.Name + Environment.NewLine + "WebLibraryNo = " + RowView["WebLibraryNo"]);
                        }
                        DataObjectReportInfo.WebClassInfo.ClassName = (string)RowView["WebClassName"];
                        if ((int)RowView["ClientLibraryNo"] != 0)
                        {
                            DataObjectReportInfo.ClientClassInfo.LibraryInfo = ObjectInfo.ProjectInfo.Libraries.GetByNo((int)RowView["ClientLibraryNo"]);
                            if (DataObjectReportInfo.ClientClassInfo.LibraryInfo == null)
                                throw new CProjectException("Veri nesne kullanıcı raporuna ait istemci kütüphane bulunamadı !" + Environment.NewLine + ObjectInfo.GetIdentifierMessage() + Environment.NewLine + "ReportName = " + DataObjectReportInfo.Name + Environment.NewLine + "ClientLibraryNo = " + RowView["ClientLibraryNo"]);
                        }
                        DataObjectReportInfo.ClientClassInfo.ClassName = (string)RowView["ClientClassName"];
                        if ((int)RowView["ServerLibraryNo"] != 0)
                        {
                            DataObjectReportInfo.ServerClassInfo.LibraryInfo = ObjectInfo.ProjectInfo.Libraries.GetByNo((int)RowView["ServerLibraryNo"]);
                            if (DataObjectReportInfo.ServerClassInfo.LibraryInfo == null)
                                throw new CProjectException("Veri nesne kullanıcı raporuna ait sunucu kütüphane bulunamadı !" + Environment.NewLine + ObjectInfo.GetIdentifierMessage() + Environment.NewLine + "ReportName = " + DataObjectReportInfo.Name + Environment.NewLine + "ServerLibraryNo = " + RowView["ServerLibraryNo"]);
                        }
                        DataObjectReportInfo.ServerClassInfo.ClassName = (string)RowView["ServerClassName"];
                        DataObjectReportInfo.UserReport = true;
                        Reports.Add(DataObjectReportInfo);
                    }
                }
            }
            catch (Exception E)
            {
                ClearReports();
                throw E;
            }
        }

        /// <summary>
        /// Fills the content of one report on demand; Sender is the CDataObjectReportInfo whose
        /// OnLoadReport was set in LoadDataObjectUserReports. Senders of any other type are
        /// ignored, and so are reports whose IsEmpty returns false, so repeated calls do not
        /// reload.
        /// </summary>
        protected override void LoadDataObjectUserReport(object Sender, EventArgs e)
        {
            // UnitTest
            if (DynamicLoader == null)
                return;

            CDataObjectReportInfo ReportInfo = Sender as CDataObjectReportInfo;
            if ((ReportInfo == null) || (!ReportInfo.IsEmpty()))
                return;
            ReportInfo.Report = DynamicLoader.LoadDataObjectUserReport(ObjectInfo.ProjectInfo.No, ObjectType, ObjectNo, ReportInfo.No);
            // A null result from the loader is stored as a zero-length array, so Report is never
            // left null once this handler gets past its checks.
            if (ReportInfo.Report == null)
                ReportInfo.Report = new byte[0];
        }

        /// <summary>
        /// Rebuilds RelationedReports. Each row names a target report by RelationReportKind, read
        /// as a byte, and RelationReportNo, and DynamicProjectInfo must be able to resolve that
        /// pair; an unresolved target throws and leaves the list empty.
        /// </summary>
        protected override void LoadDataObjectRelationedUserReports(object Sender, EventArgs e)
        {
            // UnitTest
            if (DynamicLoader == null)
                return;

            try
            {
                ClearRelationedReports();
                CDataObjectRelationedReportInfo PreviousReportInfo = null;
                using (DataTable ReportsDataTable = DynamicLoader.LoadDataObjectRelationedUserReports(ObjectInfo.ProjectInfo.No, ObjectType, ObjectNo))
                {
                    CDataObjectRelationedReportInfo ReportInfo;
                    foreach (DataRowView RowView in ReportsDataTable.DefaultView)
                    {
                        ReportInfo = new CDataObjectRelationedReportInfo(ObjectType, ObjectInfo);
                        ReportInfo.No = (int)RowView["ReportNo"];
                        ReportInfo.Name = (string)RowView["ReportName"];
                        ReportInfo.CulturalCaptions.Value = (string)RowView["Caption"];
                        ReportInfo.CulturalExplanations.Value = (string)RowView["Explanation"];
                        ReportInfo.ReportKind = (CReportKind)((byte)RowView["RelationReportKind"]);
                        ReportInfo.ReportInfo = DynamicProjectInfo.GetReportInfo(ReportInfo.ReportKind, (int)RowView["RelationReportNo"]);
                        if (ReportInfo.ReportInfo == null)
                            throw new CProjectException("Veri nesne bağlantılı kullanıcı raporuna ait rapor bulunamadı !" + Environment.NewLine + ObjectInfo.GetIdentifierMessage() + Environment.NewLine + "ReportName = " + ReportInfo.Name + Environment.NewLine + "RelationReportKind = " + ReportInfo.ReportKind + Environment.NewLine + "RelationReportNo = " + RowView["RelationReportNo"]);
                        RelationedReports.Add(ReportInfo);
                        // Only the first relationed report gets the real field relation loader;
                        // every later one forwards its load request to the first report's
                        // CallOnLoadItems. That loader reads the field relations of all relationed
                        // reports at once, so asking any report for its FieldRelations runs it for
                        // every report. With reports 5, 8 and 9 read in that order, reading report
                        // 9's FieldRelations runs the loader through report 5.
                        if (PreviousReportInfo == null)
                        {
                            PreviousReportInfo = ReportInfo;
                            ReportInfo.FieldRelations.OnLoadItems = LoadDataObjectRelationedUserReportFieldRelations;
                        }
                        else
                            ReportInfo.FieldRelations.OwnerCallOnLoadItems = PreviousReportInfo.FieldRelations.CallOnLoadItems;
                    }
                }
            }
            catch (Exception E)
            {
                ClearRelationedReports();
                throw E;
            }
        }

        /// <summary>
        /// Reads every field relation row for this object and attaches each to the relationed
        /// report named by ReportNo, so RelationedReports must already be loaded. Each row links a
        /// field of this data object (RelationedFieldNo) to a parameter of the target report
        /// (RelationParameterNo). A row whose report, field or parameter cannot be found throws,
        /// and the catch then clears all field relations again.
        /// </summary>
        protected override void LoadDataObjectRelationedUserReportFieldRelations(object Sender, EventArgs e)
        {
            // UnitTest
            if (DynamicLoader == null)
                return;

            try
            {
                ClearRelationedReportFieldRelations();
                using (DataTable UserReportFieldRelationsDataTable = DynamicLoader.LoadDataObjectRelationedUserReportFieldRelations(ObjectInfo.ProjectInfo.No, ObjectType, ObjectNo))
                {
                    CDataObjectRelationedReportInfo ReportInfo;
                    CDataObjectRelationedReportFieldRelationInfo UserReportFieldRelation;
                    foreach (DataRowView RowView in UserReportFieldRelationsDataTable.DefaultView)
                    {
                        ReportInfo = RelationedReports.GetByNo((int)RowView["ReportNo"]);
                        if (ReportInfo == null)
                            throw new CProjectException("Veri nesne bağlantılı kullanıcı raporu alan bağlantısına ait rapor bulunamadı !" + Environment.NewLine + ObjectInfo.GetIdentifierMessage() + Environment.NewLine + "ReportNo = " + RowView["ReportNo"]);
                        UserReportFieldRelation = new CDataObjectRelationedReportFieldRelationInfo();
                        UserReportFieldRelation.RelationedFieldInfo = ObjectInfo.Fields.GetByNo((int)RowView["RelationedFieldNo"]);
                        if (UserReportFieldRelation.RelationedFieldInfo == null)
                            throw new CProjectException("Veri nesne bağlantılı kullanıcı raporu alan bağlantısına ait bağlantılı alan bulunamadı !" + Environment.NewLine + ObjectInfo.GetIdentifierMessage() + Environment.NewLine + "ReportNo = " + RowView["ReportNo"] + Environment.NewLine + "RelationedFieldNo = " + RowView["RelationedFieldNo"]);
                        UserReportFieldRelation.RelationParameterInfo = ReportInfo.ReportInfo.Parameters.GetByNo((int)RowView["RelationParameterNo"]);
                        if (UserReportFieldRelation.RelationParameterInfo == null)
                            throw new CProjectException("Veri nesne bağlantılı kullanıcı raporu alan bağlantısına ait bağlantı parametre bulunamadı !" + Environment.NewLine + ObjectInfo.GetIdentifierMessage() + Environment.NewLine + "ReportNo = " + RowView["ReportNo"] + Environment.NewLine + "RelationParameterNo = " + RowView["RelationParameterNo"]);
                        ReportInfo.FieldRelations.Add(UserReportFieldRelation);
                    }
                }
            }
            catch (Exception E)
            {
                ClearRelationedReportFieldRelations();
                throw E;
            }
        }
    }
}
