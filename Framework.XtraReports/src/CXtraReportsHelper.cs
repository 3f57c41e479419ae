/*
 * Converts DevExpress reports to and from compressed byte arrays, prepares them for preview, and
 * handles multi-culture captions on text controls. Before a save, SetCulturalCaptions(false)
 * restores each control's full multi-culture text. After a save or load, SetCulturalCaptions(true)
 * wraps that text in a CMultiCulturalText held in Tag and shows the current-culture text. Loading
 * and preview both add this library's module to the script references.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Framework.IO;
using DevExpress.XtraReports.UI;
using Framework.Compression;
using System.Data;
using Framework.Globalization;
using Framework.Utils;
using Framework.Data;
using System.Reflection;
using DevExpress.XtraReports.Parameters;

namespace Framework.XtraReports {
  public static partial class CXtraReportsHelper {
    /// <summary>
    /// The layout is saved with the stored multi-culture text, not the displayed current-culture
    /// text. Captions are then reapplied, so the report in memory still shows the current culture.
    /// </summary>
    public static byte[] Serialize(XtraReport Report) {
      using (MemoryStream lStream = new MemoryStream()) {
        SetCulturalCaptions(Report, false);
        Report.SaveLayout(lStream);
        SetCulturalCaptions(Report, true);
        return CCompression.Compress(lStream.ToArray());
      }
    }

    public static XtraReport DeSerialize(byte[] Report) {
      // A null or empty array gives null.
      if ((Report != null) && (Report.Length > 0)) {
        using (MemoryStream LStream = new MemoryStream(CCompression.DeCompress(Report))) {
          XtraReport Result = XtraReport.FromStream(LStream, true);
          SetCulturalCaptions(Result, true);
          AddThisAssemblyToScriptReferences(Result);
          return Result;
        }
      }
      else return null;
    }
  
    /// <summary>
    /// Script references are resolved before the data source and parameters are set. Both are in
    /// place before CreateDocument builds the pages, and the export defaults are set afterwards.
    /// </summary>
    public static void PreparePreview(XtraReport Report, object DataSource, Dictionary<string, object> Parameters, object Tag, string DefaultDirectory, string DefaultFileName) {
      Report.Tag = Tag;
      AddThisAssemblyToScriptReferences(Report);
      string dir = CIOHelper.GetDefaultAssemblyPath();
      List<String> libs = new List<String>(Report.ScriptReferences);

      // Each non-empty reference becomes a full path when a file of that name exists in the
      // default assembly directory. Other references stay as they are.
      for (int i = 0; i < libs.Count; i ++) {
          if (!String.IsNullOrEmpty(libs[i])){
              string path = Path.Combine(dir, libs[i]);
              if (File.Exists(path)) libs[i] = path;
          }
      }
      Report.ScriptReferences = libs.ToArray();

      Report.DataSource = DataSource;
      if (Parameters != null) PrepareParameters(Report, Parameters);
      Report.CreateDocument();
      if (!string.IsNullOrEmpty(DefaultDirectory)) Report.PrintingSystem.ExportOptions.PrintPreview.DefaultDirectory = DefaultDirectory;
      if (!string.IsNullOrEmpty(DefaultFileName)) Report.PrintingSystem.ExportOptions.PrintPreview.DefaultFileName = CIOHelper.CorrectFileName(DefaultFileName);
    }

    public static void AddThisAssemblyToScriptReferences(XtraReport Report) {
      string assemblyName = Assembly.GetExecutingAssembly().ManifestModule.Name;
      List<String> scriptRef = new List<String>();
      // A lone empty entry counts as no references and is not carried over.
      if (Report.ScriptReferences.Length > 1 || (Report.ScriptReferences.Length == 1 && !String.IsNullOrEmpty(Report.ScriptReferences[0]))) scriptRef.AddRange(Report.ScriptReferences);
      // The array is rewritten only when the module name is missing, so repeated calls add it
      // once.
      if (!CUtils.Contains(scriptRef, assemblyName)) {
        scriptRef.Add(assemblyName);
        Report.ScriptReferences = scriptRef.ToArray();
      }
    }

    /// <summary>
    /// Existing parameters take the new value. Unknown keys become hidden parameters typed from
    /// their value, and an unknown key with a null value is skipped.
    /// </summary>
    public static void PrepareParameters(XtraReport Report, Dictionary<string, object> Parameters) {
      foreach (KeyValuePair<string, object> Kvp in Parameters) {
        Parameter PR = Report.Parameters[Kvp.Key];
        if (PR != null) PR.Value = Kvp.Value;
        else if (Kvp.Value != null) Report.Parameters.Add(new Parameter() {
          Name = Kvp.Key,
          Type = Kvp.Value.GetType(),
          Value = Kvp.Value,
          Visible = false
        });
      }
    }

    /// <summary>
    /// Indexed by the RepeatType value cast to int, so its order must match that enum; RepeatX is 2
    /// and gives "repeat-x".
    /// </summary>
    public static string[] RepeatTypeNames = new string[] { "no-repeat", "repeat", "repeat-x", "repeat-y", "inherit" };

    /// <summary>
    /// Walks the control tree depth-first. With Current true, a text control is wrapped once and
    /// shows its current-culture text. With Current false, the stored value is written back and Tag
    /// is cleared.
    /// </summary>
    public static void SetCulturalCaptions(XRControlCollection Controls, bool Current) {
      foreach (XRControl Control in Controls) {
        if (HasTextProperty(Control)) {
          if (Current) {
            CMultiCulturalText CCT = Control.Tag as CMultiCulturalText;
            // The null test keeps TextChanged from being subscribed twice. Any other object
            // already in Tag is replaced.
            if (CCT == null) {
              CCT = new CMultiCulturalText(GetControlText(Control));
              Control.Tag = CCT;
              Control.TextChanged += new EventHandler(Control_TextChanged);
            }
            SetControlText(Control, CCT.CurrentCultureText.Value);
          }
          else if (Control.Tag is CMultiCulturalText) {
            // The handler is removed before the text is restored, so writing the full text does
            // not convert it to the current culture.
            Control.TextChanged -= new EventHandler(Control_TextChanged);
            SetControlText(Control, (Control.Tag as CMultiCulturalText).Value);
            Control.Tag = null;
          }
        }
        SetCulturalCaptions(Control.Controls, Current);
      }
    }

    public static void SetCulturalCaptions(XtraReport Report, bool Current) {
      foreach (Band Band in Report.Bands) SetCulturalCaptions(Band.Controls, Current);
    }

    /// <summary>
    /// Appends, without clearing, only controls that are already wrapped, in depth-first order, so
    /// the two lists stay index-aligned.
    /// </summary>
    public static void GetCulturalCaptions(XRControlCollection Controls, List<string> Names, List<CMultiCulturalText> Values) {
      foreach (XRControl Control in Controls) {
        if (HasTextProperty(Control) && Control.Tag is CMultiCulturalText) {
          Names.Add(Control.Name);
          Values.Add(Control.Tag as CMultiCulturalText);
        }
        GetCulturalCaptions(Control.Controls, Names, Values);
      }
    }

    public static void GetCulturalCaptions(XtraReport Report, List<string> Names, List<CMultiCulturalText> Values) {
      foreach (Band Band in Report.Bands) GetCulturalCaptions(Band.Controls, Names, Values);
    }

    public static bool HasTextProperty(XRControl Control) {
      return (Control is XRLabel) || (Control is XRTableCell) || (Control is XRCheckBox) || (Control is XRRichText) || (Control is XRBarCode);
    }

    static void Control_TextChanged(object sender, EventArgs e) {
      XRControl Control = sender as XRControl;
      SetControlText(Control, CGlobalization.GetCurrentCultureText(GetControlText(Control)));
    }

    public static void ControlTable(DataTable Table) {
      CDataHelper.RemoveDefaultValues(Table);
      // A table named Tables under invariant comparison becomes Tables_.
      if (CUtils.InvariantCompare(Table.TableName, "Tables")) Table.TableName = Table.TableName + "_";
    }

    public static void ControlDataSet(DataSet Data) {
      foreach (DataTable Table in Data.Tables) ControlTable(Table);
    }

    public static void ControlDataSource(object DataSource) {
      if (DataSource is DataSet) ControlDataSet(DataSource as DataSet);
      else if (DataSource is DataTable) ControlTable(DataSource as DataTable);
    }

    public static XtraReport GetContainerReport(XRControl Control) {
      // Climbs through nested report bases until one is an XtraReport.
      if (Control.Report is XtraReport) return Control.Report as XtraReport; else return GetContainerReport(Control.Report);
    }
    
    /// <summary>
    /// The current row must be a DataRowView. Null values are skipped, and Splitter goes before a
    /// value only when the result is non-empty: A, null, B with ";" gives A;B, each converted to
    /// the current culture. No child rows give "".
    /// </summary>
    public static string GetChildRowValues(XtraReportBase Report, string RelationName, string FieldName, string Splitter) {
      DataRowView Current = Report.GetCurrentRow() as DataRowView;
      DataRow[] Rows = Current.Row.GetChildRows(RelationName);
      string Result = "";
      foreach (DataRow Row in Rows) {
        if (CUtils.IsNull(Row[FieldName])) continue;
        if (Result != "") Result += Splitter;
        Result += CGlobalization.GetCurrentCultureText(Row[FieldName].ToString());
      }
      return Result;
    }
  }
}
