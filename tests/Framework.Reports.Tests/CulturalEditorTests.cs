/*
 * Checks that three cultural editors show a stored multi-cultural string in the current UI culture
 * and pass other values through as text. The UI culture is set to de-AT for each test and restored
 * in Dispose.
 */
using System;
using System.Globalization;
using System.Threading;
using Framework.Web.UI.CulturalEditor;
using Xunit;

namespace Framework.Reports.Tests
{
	public class CulturalEditorTests : IDisposable
	{
		private readonly CultureInfo FOldUICulture = Thread.CurrentThread.CurrentUICulture;

		public CulturalEditorTests()
		{
			Thread.CurrentThread.CurrentUICulture = new CultureInfo("de-AT");
		}

		public void Dispose()
		{
			Thread.CurrentThread.CurrentUICulture = FOldUICulture;
		}

		[Fact]
		public void EditorsShowStringValuesInTheActiveCultureAndOtherValuesAsTheyAre()
		{
			// The stored text has only invariant and de entries, so Summe under de-AT comes from
			// falling back to de.
			string Stored = XtraReportsHelperTests.CulturalText("Total", "Summe");

			Assert.Equal("Summe", new CCulturalTextEditor() { Value = Stored }.GetDisplayText());
			Assert.Equal("Summe", new CCulturalEditor() { Value = Stored }.GetDisplayText());
			CCulturalComboBoxEditorProperties Properties = new CCulturalComboBoxEditorProperties();
			Assert.Equal("Summe", Properties.GetDisplayText(Stored));
			Assert.Equal("Plain", Properties.GetDisplayText("Plain"));
			Assert.Equal("5", Properties.GetDisplayText(5));
		}
	}
}
