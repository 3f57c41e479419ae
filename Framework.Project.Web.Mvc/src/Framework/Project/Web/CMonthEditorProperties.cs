/*
 * Combo-box properties for a month editor. They make a pick-only list filtered by typed prefix,
 * create a CMonthEditor, and hold a DisplayMonthName flag that is on by default.
 */
namespace Framework.Project.Web {
	using DevExpress.Web.ASPxEditors;
	using DevExpress.Web.ASPxClasses;
	using Framework.Project.Info;
using Framework.Project.Web.Mvc;
	#region CMonthEditorProperties
	public class CMonthEditorProperties : DevExpress.Web.ASPxEditors.ComboBoxProperties {
		protected bool FDisplayMonthName = true;
		public CMonthEditorProperties() {
			this.DropDownStyle = DropDownStyle.DropDownList;
			this.IncrementalFilteringMode = IncrementalFilteringMode.StartsWith;
		}
		/// <summary>
		/// This owner constructor skips the list-only style and prefix filtering that the
		/// parameterless constructor sets.
		/// </summary>
		public CMonthEditorProperties(IPropertiesOwner owner) : base(owner) { }
		protected override DevExpress.Web.ASPxEditors.ASPxEditBase CreateEditInstance() {
			return new CMonthEditor();
		}
		public bool DisplayMonthName {
			get { return FDisplayMonthName; }
			set { FDisplayMonthName = value; }
		}
	}
	#endregion
}
