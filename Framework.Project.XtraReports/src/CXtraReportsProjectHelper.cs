/*
 * Wires report-designer and print events so that a subreport named in a report gets its layout
 * from the project that owns the report's data. The project adapter is kept in the root report's
 * Tag and is shared by every method here. The caption and image helpers resolve values through the
 * application's designer project. A subreport is handled in two passes: setting its name only
 * checks that the named report fits the main report's data objects, and printing builds the
 * source, copies parameters and prepares it.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using Framework.Project.Info;
using Framework.Project.Common;
using Framework.XtraReports;
using System.Data;
using DevExpress.XtraReports.UI;
using System.Drawing.Printing;
using Framework.Utils;
using DevExpress.XtraReports.Parameters;

namespace Framework.Project.XtraReports
{
  public static class CXtraReportsProjectHelper
  {
    /// <summary>
    /// Each call subscribes the handlers again, so a second call makes every event run its handler
    /// twice.
    /// </summary>
    public static void Initialize()
    {
      XRSubReport.OnSetReportName += SubReportOnSetReportNameHandler;
      XRSubReport.BeforePrint += SubReportBeforePrintHandler;
      ReportSourceEditor.OnGetReportSourceList += ReportSourceEditorOnGetReportSourceListHandler;
    }

    public static CProjectAdapterBase GetProjectAdapter(XtraReportBase Report)
    {
      // A Tag that is empty or holds another type gives null here. The subreport and editor
      // handlers check for that, but the caption and image helpers below use the result directly.
      return ((XRControl)Report.RootReport).Tag as CProjectAdapterBase;
    }

    public static string GetConstantCaption(XtraReportBase Report, string ConstantName, object Value)
    {
      CProjectAdapterBase projectAdapterBase = GetProjectAdapter(Report);
      // The caption comes from the project numbered by the application's DesignerProjectNo, not
      // from the project that owns the report.
      return projectAdapterBase.Projects.GetByNo(projectAdapterBase.Application.DesignerProjectNo).GetConstantCaption(ConstantName, Value);
    }

    public static string GetConstantCaption(XtraReportBase Report, string ConstantName, string FieldName)
    {
      // Reads FieldName from the report's current row and passes that value to the overload above.
      return CXtraReportsProjectHelper.GetConstantCaption(Report, ConstantName, Report.GetCurrentColumnValue(FieldName));
    }

    public static Image GetConstantImage(XtraReportBase Report, string ConstantName, object Value)
    {
      CProjectAdapterBase projectAdapterBase = GetProjectAdapter(Report);
            return projectAdapterBase.Projects.GetByNo(projectAdapterBase.Application.DesignerProjectNo).GetConstantImage(ConstantName, Value);
    }

    public static Image GetConstantImage(XtraReportBase Report, string ConstantName, string FieldName)
    {
      return CXtraReportsProjectHelper.GetConstantImage(Report, ConstantName, Report.GetCurrentColumnValue(FieldName));
    }

    public static Image GetImage(XtraReportBase Report, string ImageName)
    {
      CProjectAdapterBase projectAdapterBase = GetProjectAdapter(Report);
      return projectAdapterBase.Projects.GetByNo(projectAdapterBase.Application.DesignerProjectNo).GetImage(ImageName);
    }

    public static string GetChildRowConstantValues(XtraReportBase Report, string RelationName, string FieldName, string ConstantName, string Splitter)
    {
      CProjectAdapterBase projectAdapterBase = GetProjectAdapter(Report);
      // The current row must be a DataRowView, and RelationName must name a DataRelation of its
      // table.
      DataRow[] childRows = (Report.GetCurrentRow() as DataRowView).Row.GetChildRows(RelationName);
      string str = "";
      foreach (DataRow row in childRows)
      {
        // Null values are skipped and the splitter goes only between captions. With values 1,
        // null, 3 and ", ", the result is the caption of 1, then ", ", then the caption of 3.
        if (!CUtils.IsNull(row[FieldName]))
        {
          if(str != "")
            str += Splitter;
          str += projectAdapterBase.Projects.GetByNo(projectAdapterBase.Application.DesignerProjectNo)
            .GetConstantCaption(ConstantName, Convert.ToDouble(row[FieldName]));
        }
      }
      // Empty when there are no child rows or all of their values are null.
      return str;
    }

    private static void CreateSubReportReportSource(object sender, bool OnlyCheckReport)
    {
      XRSubReport xrSubReport = sender as XRSubReport;
      // Stops when the subreport has no name, is not yet attached to a report, or already has a
      // source. This means a built source is not replaced on later prints.
      if (string.IsNullOrEmpty(xrSubReport.ReportName) || xrSubReport.RootReport == null || xrSubReport.ReportSource != null)
        return;

      CProjectAdapterBase projectAdapterBase = CXtraReportsProjectHelper.GetProjectAdapter(xrSubReport.RootReport);
      if (projectAdapterBase == null)
        return;

      // The root report's data source must be a DataSet; other sources throw.
      System.Data.DataSet dataSource = (xrSubReport.RootReport as XtraReport).DataSource as System.Data.DataSet;
      if (dataSource == null)
        throw new CProjectException("There is no dataset in report.");
      if (dataSource.Tables.Count == 0)
        throw new CProjectException("There is no table in report dataset.");
      CReportBase reportBase = CProjectHelper.GetReport(dataSource, true);
      if (reportBase == null)
        throw new CProjectException("There is no report associated with dataset.");
      
      CReportInfo itemByName = null;
      // For a user report, the named subreport is looked up first in the dynamic project info,
      // then in the regular project's reports.
      if (reportBase.ReportInfo.UserReport)
      itemByName = reportBase.ReportInfo.ProjectInfo.Projects.CreateIndependentDynamicProjectInfo(reportBase.ReportInfo.ProjectInfo.No).Reports[xrSubReport.ReportName];
      if (itemByName == null)
        itemByName = reportBase.ReportInfo.ProjectInfo.Reports[xrSubReport.ReportName];
      if (itemByName == null)
        throw new CProjectException("There is no report with this name '" + xrSubReport.ReportName + "'");
      // Every data object the subreport declares must exist in the main report under the same
      // name. Its ObjectInfo must be of a similar type and have the same name, compared with
      // InvariantCompare.
      foreach (CReportDataObjectInfo dataObject1 in (CList<CReportDataObjectInfo>) itemByName.DataObjects)
      {
        CReportDataObjectInfo dataObject2 = reportBase.ReportInfo.DataObjects[dataObject1.Name];
        if (dataObject2 == null)
          throw new CProjectException("Main report must have data object with this name '" + dataObject1.Name + "'");
        if (!(CUtils.IsSimilarType(dataObject2.ObjectInfo.GetType(), dataObject1.ObjectInfo.GetType())
          && CUtils.InvariantCompare(dataObject2.ObjectInfo.Name, dataObject1.ObjectInfo.Name)))
          throw new CProjectException("Main report must have data same data object with this name '" + dataObject1.Name + "'");
      }

      // When only checking, the work ends after validation, so no layout is deserialized.
      if (!OnlyCheckReport)
      {
        // Parameter values come from the report that contains the subreport control.
        XtraReport rootReport = CXtraReportsHelper.GetContainerReport(xrSubReport);

        xrSubReport.ReportSource = CXtraReportsHelper.DeSerialize(itemByName.Report);

        // A parameter already in the subreport only takes the container's value. A missing one is
        // created with the container's description, type, value and visibility.
        foreach (Parameter parameter0 in rootReport.Parameters)
        {
          Parameter parameter = xrSubReport.ReportSource.Parameters[parameter0.Name];

          if (parameter == null)
          {
            parameter = new Parameter();
            parameter.Description = parameter0.Description;
            parameter.Name = parameter0.Name;
            parameter.Type = parameter0.Type;
            parameter.Value = parameter0.Value;
            parameter.Visible = parameter0.Visible;
          }
          else
            parameter.Value = parameter0.Value;

          // Add runs only for a parameter that is not already in the collection.
          if (xrSubReport.ReportSource.Parameters[parameter.Name] == null)
            xrSubReport.ReportSource.Parameters.Add(parameter);
        }

        // The subreport is prepared with the root report's data source and the same project
        // adapter.
        CXtraReportsHelper.PreparePreview(xrSubReport.ReportSource, rootReport.DataSource, null, projectAdapterBase, "", "");
      }
    }

    private static void SubReportOnSetReportNameHandler(object sender, EventArgs e)
    {
      // Runs when a subreport's name is set and only validates the named report.
      CXtraReportsProjectHelper.CreateSubReportReportSource(sender, true);
    }

    private static void SubReportBeforePrintHandler(object sender, PrintEventArgs e)
    {
      // Runs before the subreport prints and builds its source.
      CXtraReportsProjectHelper.CreateSubReportReportSource(sender, false);
    }

    private static void ReportSourceEditorOnGetReportSourceListHandler(object sender, ReportSourceListEventArgs e)
    {
      CProjectAdapterBase projectAdapterBase = CXtraReportsProjectHelper.GetProjectAdapter((XtraReportBase) e.Report);
      if (projectAdapterBase == null)
        return;
      System.Data.DataSet dataSource = ((XtraReportBase)e.Report).DataSource as System.Data.DataSet;
      if (dataSource == null)
        throw new CProjectException("There is no dataset in report.");
      if (dataSource.Tables.Count == 0)
        throw new CProjectException("There is no table in report dataset.");
      // Unlike the subreport path, the report is resolved from the first table rather than the
      // whole DataSet.
      CReportBase reportBase = CProjectHelper.GetReport(dataSource.Tables[0], true);
      if (reportBase == null)
        throw new CProjectException("There is no report associated with dataset.");
      // Collects names from the default project info and then from the dynamic one, so a name in
      // both appears twice.
      List<string> stringList = new List<string>((IEnumerable<string>)reportBase.ReportInfo.ProjectInfo.Projects.CreateIndependentProjectInfo(reportBase.ReportInfo.ProjectInfo.No, CProjectInfoState.Default).Reports.GetNames());
      stringList.AddRange((IEnumerable<string>) reportBase.ReportInfo.ProjectInfo.Projects.CreateIndependentDynamicProjectInfo(reportBase.ReportInfo.ProjectInfo.No).Reports.GetNames());
      // Remove drops only the first entry equal to the current report's name.
      stringList.Remove(reportBase.ReportInfo.Name);
      e.Reports = stringList.ToArray();
    }
  }
}
