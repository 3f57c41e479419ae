/*
 * Holds a user group's access rights to one data object within a company and period: list, field
 * and filter access levels, an own-records flag, a filter, and lazily built collections of
 * per-field and per-report rights. Field rights are filled from a DataTable returned by the
 * group's dynamic loader. The report-rights container is built on first access from the group,
 * company, period, object type and object. Load fills field rights and then report rights, and
 * Clear empties both. GroupInfo and ObjectInfo need to be set before either collection is touched.
 */
using System.Data;
using Framework.Utils;

namespace Framework.Project.Info.Security
{
    /// <summary>
    /// <seealso cref="CUserGroupInfo" />, <seealso cref="CCompanyPeriodRightInfo" />, <seealso cref="CDataObjectInfo" />,
    /// <seealso cref="CFieldRightInfo" />, <seealso cref="CConditionInfo" />, <seealso cref="CListAccessLevel" />, <seealso cref="CFieldAccessLevel" />
    /// <seealso cref="CReportableObjectType" />, <seealso cref="CAutoLoadList{T}" />, <seealso cref="CDataObjectReportRightContainer" />
    /// <para>Veri nesnesine ait hak bilgisi.</para>
    /// </summary>
    public class CDataObjectRightInfo : CCompanyPeriodRightInfo, ILoadableObject
    {
        protected CReportableObjectType FObjectType = CReportableObjectType.Table;
        /// <summary>
        /// <para>Rapor edilebilir nesne tipi.</para>
        /// </summary>
        public CReportableObjectType ObjectType
        {
            get { return FObjectType; }
            set { FObjectType = value; }
        }

        protected CUserGroupInfo FGroupInfo = null;
        /// <summary>
        /// <para>Grup bilgisi</para>
        /// </summary>
        public CUserGroupInfo GroupInfo
        {
            get { return FGroupInfo; }
            set { FGroupInfo = value; }
        }

        /// <summary>
        /// <para>Dinamik proje yükleme nesnesi.</para>
        /// </summary>
        public CDynamicProjectLoaderBase DynamicLoader
        {
            get
            {
                // With no group there is no loader, and LoadDataObjectFieldRights then returns
                // without loading anything.
                if (GroupInfo != null)
                    return GroupInfo.DynamicLoader;
                return null;
            }
        }
        protected CDataObjectInfo FObjectInfo = null;
        /// <summary>
        /// <para>Veri nesnesi bilgisi.</para>
        /// </summary>
        public CDataObjectInfo ObjectInfo
        {
            get { return FObjectInfo; }
            set { FObjectInfo = value; }
        }

        protected CListAccessLevel FAccessLevel = CListAccessLevel.Default;
        /// <summary>
        /// <para>Erişim düzeyi.</para>
        /// </summary>
        public CListAccessLevel AccessLevel
        {
            get { return FAccessLevel; }
            set { FAccessLevel = value; }
        }

        protected CFieldAccessLevel FFieldsAccessLevel = CFieldAccessLevel.Default;
        /// <summary>
        /// <para>Alanlara erişim düzeyi.</para>
        /// </summary>
        public CFieldAccessLevel FieldsAccessLevel
        {
            get { return FFieldsAccessLevel; }
            set { FFieldsAccessLevel = value; }
        }

        protected CDefaultYesNo FOnlyOwnCreatedRecordsAccessible = CDefaultYesNo.Default;
        /// <summary>
        /// <para>Sadece kendi oluşturduğu kayıtlara erişebilir mi?</para>
        /// </summary>
        public CDefaultYesNo OnlyOwnCreatedRecordsAccessible
        {
            get { return FOnlyOwnCreatedRecordsAccessible; }
            set { FOnlyOwnCreatedRecordsAccessible = value; }
        }

        protected CListAccessLevel FFiltersAccessLevel = CListAccessLevel.Default;
        /// <summary>
        /// <para>Filtreleme ve Sıralayıp Filtreleme erişim düzeyi.</para>
        /// </summary>
        public CListAccessLevel FiltersAccessLevel
        {
            get { return FFiltersAccessLevel; }
            set { FFiltersAccessLevel = value; }
        }

        /// <summary>
        /// <para>Filtre nesnesi.</para>
        /// </summary>
        protected CConditionInfo FFilter = null;
        /// <summary>
        /// <para>Filtre nesnesi.</para>
        /// </summary>
        public CConditionInfo Filter
        {
            get { return FFilter; }
        }

        protected CAutoLoadList<CFieldRightInfo> FFieldRights = null;
        /// <summary>
        /// <para>Alan Hakları Koleksiyonu</para>
        /// </summary>
        public CAutoLoadList<CFieldRightInfo> FieldRights
        {
            get
            {
                // LoadDataObjectFieldRights is handed to the list as its load handler, so the list
                // is created once and refilled through that method.
                if (FFieldRights == null)
                    FFieldRights = new CAutoLoadList<CFieldRightInfo>(LoadDataObjectFieldRights);
                return FFieldRights;
            }
        }

        protected CDataObjectReportRightContainer FReportRights = null;
        /// <summary>
        /// <para>Raporlara ait Haklar.</para>
        /// </summary>
        public CDataObjectReportRightContainer ReportRights
        {
            get
            {
                // The container copies the group, company, period, object type, object and its
                // reports once, on first access; later changes to these properties do not reach an
                // already built container.
                if (FReportRights == null)
                {
                    FReportRights = new CDataObjectReportRightContainer();
                    FReportRights.GroupInfo = GroupInfo;
                    FReportRights.CompanyInfo = CompanyInfo;
                    FReportRights.PeriodInfo = PeriodInfo;
                    FReportRights.ObjectType = ObjectType;
                    FReportRights.ObjectInfo = ObjectInfo;
                    FReportRights.Reports = ObjectInfo.Reports;
                    // Both GroupInfo and ObjectInfo are dereferenced here, so reading ReportRights
                    // with either unset throws; UserReports comes from the group's dynamic
                    // project, fetched or created for the object's report collection.
                    FReportRights.UserReports = GroupInfo.DynamicProjectInfo.DataObjectReports.GetOrCreate(ObjectInfo.Reports);
                }
                return FReportRights;
            }
        }

        /// <summary>
        /// <para>Sınıf nesnesi üretir.</para>
        /// </summary>
        public CDataObjectRightInfo()
        {
            FFilter = new CConditionInfo();
        }

        /// <summary>
        /// <para>Bu veri nesnesine ait tüm yer alan nesneleri yükler.</para>
        /// </summary>
        public virtual void Load()
        {
            // Field rights are loaded before report rights; touching ReportRights here builds its
            // container if it does not exist yet.
            FieldRights.Load();
            ReportRights.Load();
        }

        /// <summary>
        /// <para>Veri Nesne Hak Alan Bilgilerini Yükler</para>
        /// </summary>
        protected virtual void LoadDataObjectFieldRights(object Sender, System.EventArgs e)
        {
            // Without a loader nothing can be read, so the field rights keep whatever they already
            // hold.
            if (DynamicLoader == null)
                return;

            try
            {
                ClearFieldRights();

                // The query key is the dynamic project number, group number, company, period, the
                // object's project number, object type and object number; a missing company or
                // period is sent as 0, and the using block disposes the table once the rows are
                // read.
                using (DataTable DT = DynamicLoader.LoadDataObjectFieldRights(GroupInfo.DynamicProjectInfo.ProjectInfo.No, GroupInfo.No,
                    CompanyInfo != null ? CompanyInfo.No : 0,
                    PeriodInfo != null ? PeriodInfo.No : 0,
                    ObjectInfo.ProjectInfo.No, ObjectType, ObjectInfo.No))
                {
                    foreach (DataRowView Row in DT.DefaultView)
                    {
                        CFieldRightInfo Info = new CFieldRightInfo();
                        // FieldNo is looked up among the object's own fields; a row whose field
                        // number is not among them yields null.
                        Info.FieldInfo = ObjectInfo.Fields.GetByNo((int)Row["FieldNo"]);
                        if (Info.FieldInfo == null)
                        {
                            // An unknown field is an error only when the projects collection is
                            // not in the Default state; in the Default state the row is skipped
                            // and loading goes on.
                            if (!(GroupInfo.DynamicProjectInfo.ProjectInfo.Projects.State == CProjectInfoState.Default))
                                throw new CProjectException("Veri nesne alan hakkına ait alan bulunamadı !" + System.Environment.NewLine +
                                    GroupInfo.DynamicProjectInfo.ProjectInfo.GetIdentifierMessage() + System.Environment.NewLine +
                                    "GroupName = " + GroupInfo.Name + System.Environment.NewLine +
                                    "ObjectType = " + ObjectType + System.Environment.NewLine +
                                    "ObjectName = " + ObjectInfo.Name + System.Environment.NewLine +
                                    "FieldNo = " + Row["FieldNo"]);
                        }
                        else
                        {
                            // The column value is unboxed as a byte before conversion to the enum,
                            // so the column must hold byte values for this cast to succeed.
                            Info.AccessLevel = (CFieldAccessLevel)(byte)Row["AccessLevel"];
                            FieldRights.Add(Info);
                        }
                    }
                }
            }
            catch (System.Exception Ex)
            {
                // On any failure inside the try the list is emptied before the exception is
                // rethrown, so a partly read set of rights is not kept.
                ClearFieldRights();
                throw Ex;
            }
        }

        /// <summary>
        /// <para>Hak bilgisine ait verileri temizler, hak bilgisini kullanılamaz yapar.</para>
        /// </summary>
        public virtual void Clear()
        {
            // Reading ReportRights here builds the container if needed, so Clear has the same
            // GroupInfo and ObjectInfo requirement as reading that property.
            ClearFieldRights();
            ReportRights.Clear();
        }

        /// <summary>
        /// <para>Hak Alan Bilgisini Temizler</para>
        /// </summary>
        public void ClearFieldRights()
        {
            FieldRights.Clear();
        }
    }
}
