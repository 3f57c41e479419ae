/*
 * Editor property classes that tie a button-edit configuration to a concrete editor. The base
 * class creates a CCulturalButtonEditor and runs cultural display-text handling before the base
 * text is produced. The derived class keeps that text handling but creates a
 * CNotEditableButtonEditor instead.
 */
namespace Framework.Project.Web.Mvc {
	using System.Xml.Serialization;
	using DevExpress.Web.ASPxEditors;
	using DevExpress.Web.ASPxClasses;
	using DevExpress.Web.ASPxClasses.Internal;
	using Framework.Globalization;
	using Framework.Web.UI.CulturalEditor;

	#region CCulturalButtonEditorProperties
	public class CCulturalButtonEditorProperties : ButtonEditProperties {
		public CCulturalButtonEditorProperties()
			: base() {
		}
		public CCulturalButtonEditorProperties(IPropertiesOwner owner)
			: base(owner) {
		}

		protected override ASPxEditBase CreateEditInstance() {
			return new CCulturalButtonEditor();
		}
		public override string GetDisplayText(CreateDisplayControlArgs args, bool encode) {
			// Runs on the same args before the base builds the text, so any change it makes to
			// them shows in the returned text.
			CulturalEditorHelper.GetDisplayTextHandler(args, encode);
			return base.GetDisplayText(args, encode);
		}
	}
	#endregion CCulturalButtonEditorProperties
	#region CNotEditableButtonEditorProperties
	public class CNotEditableButtonEditorProperties : CCulturalButtonEditorProperties {
		public CNotEditableButtonEditorProperties()
			: base() {
		}
		public CNotEditableButtonEditorProperties(IPropertiesOwner owner)
			: base(owner) {
		}

		/// <summary>
		/// Only the created editor differs; display text still goes through the inherited override.
		/// </summary>
		protected override ASPxEditBase CreateEditInstance() {
			return new CNotEditableButtonEditor();
		}
	}
	#endregion CNotEditableButtonEditorProperties
}
