/*
 * A DevExpress edit control that shows day, month and year as separate editors and exposes them as
 * one DateTime value. Server-side Value and the startup script's client-side GetValue/SetValue
 * apply the same rules. A visible part set to 0 means no value, while hidden parts fall back to
 * year DateTime.MinValue.Year, month 1 and day 1. Changing a part's visibility recomputes the cell
 * widths in the inner control.
 */
using System;
using DevExpress.Web.ASPxClasses;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxEditors;
using System.Web.UI;
using DevExpress.Web.ASPxGridView;
using Framework.Utils;
using System.Web.UI.HtmlControls;

namespace Framework.Project.Web.Mvc
{
    public class CSeperatedDateEditor : ASPxEdit
    {
        protected CSeperatedDateEditorControl EditControl = null;

        /// <summary>
        /// The inner control is created here rather than in CreateControlHierarchy, so the
        /// visibility and year properties can be set before the hierarchy is built.
        /// </summary>
        public CSeperatedDateEditor()
        {
            EditControl = new CSeperatedDateEditorControl(this);

            this.Width = Unit.Pixel(220);
        }

        protected override EditPropertiesBase CreateProperties()
        {
            return new CSeperatedDateEditorProperties(this);
        }

        protected override void CreateControlHierarchy()
        {
            base.CreateControlHierarchy();
            this.Controls.Add(EditControl);
        }

        public EditClientSideEvents ClientSideEvents
        {
            get { return this.ClientSideEventsInternal as EditClientSideEvents; }
        }

        public new CSeperatedDateEditorProperties Properties
        {
            get { return base.Properties as CSeperatedDateEditorProperties; }
        }

        /// <summary>
        /// Returns the part when it is set and not 0. Otherwise it returns null for a visible part,
        /// or the default for a hidden one. A visible month of 0 gives null, while a hidden day
        /// with no value gives 1.
        /// </summary>
        private static int? GetDatePart(object partValue, bool visible, int hiddenDefault)
        {
            if (CUtils.IsNull(partValue) == false && (int)partValue != 0)
                return (int)partValue;
            return visible ? (int?)null : hiddenDefault;
        }

        public override object Value
        {
            get
            {
                // A null or zero visible part gives null; a hidden part without a value falls back
                // to the same defaults as on the client.
                int? year = GetDatePart(EditControl.YearEditor.Value, this.YearVisible, DateTime.MinValue.Year);
                int? month = GetDatePart(EditControl.MonthEditor.Value, this.MonthVisible, 1);
                int? day = GetDatePart(EditControl.DayEditor.Value, this.DayVisible, 1);
                if (year == null || month == null || day == null)
                    return null;
                return new DateTime(year.Value, month.Value, day.Value);
            }
            set
            {
                // Anything that is not a DateTime, or is DateTime.MinValue, clears all three parts
                // to 0. The getter then reads that as null for every visible part.
                if (CUtils.IsNull(value) == false && value is DateTime && (DateTime)value != DateTime.MinValue)
                {
                    DateTime dateValue = (DateTime)value;

                    EditControl.DayEditor.Value = dateValue.Day;
                    EditControl.MonthEditor.Value = dateValue.Month;
                    EditControl.YearEditor.Value = dateValue.Year;
                }
                else
                {
                    EditControl.DayEditor.Value = 0;
                    EditControl.MonthEditor.Value = 0;
                    EditControl.YearEditor.Value = 0;
                }
            }
        } 

        /// <summary>
        /// Each visibility setter also recomputes the editor cell widths so the remaining editors
        /// fill the control.
        /// </summary>
        public bool DayVisible
        {
            get
            {
                return EditControl.DayEditorCell.Visible;
            }
            set
            {
                EditControl.DayEditorCell.Visible = value;
                EditControl.SetEditorCellWidths();
                
            }
        }

        public bool MonthVisible
        {
            get
            {
                return EditControl.MonthEditorCell.Visible;
            }
            set
            {
                EditControl.MonthEditorCell.Visible = value;
                EditControl.SetEditorCellWidths();
            }
        }

        public bool YearVisible
        {
            get
            {
                return EditControl.YearEditorCell.Visible;
            }
            set
            {
                EditControl.YearEditorCell.Visible = value;
                EditControl.SetEditorCellWidths();
            }
        }

        public int YearCount
        {
            get
            {
                return EditControl.YearEditor.YearCount;
            }
            set
            {
                EditControl.YearEditor.YearCount = value;
            }
        }

        public int YearDifference
        {
            get
            {
                return EditControl.YearEditor.YearDifference;
            }
            set
            {
                EditControl.YearEditor.YearDifference = value;
            }
        }

        public bool DisplayMonthName
        {
            get
            {
                return EditControl.MonthEditor.DisplayMonthName;
            }
            set
            {
                EditControl.MonthEditor.DisplayMonthName = value;
            }
        }

        protected override string GetStartupScript()
        {
            // Replaces the client object's SetValue and GetValue. SetValue ignores non-Date input
            // and fills only the visible editors, adding 1 to the zero-based JavaScript month.
            // GetValue returns null when any visible part is 0, builds the Date with hidden parts
            // defaulted as on the server, and zeroes the time.
            string strOverridedMethods =
                @"window." + this.ClientID + @".SetValue = function(value){
	if (!(value instanceof Date))
		return;" +
    (this.DayVisible ? @"window." + this.EditControl.DayEditor.ClientID + @".SetValue(value.getDate());" : "") +
    (this.MonthVisible ? @"window." + this.EditControl.MonthEditor.ClientID + @".SetValue(value.getMonth() + 1);" : "") +
    (this.YearVisible ? @"window." + this.EditControl.YearEditor.ClientID + @".SetValue(value.getFullYear());" : "") +
@"}
window." + this.ClientID + @".GetValue = function(){" +
    (this.DayVisible ? @"var Day = window." + this.EditControl.DayEditor.ClientID + ".GetValue(); if (Day == 0) return null;" : "") +
    (this.MonthVisible ? @"var Month = window." + this.EditControl.MonthEditor.ClientID + ".GetValue(); if (Month == 0) return null;" : "") +
    (this.YearVisible ? @"var Year = window." + this.EditControl.YearEditor.ClientID + ".GetValue(); if (Year == 0) return null;" : "") +
@"var Result = new Date();
	Result.setFullYear(" + (this.YearVisible ? @"Year" : DateTime.MinValue.Year.ToString()) + @"," + (this.MonthVisible ? @"Month == 0 ? 0 : Month - 1" : "0") + @"," + (this.DayVisible ? @"Day == 0 ? 1 : Day" : "1") + @");Result.setHours(0, 0, 0, 0);
	return Result;
};";

            // The base startup script must come first so the client object exists before its
            // methods are replaced.
            return base.GetStartupScript() + strOverridedMethods;
        }    
    }
}
