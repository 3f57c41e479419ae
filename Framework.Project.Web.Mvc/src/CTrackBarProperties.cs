/*
 * Track-bar editor properties: plain edit properties whose editor-creation hook returns a
 * CTrackBar, so editors built from these settings are that control.
 */
namespace Framework.Project.Web.Mvc {
	using System.Web.UI.WebControls;
	using DevExpress.Utils;
	using DevExpress.Web.ASPxEditors;
	using DevExpress.Web.ASPxClasses;
	using DevExpress.Web.ASPxClasses.Internal;

	#region CTrackBarProperties
	public class CTrackBarProperties : EditProperties {
		public CTrackBarProperties() {
		}
		public CTrackBarProperties(IPropertiesOwner owner)
			: base(owner) {
		}

		protected override ASPxEditBase CreateEditInstance() {
			return new CTrackBar();
		}
	}
	#endregion CTrackBarProperties
}
