using System;

using DevExpress.Web.ASPxEditors;

using Framework.Project.Info;

namespace Framework.Project.Data.Web.UI
{
	//------------------------------------------------------------------------------------------------//
	public static class CDataControlHelperExtension
	{
		//--------------------------------------------------------------------------------------------//
		/// <summary>
		/// Fills the combo box from the field's constants like CDataControlHelper.SetComboBoxItems; an
		/// entry's image is the resource at ResourceUrlPrefix followed by its image's caption.
		/// </summary>
		public static void SetComboBoxItems(this ComboBoxProperties Editor, CFieldInfo FieldInfo, String ResourceUrlPrefix)
		{
			if (FieldInfo.ConstantInfo == null)
				return;

			Editor.Items.Clear();
			foreach (CConstantValue Value in FieldInfo.ConstantInfo.Values)
			{
				String ImageUrl = (Value.ImageInfo != null) ? ResourceUrlPrefix + Value.ImageInfo.Caption : "";
				Editor.Items.Add(Value.Caption, Value.GetValueByType(FieldInfo.SystemType), ImageUrl);
			}
		}
		//--------------------------------------------------------------------------------------------//
	}
	//------------------------------------------------------------------------------------------------//
}
