using System;
using System.Globalization;
using DevExpress.Web.ASPxEditors;

namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// Month part of CSeperatedDateEditor: a "(Month)" entry with value 0, then the months 1-12,
    /// shown by their names in the current culture or by their numbers.
    /// </summary>
    public class CMonthEditor : ASPxComboBox
    {
        protected override EditPropertiesBase CreateProperties()
        {
            return new CMonthEditorProperties(this);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Items.Add("(" + Framework.Project.Web.Mvc.Properties.Resources.strMonth + ")", 0);
            string[] MonthNames = CultureInfo.CurrentCulture.DateTimeFormat.MonthNames;
            for (int i = 1; i <= 12; i++)
                Items.Add(DisplayMonthName ? MonthNames[i - 1] : i.ToString(), i);
        }

        public new CMonthEditorProperties Properties
        {
            get { return base.Properties as CMonthEditorProperties; }
        }

        public bool DisplayMonthName
        {
            get { return Properties.DisplayMonthName; }
            set { Properties.DisplayMonthName = value; }
        }
    }
}
