/*
 * Fills a data object's report lists through the project loader: its own user reports, the reports
 * linked to it, and the field-to-parameter links of those linked reports. Each method first clears
 * its target list, then reads a DataTable keyed by project number, object type and object number.
 * It turns each row into an info object and resolves the stored numbers against the project's
 * libraries, reports, fields and parameters. Report content and field links are not read in the
 * list loads; handlers set on the created items fetch them later. With no reachable loader every
 * method does nothing, and a failure clears the half-built list before rethrowing.
 */
using System;
using System.Data;
using Framework;
using Framework.Utils;

namespace Framework.Project.Info
{
    public class CDataObjectReportContainer : CDataObjectReportContainerBase
    {
        public CDataObjectReportContainer()
            : base()
        {
        }

        public CDataObjectReportContainer(CDataObjectInfo ObjectInfo, CReportableObjectType ObjectType)
            : base(ObjectInfo, ObjectType)
        {
        }

        /// <summary>
        /// Reaches the loader through ObjectInfo and is null when no ObjectInfo is set, which makes
        /// every load method below return without touching its list.
        /// </summary>
        public CProjectLoaderBase Loader
        {
            get
            {
                if (ObjectInfo != null) return ObjectInfo.Loader;
                else return null;
            }
        }

        protected override void LoadDataObjectUserReports(object Sender, EventArgs e)
        {
            if (Loader == null) return;

            try
            {
                // Emptied first so a reload replaces the previous reports instead of appending to
                // them.
                ClearReports();
                using (DataTable LReports = Loader.LoadDataObjectReports(ObjectInfo.ProjectInfo.No, ObjectType, ObjectNo))
                {
                    // Each column is cast directly, so a DBNull or a differently typed value
                    // throws, and the catch below then leaves the list empty.
                    foreach (DataRowView LView in LReports.DefaultView)
                    {
                        CDataObjectReportInfo LReportInfo = new CDataObjectReportInfo(ObjectType, ObjectInfo);
                        // Content is not read here; LoadDataObjectUserReport fetches this item's
                        // bytes when the handler is invoked.
                        LReportInfo.OnLoadReport = new EventHandler(LoadDataObjectUserReport);
                        LReportInfo.No = (int)LView["ReportNo"];
                        LReportInfo.Name = (string)LView["ReportName"];
                        LReportInfo.CulturalCaptions.Value = (string)LView["Caption"];
                        LReportInfo.CulturalExplanations.Value = (string)LView["Explanation"];
                        // The column is unboxed as byte before the enum cast, since unboxing a
                        // boxed byte directly as int throws.
                        LReportInfo.ReportType = (CReportType)((byte)LView["ReportType"]);
                        // A library number of 0 means no library; any other number must exist in
                        // the project's Libraries, or loading stops with an exception naming the
                        // report and the number. The web, client and server classes repeat this
                        // pattern.
                        if ((int)LView["LibraryNo"] != 0)
                        {
                            LReportInfo.ClassInfo.LibraryInfo = ObjectInfo.ProjectInfo.Libraries.GetByNo((int)LView["LibraryNo"]);
                            if (LReportInfo.ClassInfo.LibraryInfo == null)
                                throw new CProjectException("Veri nesne raporuna ait kütüphane bulunamadı !" + Environment.NewLine +
                                        ObjectInfo.GetIdentifierMessage() + Environment.NewLine +
                                        "ReportName = " + LReportInfo.Name + Environment.NewLine +
                                        "LibraryNo = " + LView["LibraryNo"]);
                        }
                        // The class name is set even when no library was resolved.
                        LReportInfo.ClassInfo.ClassName = (string)LView["ClassName"];
                        if ((int)LView["WebLibraryNo"] != 0)
                        {
                            LReportInfo.WebClassInfo.LibraryInfo = ObjectInfo.ProjectInfo.Libraries.GetByNo((int)LView["WebLibraryNo"]);
                            if (LReportInfo.WebClassInfo.LibraryInfo == null)
                                throw new CProjectException("Veri nesne raporuna ait web kütüphanesi bulunamadı !" + Environment.NewLine +
                                        ObjectInfo.GetIdentifierMessage() + Environment.NewLine +
                                        "ReportName = " + LReportInfo.Name + Environment.NewLine +
                                        "WebLibraryNo = " + LView["WebLibraryNo"]);
                        }
                        LReportInfo.WebClassInfo.ClassName = (string)LView["WebClassName"];
                        if ((int)LView["ClientLibraryNo"] != 0)
                        {
                            LReportInfo.ClientClassInfo.LibraryInfo = ObjectInfo.ProjectInfo.Libraries.GetByNo((int)LView["ClientLibraryNo"]);
                            if (LReportInfo.ClientClassInfo.LibraryInfo == null)
                                throw new CProjectException("Veri nesne raporuna ait istemci kütüphane bulunamadı !" + Environment.NewLine +
                                        ObjectInfo.GetIdentifierMessage() + Environment.NewLine +
                                        "ReportName = " + LReportInfo.Name + Environment.NewLine +
                                        "ClientLibraryNo = " + LView["ClientLibraryNo"]);
                        }
                        LReportInfo.ClientClassInfo.ClassName = (string)LView["ClientClassName"];
                        if ((int)LView["ServerLibraryNo"] != 0)
                        {
                            LReportInfo.ServerClassInfo.LibraryInfo = ObjectInfo.ProjectInfo.Libraries.GetByNo((int)LView["ServerLibraryNo"]);
                            if (LReportInfo.ServerClassInfo.LibraryInfo == null)
                                throw new CProjectException("Veri nesne raporuna ait sunucu kütüphane bulunamadı !" + Environment.NewLine +
                                        ObjectInfo.GetIdentifierMessage() + Environment.NewLine +
                                        "ReportName = " + LReportInfo.Name + Environment.NewLine +
                                        "ServerLibraryNo = " + LView["ServerLibraryNo"]);
                        }
                        LReportInfo.ServerClassInfo.ClassName = (string)LView["ServerClassName"];
                        Reports.Add(LReportInfo);
                    }
                }
            }
            catch (Exception LException)
            {
                // Removes reports added before the failure so callers never see a partial list.
                ClearReports();
                throw LException;
            }
        }

        /// <summary>
        /// Load handler attached to each report in LoadDataObjectUserReports; Sender is that
        /// report.
        /// </summary>
        protected override void LoadDataObjectUserReport(object Sender, EventArgs e)
        {
            if (Loader == null) return;
            CDataObjectReportInfo LReportInfo = Sender as CDataObjectReportInfo;
            // Returns unless Sender is a report info whose IsEmpty reports true, so content
            // already present is not fetched again.
            if ((LReportInfo == null) || !LReportInfo.IsEmpty()) return;
            LReportInfo.Report = Loader.LoadDataObjectReport(ObjectInfo.ProjectInfo.No, ObjectType, ObjectNo, LReportInfo.No);
            // A null result is stored as a zero-length array, so this method never leaves Report
            // null.
            if (LReportInfo.Report == null) LReportInfo.Report = new byte[0];
        }

        protected override void LoadDataObjectRelationedUserReports(object Sender, EventArgs e)
        {
            if (Loader == null) return;

            try
            {
                ClearRelationedReports();
                // Holds the first linked report; only it gets the real field-link loader, and the
                // later ones forward to it.
                CDataObjectRelationedReportInfo LReportInfo = null;
                using (DataTable LRelationedReports = Loader.LoadDataObjectRelationedReports(ObjectInfo.ProjectInfo.No, ObjectType, ObjectNo))
                {
                    foreach (DataRowView LView in LRelationedReports.DefaultView)
                    {
                        CDataObjectRelationedReportInfo LRelationedReportInfo = new CDataObjectRelationedReportInfo(ObjectType, ObjectInfo);
                        LRelationedReportInfo.No = (int)LView["ReportNo"];
                        LRelationedReportInfo.Name = (string)LView["ReportName"];
                        LRelationedReportInfo.CulturalCaptions.Value = (string)LView["Caption"];
                        LRelationedReportInfo.CulturalExplanations.Value = (string)LView["Explanation"];
                        // RelationReportNo must match a report in the project's Reports, otherwise
                        // the exception gives the name, kind and number.
                        LRelationedReportInfo.ReportInfo = ObjectInfo.ProjectInfo.Reports.GetByNo((int)LView["RelationReportNo"]);
                        if (LRelationedReportInfo.ReportInfo == null)
                            throw new CProjectException("Veri nesne bağlantılı raporuna ait rapor bulunamadı !" + Environment.NewLine +
                                    ObjectInfo.GetIdentifierMessage() + Environment.NewLine +
                                    "ReportName = " + LRelationedReportInfo.Name + Environment.NewLine +
                                    "RelationReportKind = " + LRelationedReportInfo.ReportKind + Environment.NewLine +
                                    "RelationReportNo = " + LView["RelationReportNo"]);
                        RelationedReports.Add(LRelationedReportInfo);
                        // One loader call fills the field links of all linked reports. The first
                        // report's FieldRelations get the handler, and every other report's
                        // FieldRelations call the first one's CallOnLoadItems, so asking any of
                        // them runs the shared load.
                        if (LReportInfo == null)
                        {
                            LReportInfo = LRelationedReportInfo;
                            LRelationedReportInfo.FieldRelations.OnLoadItems = new EventHandler(LoadDataObjectRelationedUserReportFieldRelations);
                        }
                        else LRelationedReportInfo.FieldRelations.OwnerCallOnLoadItems = new CNoParamDelegate(LReportInfo.FieldRelations.CallOnLoadItems);
                    }
                }
            }
            catch (Exception LException)
            {
                // Removes linked reports added before the failure, then rethrows.
                ClearRelationedReports();
                throw LException;
            }
        }

        /// <summary>
        /// Reads the field links of every linked report of this object in one query and places each
        /// row in the report whose number it names. Example: rows with ReportNo 5, 5 and 7 add two
        /// links to report 5 and one to report 7.
        /// </summary>
        protected override void LoadDataObjectRelationedUserReportFieldRelations(object Sender, EventArgs e)
        {
            if (Loader == null) return;

            try
            {
                ClearRelationedReportFieldRelations();
                using (DataTable LRelationedReportFieldRelations = Loader.LoadDataObjectRelationedReportFieldRelations(ObjectInfo.ProjectInfo.No, ObjectType, ObjectNo))
                {
                    foreach (DataRowView LView in LRelationedReportFieldRelations.DefaultView)
                    {
                        // The row's report must be among RelationedReports, otherwise an exception
                        // is thrown.
                        CDataObjectRelationedReportInfo LReportInfo = RelationedReports.GetByNo((int)LView["ReportNo"]);
                        if (LReportInfo == null)
                            throw new CProjectException("Veri nesne bağlantılı raporu alan bağlantısına ait rapor bulunamadı !" + Environment.NewLine +
                                    ObjectInfo.GetIdentifierMessage() + Environment.NewLine +
                                    "ReportNo = " + LView["ReportNo"]);
                        CDataObjectRelationedReportFieldRelationInfo LFieldRelation = new CDataObjectRelationedReportFieldRelationInfo();
                        // The linked field is looked up among this data object's own fields.
                        LFieldRelation.RelationedFieldInfo = ObjectInfo.Fields.GetByNo((int)LView["RelationedFieldNo"]);
                        if (LFieldRelation.RelationedFieldInfo == null)
                            throw new CProjectException("Veri nesne bağlantılı raporu alan bağlantısına ait bağlantılı alan bulunamadı !" + Environment.NewLine +
                                    ObjectInfo.GetIdentifierMessage() + Environment.NewLine +
                                    "ReportNo = " + LView["ReportNo"] + Environment.NewLine +
                                    "RelationedFieldNo = " + LView["RelationedFieldNo"]);
                        // The parameter is looked up in the linked report's own parameters, so one
                        // parameter number can name different parameters in different reports.
                        LFieldRelation.RelationParameterInfo = LReportInfo.ReportInfo.Parameters.GetByNo((int)LView["RelationParameterNo"]);
                        if (LFieldRelation.RelationParameterInfo == null)
                            throw new CProjectException("Veri nesne bağlantılı raporu alan bağlantısına ait bağlantı parametre bulunamadı !" + Environment.NewLine +
                                    ObjectInfo.GetIdentifierMessage() + Environment.NewLine +
                                    "ReportNo = " + LView["ReportNo"] + Environment.NewLine +
                                    "RelationParameterNo = " + LView["RelationParameterNo"]);
                        LReportInfo.FieldRelations.Add(LFieldRelation);
                    }
                }
            }
            catch (Exception LException)
            {
                // Clears the links added so far, then rethrows.
                ClearRelationedReportFieldRelations();
                throw LException;
            }
        }
    }
}
