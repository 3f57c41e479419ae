/*
 * Offers a DevExpress combo box of day-of-month choices. Its first item is a placeholder with
 * value 0, followed by the days 1 to 31, and each day's value equals its number. Settings come
 * from CDayEditorProperties.
 */
using System;
using DevExpress.Web.Mvc;
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxEditors;
using System.Web.UI;
using Framework.Project.Info;
using DevExpress.Web.ASPxGridView;
using DevExpress.Web.ASPxGridView.Rendering;
using Framework.Project.Common;
using Framework.Utils;
using DevExpress.Web.ASPxCallback;
using System.Web;

namespace Framework.Project.Web.Mvc
{
    public class CDayEditor : ASPxComboBox
    {
        protected override EditPropertiesBase CreateProperties()
        {
            return new CDayEditorProperties(this);
        }

        public CDayEditor()
        {
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Value 0 means no day is chosen. The resource text is shown wrapped in parentheses.
            Items.Add("(" + Framework.Project.Web.Mvc.Properties.Resources.strDay + ")", 0);
            for (int i = 1; i <= 31; i++)
            {
                Items.Add(i.ToString(), i);
            }
        }

        protected internal new CDayEditorProperties Properties
        {
            get { return base.Properties as CDayEditorProperties; }
        }
    }
}
