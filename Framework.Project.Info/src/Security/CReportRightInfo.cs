/*
 * A company and period access right for reports that adds nothing to its generic base.
 */
namespace Framework.Project.Info.Security
{
    public class CReportRightInfo : CAccessibleCompanyPeriodRightInfo<CReportInfo>
    {
        #region Constructors

        public CReportRightInfo()
        {
        }

        #endregion
    }
}
