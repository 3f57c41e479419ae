/*
 * Combines three sub-editors (country code, area code and number) into one DevExpress edit whose
 * value is a single dash-joined string. On the server that string goes through Value, and in the
 * browser through the SetValue, GetValue and Focus functions that the startup script injects. The
 * constructor creates the inner control that owns the three sub-editors, and
 * CreateControlHierarchy adds it to the control tree. The server and client code split and join
 * the value the same way, so a value built on one side can be read on the other.
 */
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxEditors.Internal;
using DevExpress.Web.ASPxClasses.Internal;
using DevExpress.Web.ASPxEditors.Internal;
using DevExpress.Web.ASPxClasses;
using Framework.Web;
using Framework.Utils;

namespace Framework.Project.Web.Mvc
{
	public class CPhoneEditor : ASPxEdit
	{
		public CPhoneEditor()
		{
			// The inner control is built here, not in CreateControlHierarchy, so Value and
			// GetStartupScript can reach the sub-editors before the hierarchy exists.
			this.EditControl = new CPhoneEditorControl(this);
			this.Width = 220;
		}

		protected override EditPropertiesBase CreateProperties()
		{
			return new CPhoneEditorProperties(this);
		}

		protected override void CreateControlHierarchy()
		{
			base.CreateControlHierarchy();
			this.Controls.Add(this.EditControl);
		}

		public EditClientSideEvents ClientSideEvents { get { return this.ClientSideEventsInternal as EditClientSideEvents; } }
		public CPhoneEditorProperties Properties { get { return base.Properties as CPhoneEditorProperties; } }

		public override object Value
		{
			get
			{
				// If any part is non-empty, the parts are joined with dashes, so "90", "" and
				// "5551234" give "90--5551234". If all three are empty, the result is "" rather
				// than "--".
				if ((!CUtils.IsNullOrEmptyString(this.EditControl.CountryCodeEditor.Value)) 
					|| (!CUtils.IsNullOrEmptyString(this.EditControl.AreaCodeEditor.Value))
					|| (!CUtils.IsNullOrEmptyString(this.EditControl.CodeEditor.Value)))
					return this.EditControl.CountryCodeEditor.Value + "-" + this.EditControl.AreaCodeEditor.Value + "-" + this.EditControl.CodeEditor.Value;
				else
					return "";
			}
			set
			{
				// The same sValue is passed by ref to each GetToken call, so the order of the
				// calls decides which part goes to the country, area and number editors.
				string sValue = CUtils.GetNotNullStringValue(value);
				this.EditControl.CountryCodeEditor.Value = CUtils.GetToken(ref sValue, "-");
				this.EditControl.AreaCodeEditor.Value = CUtils.GetToken(ref sValue, "-");
				this.EditControl.CodeEditor.Value = CUtils.GetToken(ref sValue, "-");
			}
		}

		protected override string GetStartupScript()
		{
			// SetValue splits the value into at most three pieces. GetValue treats a null part as
			// '' and returns '' when all parts are empty. Focus moves to the country code box.
			string sScript = "window." + this.ClientID
					+ ".SetValue = function(value){\r\n\tvar values = value.split('-', 3);\r\n\twindow." + this.EditControl.CountryCodeEditor.ClientID + ".SetValue(values[0]);\r\n\twindow." + this.EditControl.AreaCodeEditor.ClientID + ".SetValue(values[1]);\r\n\twindow." + this.EditControl.CodeEditor.ClientID + ".SetValue(values[2]);\r\n}\r\n"
					+ "window." + this.ClientID
					+ ".GetValue = function(){\r\n\tvar CountryCode = window." + this.EditControl.CountryCodeEditor.ClientID + ".GetValue();\r\n\tvar AreaCode = window." + this.EditControl.AreaCodeEditor.ClientID + ".GetValue();\r\n\tvar Code = window." + this.EditControl.CodeEditor.ClientID + ".GetValue();\r\n\tif (CountryCode == null) CountryCode = '';\r\n\tif (AreaCode == null) AreaCode = '';\r\n\tif (Code == null) Code = '';\r\n\tif (CountryCode != '' || AreaCode != '' || Code != '')\r\n\t\treturn CountryCode + '-' + AreaCode + '-' + Code;\r\n\telse\r\n\t\treturn '';\r\n}\r\n"
					+ "window." + this.ClientID
					+ ".Focus = function(){\r\n\twindow." + this.EditControl.CountryCodeEditor.ClientID + ".Focus();\r\n}";
			return base.GetStartupScript() + sScript;
		}

		protected CPhoneEditorControl EditControl = null;
	}
}
