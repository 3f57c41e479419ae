/*
 * A filter-control column whose editor, value type, property name and caption all come from an
 * optional field-info object; with none set, it behaves as a plain text column using the base
 * names.
 */
namespace Framework.Project.Web.Mvc {
	using DevExpress.Web.ASPxGridView;
	using System;
	using Framework.Web.UI.CulturalEditor;
	using Framework.Project.Info;

	#region CFilterControlCustomEditColumn
	public class CFilterControlCustomEditColumn : DevExpress.Web.ASPxEditors.FilterControlEditColumn {
		protected Framework.Project.Info.CFieldInfo FFieldInfo = null; 
		public CFilterControlCustomEditColumn() { }
		public CFilterControlCustomEditColumn(Framework.Project.Info.CFieldInfo FieldInfo) : this() {
			this.FieldInfo = FieldInfo;
		}
		public Framework.Project.Info.CFieldInfo FieldInfo {
			get { return FFieldInfo; }
			set { FFieldInfo = value; }
		}
		protected override DevExpress.Web.ASPxEditors.EditPropertiesBase CreateEditProperties() {
			// Text editing is the default. A field with constants gets a combo box; any other
			// field gets the helper's editor class, found by mapping its data type to a
			// filter-editor kind. For example, DataType value 3 reads DataTypeWebFilterEditors[3],
			// and that result indexes GridEditorClasses.
			Type type = typeof(DevExpress.Web.ASPxEditors.TextEditProperties);
			if(FieldInfo != null) {
				if(FieldInfo.ConstantInfo != null)
					type = typeof(CCulturalComboBoxEditorProperties);
				else
					type = CDefaultInstanceObject<Framework.Project.Web.Mvc.CProjectWebHelper>.Default.GridEditorClasses[(int)Framework.Project.Info.CProjectInfoHelper.DataTypeWebFilterEditors[(int)FieldInfo.DataType]];
			}
			// The chosen type is created through its parameterless constructor, then the helper
			// applies the field's settings to the new instance.
			DevExpress.Web.ASPxEditors.EditPropertiesBase result = Activator.CreateInstance(type) as DevExpress.Web.ASPxEditors.EditPropertiesBase;
			if(FieldInfo != null)
				CDefaultInstanceObject<Framework.Project.Web.Mvc.CProjectWebHelper>.Default.SetEditorProperties(FieldInfo, result);
			return result;
		}
		protected override Type GetPropertyType() {
			// Filter values are typed by the field's system type, or string when no field is set.
			if(FieldInfo != null)
				return FieldInfo.SystemType;
			return typeof(string);
		}
		public override string PropertyName {
			// The setters always write the base value, but while FieldInfo is set the getters
			// ignore it.
			get { return FieldInfo != null ? FieldInfo.Name : base.PropertyName; }
			set { base.PropertyName = value; }
		}
		public override string DisplayName {
			get { return FieldInfo != null ? FieldInfo.Caption : base.DisplayName; }
			set { base.DisplayName = value; }
		}
	}
	#endregion
}
