/*
 * Lets the color editor take colors as integers: an Int32 set on the server is turned into hex
 * text, and the added client script wraps the editor's SetValue and GetValue so numbers are
 * converted in both directions.
 */
using System;
using DevExpress.Web;
using DevExpress.Web.ASPxEditors;

namespace Framework.Project.Web.Mvc
{
    public class CColorEditor : ASPxColorEdit
    {
        protected override EditPropertiesBase CreateProperties()
        {
            return new CColorEditorProperties(this);
        }
        public override object Value
        {
            get { return base.Value; }
            set {
                // Only Int32 is converted; strings, null and other types reach the base setter
                // unchanged.
                if(value is Int32)
                    value = Framework.Utils.CUtils.ToHex(value, 6);
                base.Value = value; 
            }
        }
        protected override string GetStartupScript()
        {
            // The original methods are kept as _SetValue_ and _GetValue_; for example
            // SetValue(255) passes '#0000ff' on, and GetValue strips the '#' so '#0000ff' comes
            // back as 255.
            string script = @"window." + ClientID + "._SetValue_ = window." + ClientID + @".SetValue;
window." + ClientID + "._GetValue_ = window." + ClientID + @".GetValue;
window." + ClientID + @".SetValue = function(value){
	if (value == null)
		return;
	if (typeof(value) == 'number')
		value = '#' + ('000000' + value.toString(16)).slice(-6);
	window." + ClientID + @"._SetValue_(value);
};
window." + ClientID + @".GetValue = function(){
	var value = window." + ClientID + @"._GetValue_();
	if (value != null && typeof(value) == 'string' && value.length > 1 && value.substr(0, 1) == '#')
		value = value.substr(1);
	return parseInt(value, 16);
};";
            return base.GetStartupScript() + script;
        }
    }
}
