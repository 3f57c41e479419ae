using System;
using DevExpress.Web.ASPxEditors;

namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// Year part of CSeperatedDateEditor: a "(Year)" entry with value 0, then YearCount years in
    /// ascending order, the first of them YearDifference years before the current year. With the
    /// defaults (100 and 111) the list runs from 100 years ago to 10 years ahead.
    /// </summary>
    public class CYearEditor : ASPxComboBox
    {
        protected int FYearCount = 111;
        protected int FYearDifference = 100;

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Items.Add("(" + Framework.Project.Web.Mvc.Properties.Resources.strYear + ")", 0);
            int FirstYear = DateTime.Today.Year - YearDifference;
            for (int i = 0; i < YearCount; i++)
                Items.Add((FirstYear + i).ToString(), FirstYear + i);
        }

        public int YearCount
        {
            get { return FYearCount; }
            set { FYearCount = value; }
        }

        public int YearDifference
        {
            get { return FYearDifference; }
            set { FYearDifference = value; }
        }
    }
}
