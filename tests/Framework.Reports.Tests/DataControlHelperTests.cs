/*
 * Checks how combo box items are filled from a field's constants. Captions become item texts,
 * constant numbers become typed item values, and image captions become image URLs only when a
 * resource prefix is given. CreateStatusField builds an int field with two constants, and only the
 * first has an image.
 */
using System;
using System.Linq;
using DevExpress.Web.ASPxEditors;
using Framework.Project.Data.Web.UI;
using Framework.Project.Info;
using Xunit;

namespace Framework.Reports.Tests
{
	public class DataControlHelperTests
	{
		private static CFieldInfo CreateStatusField()
		{
			CConstantInfo Constants = new CConstantInfo();
			CConstantValue Open = new CConstantValue("Open", 1, "Open caption");
			Open.ImageInfo = new CImageInfo() { Caption = "open.png" };
			Constants.Values.Add(Open);
			Constants.Values.Add(new CConstantValue("Closed", 2, "Closed caption"));
			return new CFieldInfo(1, "Status", "Status", CDataType.Int, false, true) { ConstantInfo = Constants };
		}

		[Fact]
		public void ComboIsFilledFromTheFieldConstantsWithTypedValues()
		{
			ComboBoxProperties Combo = new ComboBoxProperties();
			// This pre-existing item must be gone after filling, since only the two constant items
			// are expected.
			Combo.Items.Add("Old", 0, "");

			CDataControlHelper.SetComboBoxItems(Combo, CreateStatusField());

			Assert.Equal(new[] { "Open caption", "Closed caption" }, Combo.Items.Cast<ListEditItem>().Select(Item => Item.Text));
			Assert.Equal(new object[] { 1, 2 }, Combo.Items.Cast<ListEditItem>().Select(Item => Item.Value));
			// Without a prefix, even the Open constant, which has an image, gets an empty image
			// URL.
			Assert.Equal(new[] { "", "" }, Combo.Items.Cast<ListEditItem>().Select(Item => Item.ImageUrl));
		}

		[Fact]
		public void ResourcePrefixGivesImagesAndFieldsWithoutConstantsKeepTheirItems()
		{
			ComboBoxProperties Combo = new ComboBoxProperties();
			// The prefix is put before the image caption, giving TORDAZA.axd?file=open.png; Closed
			// has no image and stays empty.
			CDataControlHelperExtension.SetComboBoxItems(Combo, CreateStatusField(), "TORDAZA.axd?file=");
			Assert.Equal(new[] { "TORDAZA.axd?file=open.png", "" }, Combo.Items.Cast<ListEditItem>().Select(Item => Item.ImageUrl));

			// A text field without constants leaves the two items from the call before untouched,
			// through either helper.
			CDataControlHelperExtension.SetComboBoxItems(Combo, new CFieldInfo(2, "Note", "Note", CDataType.Text, false, true), "TORDAZA.axd?file=");
			CDataControlHelper.SetComboBoxItems(Combo, new CFieldInfo(2, "Note", "Note", CDataType.Text, false, true));
			Assert.Equal(2, Combo.Items.Count);
		}
	}
}
