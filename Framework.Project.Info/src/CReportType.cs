/*
 * Report types: Grid 0, XtraReport 1, CrystalReport 2.
 */
namespace Framework.Project.Info {
    public enum CReportType {
        Grid, 
        XtraReport, 
        CrystalReport
    }
}
