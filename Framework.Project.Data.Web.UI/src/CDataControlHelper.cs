/*
 * Fills DevExpress combo box and radio button list editors with items built from a constant's
 * values, each with the value's caption, its value converted to a requested type, and an image
 * URL. The URL comes from the static OnGetProjectImageUrl handler, which the host application
 * assigns. Without a handler, or for a value with no image info, the URL is empty. The overloads
 * that take field info read the constant info and system type from the field, and do nothing when
 * the field has no constant info.
 */
using System;

using DevExpress.Web.ASPxEditors;

using Framework.Project.Info;

namespace Framework.Project.Data.Web.UI
{
	//------------------------------------------------------------------------------------------------//
	public class CGetProjectImageUrlEventArgs: EventArgs
	{
		//--------------------------------------------------------------------------------------------//
		private CImageInfo FImageInfo = null;
		/// <summary>
		/// Starts empty, so a handler that never sets Url yields an empty image URL rather than
		/// null.
		/// </summary>
		private String FUrl = "";
		//--------------------------------------------------------------------------------------------//
		public CGetProjectImageUrlEventArgs(CImageInfo ImageInfo)
		{
			FImageInfo = ImageInfo;
		}
		//--------------------------------------------------------------------------------------------//
		public CImageInfo ImageInfo
		{
			get { return FImageInfo; }
		}
		//--------------------------------------------------------------------------------------------//
		public String Url
		{
			get { return FUrl; }
			set { FUrl = value; }
		}
		//--------------------------------------------------------------------------------------------//
	}
	//------------------------------------------------------------------------------------------------//
	public delegate void CGetProjectImageUrlEventHandler(Object sender, CGetProjectImageUrlEventArgs e);
	//------------------------------------------------------------------------------------------------//
	public static class CDataControlHelper
	{
		//--------------------------------------------------------------------------------------------//
		public static CGetProjectImageUrlEventHandler OnGetProjectImageUrl = null;
		//--------------------------------------------------------------------------------------------//
		private static String GetProjectImageUrl(CConstantValue Value)
		{
			// Both checks are needed: invoking an unassigned delegate would throw a
			// NullReferenceException, and values without image info never reach the handler.
			if ((Value.ImageInfo != null) && (OnGetProjectImageUrl != null))
			{
				CGetProjectImageUrlEventArgs EventArgs = new CGetProjectImageUrlEventArgs(Value.ImageInfo);
				// The constant value is passed as sender, and the handler writes its answer into
				// Url, which is read back once this synchronous call returns.
				OnGetProjectImageUrl(Value, EventArgs);
				return EventArgs.Url;
			}
			else
			{
				return "";
			}
		}
		//--------------------------------------------------------------------------------------------//
		public static void SetComboBoxItems(ComboBoxProperties Editor, CConstantInfo ConstantInfo, Type ValueType)
		{
			// Clearing first makes repeated calls replace the items instead of appending
			// duplicates.
			Editor.Items.Clear();
			foreach (CConstantValue Value in ConstantInfo.Values)
			{
				// Items follow the order of ConstantInfo.Values, whereas the radio list version
				// uses GetOrderedValues.
				Editor.Items.Add(Value.Caption, Value.GetValueByType(ValueType), GetProjectImageUrl(Value));
			}
		}
		//--------------------------------------------------------------------------------------------//
		public static void SetComboBoxItems(ComboBoxProperties Editor, CFieldInfo FieldInfo)
		{
			if (FieldInfo.ConstantInfo == null)
				return;

			// SystemType decides what type each item value is converted to by GetValueByType.
			SetComboBoxItems(Editor, FieldInfo.ConstantInfo, FieldInfo.SystemType);
		}
		//--------------------------------------------------------------------------------------------//
		public static void SetRadioButtonListItems(RadioButtonListProperties Editor, CConstantInfo ConstantInfo, Type ValueType)
		{
			// Clearing first keeps repeated calls from duplicating the buttons.
			Editor.Items.Clear();
			foreach (CConstantValue Value in ConstantInfo.GetOrderedValues())
			{
				Editor.Items.Add(Value.Caption, Value.GetValueByType(ValueType), GetProjectImageUrl(Value));
			}
		}
		//--------------------------------------------------------------------------------------------//
		public static void SetRadioButtonListItems(RadioButtonListProperties Editor, CFieldInfo FieldInfo)
		{
			if (FieldInfo.ConstantInfo == null)
				return;

			SetRadioButtonListItems(Editor, FieldInfo.ConstantInfo, FieldInfo.SystemType);
		}
		//--------------------------------------------------------------------------------------------//
	}
	//------------------------------------------------------------------------------------------------//
}
