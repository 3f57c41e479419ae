/*
 * Link-button editor properties: hyperlink settings whose editor-creation hook returns a
 * CLinkButton, so any editor built from them is that control.
 */
namespace Framework.Project.Web.Mvc {
	using DevExpress.Web.ASPxEditors;
	using DevExpress.Web.ASPxClasses;
	using DevExpress.Web.ASPxClasses.Internal;

	#region CLinkButtonProperties
	public class CLinkButtonProperties : DevExpress.Web.ASPxEditors.HyperLinkProperties {
		public CLinkButtonProperties()
			: base() {
		}
		public CLinkButtonProperties(IPropertiesOwner owner)
			: base(owner) {
		}

		protected override ASPxEditBase CreateEditInstance() {
			return new CLinkButton();
		}
	}
	#endregion CLinkButtonProperties
}
