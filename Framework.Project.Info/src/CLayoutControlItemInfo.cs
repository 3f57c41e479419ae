/*
 * Layout item that hosts a control. It adds a control name and image placement to the base item,
 * and works out the room left for the control once caption text, padding and spacing are taken
 * from the item size.
 */
using System.Windows.Forms;
using System.Drawing;

using Framework.Utils;
using Framework.Globalization;
using Framework.Data;
using Framework.Serialization;

namespace Framework.Project.Info
{
	public class CLayoutControlItemInfo : CLayoutItemInfo
	{
		protected string FControlName = "";
		protected int FImageToTextDistance = 5;
		protected ContentAlignment FImageAlignment = default(ContentAlignment);

		#region string ControlName
		public string ControlName
		{
			get { return FControlName; }
			set { FControlName = value; }
		}
		#endregion

		#region int ImageToTextDistance
		public int ImageToTextDistance
		{
			get { return FImageToTextDistance; }
			set { FImageToTextDistance = value; }
		}
		#endregion

		#region ContentAlignment ImageAlignment
		public ContentAlignment ImageAlignment
		{
			get { return FImageAlignment; }
			set { FImageAlignment = value; }
		}
		#endregion

		#region int ControlWidth
		public int ControlWidth
		{
			get { return Width - ((TextVisible && (TextLocation == CLayoutTextLocation.Default || TextLocation == CLayoutTextLocation.Left || TextLocation == CLayoutTextLocation.Right) ? TextSize.Width : 0) + Padding.Left + Padding.Right + Spacing.Left + Spacing.Right); }
		}
		#endregion

		#region int ControlHeight
		public int ControlHeight
		{
			get { return Height - ((TextVisible && (TextLocation == CLayoutTextLocation.Top || TextLocation == CLayoutTextLocation.Bottom) ? TextSize.Height : 0) + Padding.Top + Padding.Bottom + Spacing.Top + Spacing.Bottom); }
		}
		#endregion
	}
}
