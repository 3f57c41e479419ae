/*
 * DevExpress editor properties whose CreateEditInstance override makes every editor created here a
 * new CUploadControl; both constructors simply defer to EditProperties.
 */
using System.Web;

using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxClasses;

using Framework.Project.Common;

namespace Framework.Project.Web.Mvc
{
	public class CUploadControlProperties : EditProperties
	{
		public CUploadControlProperties() { }
		public CUploadControlProperties(IPropertiesOwner owner) : base(owner) { }
		protected override ASPxEditBase CreateEditInstance() { return new CUploadControl(); }
	}
}
