/*
 * Tests the report helper in four areas: swapping label texts between stored multi-cultural text
 * and current-culture text, serializing and restoring layouts, filling parameters, and joining
 * child row values. Reports are built with a label inside a subreport inside a detail band, so the
 * helpers must reach nested controls. Each test runs under the de-DE UI culture, restored in
 * Dispose.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Threading;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using Framework.Globalization;
using Framework.XtraReports;
using Xunit;

namespace Framework.Reports.Tests
{
	public class XtraReportsHelperTests : IDisposable
	{
		private readonly CultureInfo FOldUICulture = Thread.CurrentThread.CurrentUICulture;

		public XtraReportsHelperTests()
		{
			Thread.CurrentThread.CurrentUICulture = new CultureInfo("de-DE");
		}

		public void Dispose()
		{
			Thread.CurrentThread.CurrentUICulture = FOldUICulture;
		}

		/// <summary>
		/// Builds the stored form of a two-culture text, with the empty key holding the invariant
		/// text and de the German one. CulturalEditorTests reuses it.
		/// </summary>
		internal static string CulturalText(string Invariant, string German)
		{
			CMultiCulturalText Text = new CMultiCulturalText();
			Text[""].Value = Invariant;
			Text["de"].Value = German;
			return Text.Value;
		}

		private static XtraReport CreateReport(string LabelText, out XRLabel Label)
		{
			XtraReport Report = new XtraReport();
			DetailBand Detail = new DetailBand();
			Report.Bands.Add(Detail);
			XRSubreport Holder = new XRSubreport();
			Detail.Controls.Add(Holder);
			Label = new XRLabel() { Name = "lblTotal", Text = LabelText };
			Holder.Controls.Add(Label);
			return Report;
		}

		[Fact]
		public void CulturalCaptionsSwitchBetweenStoredAndCurrentCultureText()
		{
			string Stored = CulturalText("Total", "Summe");
			XRLabel Label;
			XtraReport Report = CreateReport(Stored, out Label);

			// Turning captions on shows the label's de-DE text. GetCulturalCaptions then lists the
			// label by name with its stored text.
			CXtraReportsHelper.SetCulturalCaptions(Report, true);
			Assert.Equal("Summe", Label.Text);
			List<string> Names = new List<string>();
			List<CMultiCulturalText> Values = new List<CMultiCulturalText>();
			CXtraReportsHelper.GetCulturalCaptions(Report, Names, Values);
			Assert.Equal(new[] { "lblTotal" }, Names);
			Assert.Equal(Stored, Values[0].Value);

			// A text typed in while captions are shown is turned into its current culture text.
			Label.Text = CulturalText("Sum", "Gesamt");
			Assert.Equal("Gesamt", Label.Text);

			// Turning captions off puts the stored text back and clears Tag, which holds the
			// CMultiCulturalText while captions are on.
			CXtraReportsHelper.SetCulturalCaptions(Report, false);
			Assert.Equal(Stored, Label.Text);
			Assert.Null(Label.Tag);
		}

		[Fact]
		public void SerializedLayoutComesBackWithCaptionsParametersAndScriptReference()
		{
			string Stored = CulturalText("Total", "Summe");
			XRLabel Label;
			XtraReport Report = CreateReport(Stored, out Label);
			Report.Parameters.Add(new Parameter() { Name = "Year", Type = typeof(int), Value = 2011, Visible = false });
			CXtraReportsHelper.SetCulturalCaptions(Report, true);

			// Serializing must not leave the live report in its stored-text state: the label still
			// shows Summe afterwards.
			byte[] Layout = CXtraReportsHelper.Serialize(Report);
			Assert.Equal("Summe", Label.Text);

			XtraReport Restored = CXtraReportsHelper.DeSerialize(Layout);
			// The restored tree keeps the nesting of band, subreport and label.
			XRLabel RestoredLabel = (XRLabel)Restored.Bands[0].Controls[0].Controls[0];
			Assert.Equal("lblTotal", RestoredLabel.Name);
			Assert.Equal("Summe", RestoredLabel.Text);
			Assert.Equal(Stored, ((CMultiCulturalText)RestoredLabel.Tag).Value);
			// The parameter value and its hidden state survive the round trip, and the restored
			// report references Framework.XtraReports.dll among its scripts.
			Assert.Equal(2011, Restored.Parameters["Year"].Value);
			Assert.False(Restored.Parameters["Year"].Visible);
			Assert.Contains("Framework.XtraReports.dll", Restored.ScriptReferences);

			// Null or empty layout bytes give null rather than an exception.
			Assert.Null(CXtraReportsHelper.DeSerialize(null));
			Assert.Null(CXtraReportsHelper.DeSerialize(new byte[0]));
		}

		[Fact]
		public void PrepareParametersSetsKnownAndAddsHiddenNewOnes()
		{
			XtraReport Report = new XtraReport();
			Report.Parameters.Add(new Parameter() { Name = "Year", Type = typeof(int), Value = 0 });
			// Year already exists and takes 2012, City is new and gets added as a hidden string
			// parameter, and Empty, with a null value, is not added.
			CXtraReportsHelper.PrepareParameters(Report, new Dictionary<string, object> { { "Year", 2012 }, { "City", "Bonn" }, { "Empty", null } });

			Assert.Equal(2012, Report.Parameters["Year"].Value);
			Assert.Equal(typeof(string), Report.Parameters["City"].Type);
			Assert.False(Report.Parameters["City"].Visible);
			Assert.Null(Report.Parameters["Empty"]);
		}

		[Fact]
		public void ChildRowValuesSkipNullsAndUseCurrentCulture()
		{
			DataSet Data = new DataSet();
			DataTable Orders = Data.Tables.Add("Orders");
			Orders.Columns.Add("Id", typeof(int));
			DataTable Items = Data.Tables.Add("Items");
			Items.Columns.Add("OrderId", typeof(int));
			Items.Columns.Add("Name", typeof(string));
			Data.Relations.Add("OrderItems", Orders.Columns["Id"], Items.Columns["OrderId"]);
			Orders.Rows.Add(1);
			Items.Rows.Add(1, CulturalText("Pen", "Stift"));
			Items.Rows.Add(1, null);
			Items.Rows.Add(1, "Ink");
			XtraReport Report = new XtraReport() { DataSource = Data };

			// Of the three item rows of order 1, the null one is skipped and the cultural one
			// gives its de-DE text, so Stift and Ink are joined with the separator.
			Assert.Equal("Stift, Ink", CXtraReportsHelper.GetChildRowValues(Report, "OrderItems", "Name", ", "));
		}
	}
}
