/*
 * Extends the accessible-object right info with one settable reference to a data object report,
 * which stays null until it is assigned.
 */
namespace Framework.Project.Info.Security
{
    public class CDataObjectReportRightInfo : CAccessibleObjectRightInfo
    {
        public CDataObjectReportInfo ReportInfo
        {
            get { return FReportInfo; }
            set { FReportInfo = value; }
        }

        protected CDataObjectReportInfo FReportInfo = null;

        public CDataObjectReportRightInfo()
        {
        }

    }
}
