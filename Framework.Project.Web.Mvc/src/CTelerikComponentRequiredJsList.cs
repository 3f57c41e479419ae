/*
 * Describes which client script files each Telerik or TORDAZA UI component needs, and links
 * component types, numeric ids, names and list classes through four static tables. A lookup can go
 * from a control type to an id with ComponentTypeToId, from an id to a name with
 * ComponentNameListById, and from a name to a list class with ComponentNameToJsFile. Every list
 * object starts with telerik.common.min.js from the base constructor, and then its subclass
 * constructor appends its own files in order. ToCopy merges one list into a shared target without
 * duplicates, so collecting several components gives a combined script list with each file once.
 * ToClone instead replaces the target's contents.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

namespace Framework.Project.Web.Mvc
{
    public static class CTelerikComponentRequiredJsList
    {
        /// <summary>
        /// Scans ComponentNameListById in order and compares each value with ==, so the match is
        /// exact and case-sensitive; for example "grid" and "Chart" both return -1.
        /// </summary>
        public static int GetIdByComponentName(string ComponentName)
        {
            // -1 is the not-found result, because it is not a key in the table.
            int id = -1;
            foreach (KeyValuePair<int, string> item in ComponentNameListById)
            {
                if (item.Value == ComponentName)
                {
                    id = item.Key;
                    // Stops at the first matching value, so if a name were entered twice, the id
                    // of whichever entry enumerates first would be returned.
                    break;
                }
            }
            return id;
        }

        /// <summary>
        /// The ids run 1 to 21 and 23 to 26; 22 has no entry. Nothing ties this table to
        /// ComponentTypeToId or ComponentNameToJsFile, so ids and names must be kept equal by hand
        /// whenever a component is added.
        /// </summary>
        public static Dictionary<int, string> ComponentNameListById = new Dictionary<int, string>()
        {
            {1,  "AutoComplete"},
            {2,  "Calendar"},
            {3,  "ComboBox"},
            {4,  "DatePicker"},
            {5,  "DateTimePicker"},
            {6,  "TimePicker"},
            {7,  "DropDownList"},
            {8,  "Editor"},
            {9,  "Grid"},
            {10,  "PanelBar"},
            {11,  "Menu"},
            {12,  "NumericTextBox"},
            {13,  "IntegerTextBox"},
            {14,  "PercentageTextBox"},
            {15,  "CurrencyTextBox"},
            {16,  "Slider"},
            {17,  "Splitter"},
            {18,  "TabStrip"},
            {19,  "TreeView"},
            {20,  "Upload"},
            {21,  "Window"},
            {23,  "TORDAZATextBox"},
            {24,  "TORDAZALabel"},
            {25,  "TORDAZAWindow"},
            {26,  "TORDAZAGroupBox"}
        };

        /// <summary>
        /// Stores list class Types rather than instances, so no script list is built until a caller
        /// creates one. Keys must match the names in ComponentNameListById; "PercentageTextBox"
        /// here pairs with the Telerik PercentTextBox type in the other tables.
        /// </summary>
        public static IDictionary<string, Type> ComponentNameToJsFile = new Dictionary<string, Type>
        {
            {"AutoComplete", typeof(CTelerikAutoCompleteJsList)},
            {"Calendar", typeof(CTelerikCalendarJsList)},
            {"ComboBox", typeof(CTelerikComboboxJsList)},
            {"DatePicker", typeof(CTelerikDatePickerJsList)},
            {"DateTimePicker", typeof(CTelerikDateTimePickerJsList)},
            {"TimePicker", typeof(CTelerikTimePickerJsList)},
            {"DropDownList", typeof(CTelerikDropDownListJsList)},
            {"Editor", typeof(CTelerikEditorJsList)},
            {"Grid", typeof(CTelerikGridJsList)},
            {"PanelBar", typeof(CTelerikPanelBarJsList)},
            {"Menu", typeof(CTelerikMenuJsList)},
            {"NumericTextBox", typeof(CTelerikNumericTextBoxJsList)},
            {"IntegerTextBox", typeof(CTelerikIntegerTextBoxJsList)},
            {"PercentageTextBox", typeof(CTelerikPercentageTextBoxJsList)},
            {"CurrencyTextBox", typeof(CTelerikCurrencyTextBoxJsList)},
            {"Slider", typeof(CTelerikSliderJsList)},
            {"Splitter", typeof(CTelerikSplitterJsList)},
            {"TabStrip", typeof(CTelerikTabStripJsList)},
            {"TreeView", typeof(CTelerikTreeViewJsList)},
            {"Upload", typeof(CTelerikUploadJsList)},
            {"Window", typeof(CTelerikWindowJsList)},
            {"TORDAZATextBox", typeof(CTelerikTORDAZATextBoxJsList)},
            {"TORDAZALabel", typeof(CTelerikTORDAZALabelJsList)},
            {"TORDAZAWindow", typeof(CTelerikTORDAZAWindowJsList)},
            {"TORDAZAGroupBox", typeof(CTelerikTORDAZAGroupBoxJsList)}
        };

        /// <summary>
        /// Keys are closed generic types such as Grid&lt;DataRowView&gt;, NumericTextBox&lt;int&gt;
        /// and Slider&lt;int&gt;, so a Grid of any other row type finds no entry. The four text box
        /// variants all map to the same value "tTextBox".
        /// </summary>
        public static IDictionary<Type, string> ComponentTypeToTPCCN = new Dictionary<Type, string>
        {
            {typeof(Telerik.Web.Mvc.UI.AutoComplete), ""},
            {typeof(Telerik.Web.Mvc.UI.Calendar), "tCalendar"},
            {typeof(Telerik.Web.Mvc.UI.ComboBox), "tComboBox"},
            {typeof(Telerik.Web.Mvc.UI.DatePicker), "tDatePicker"},
            {typeof(Telerik.Web.Mvc.UI.DateTimePicker), "tDateTimePicker"},
            {typeof(Telerik.Web.Mvc.UI.TimePicker), "tTimePicker"},
            {typeof(Telerik.Web.Mvc.UI.DropDownList), "tDropDownList"},
            {typeof(Telerik.Web.Mvc.UI.Editor), "tEditor"},
            {typeof(Telerik.Web.Mvc.UI.Grid<System.Data.DataRowView>), "tGrid"},
            {typeof(Telerik.Web.Mvc.UI.PanelBar), "tPanelBar"},
            {typeof(Telerik.Web.Mvc.UI.Menu), "tMenu"},
            {typeof(Telerik.Web.Mvc.UI.NumericTextBox<int>), "tTextBox"},
            {typeof(Telerik.Web.Mvc.UI.IntegerTextBox), "tTextBox"},
            {typeof(Telerik.Web.Mvc.UI.PercentTextBox), "tTextBox"},
            {typeof(Telerik.Web.Mvc.UI.CurrencyTextBox), "tTextBox"},
            {typeof(Telerik.Web.Mvc.UI.Slider<int>), "tSlider"},
            {typeof(Telerik.Web.Mvc.UI.Splitter), "tSplitter"},
            {typeof(Telerik.Web.Mvc.UI.TabStrip), "tTabStrip"},
            {typeof(Telerik.Web.Mvc.UI.TreeView), "tTreeView"},
            {typeof(Telerik.Web.Mvc.UI.Upload), "tUpload"},
            {typeof(Telerik.Web.Mvc.UI.Window), "tWindow"},
            {typeof(TORDAZATextBox), "tTORDAZATextBox"},
            {typeof(TORDAZALabel), "tTORDAZALabel"},
            {typeof(TORDAZAWindow), "tTORDAZAWindow"},
            {typeof(TORDAZAGroupBox), "tTORDAZAGroupBox"}
        };

        /// <summary>
        /// Each id equals the ComponentNameListById key of the same component, for example Calendar
        /// is 2 in both, which lets a control type be resolved to its name and list class.
        /// </summary>
        public static IDictionary<Type, int> ComponentTypeToId = new Dictionary<Type, int>
        {
            {typeof(Telerik.Web.Mvc.UI.AutoComplete), 1},
            {typeof(Telerik.Web.Mvc.UI.Calendar), 2},
            {typeof(Telerik.Web.Mvc.UI.ComboBox), 3},
            {typeof(Telerik.Web.Mvc.UI.DatePicker), 4},
            {typeof(Telerik.Web.Mvc.UI.DateTimePicker), 5},
            {typeof(Telerik.Web.Mvc.UI.TimePicker), 6},
            {typeof(Telerik.Web.Mvc.UI.DropDownList), 7},
            {typeof(Telerik.Web.Mvc.UI.Editor), 8},
            {typeof(Telerik.Web.Mvc.UI.Grid<System.Data.DataRowView>), 9},
            {typeof(Telerik.Web.Mvc.UI.PanelBar), 10},
            {typeof(Telerik.Web.Mvc.UI.Menu), 11},
            {typeof(Telerik.Web.Mvc.UI.NumericTextBox<int>), 12},
            {typeof(Telerik.Web.Mvc.UI.IntegerTextBox), 13},
            {typeof(Telerik.Web.Mvc.UI.PercentTextBox), 14},
            {typeof(Telerik.Web.Mvc.UI.CurrencyTextBox), 15},
            {typeof(Telerik.Web.Mvc.UI.Slider<int>), 16},
            {typeof(Telerik.Web.Mvc.UI.Splitter), 17},
            {typeof(Telerik.Web.Mvc.UI.TabStrip), 18},
            {typeof(Telerik.Web.Mvc.UI.TreeView), 19},
            {typeof(Telerik.Web.Mvc.UI.Upload), 20},
            {typeof(Telerik.Web.Mvc.UI.Window), 21},
            {typeof(TORDAZATextBox), 23},
            {typeof(TORDAZALabel), 24},
            {typeof(TORDAZAWindow), 25},
            {typeof(TORDAZAGroupBox), 26}
        };

    }

    /// <summary>
    /// 指定控件下载必须的JS
    /// </summary>
    public class CTelerikRequiredJsListBase : IDisposable
    {
        /// <summary>
        /// Empty until a subclass constructor assigns its component name.
        /// </summary>
        string _componentName;
        /// <summary>
        /// Ordered file names; the order in which entries are added is the order that ToClone and
        /// ToCopy reproduce.
        /// </summary>
        IList<string> _list;

        /// <summary>
        /// Because the base constructor runs before a subclass body, telerik.common.min.js is
        /// always the first entry of every list.
        /// </summary>
        public CTelerikRequiredJsListBase()
        {
            _componentName = "";
            _list = new List<string>();
            _list.Add("telerik.common.min.js");
        }

        /// <summary>
        /// Clears the list before dropping it, so a caller still holding the reference from List
        /// also sees it empty. Afterwards List returns null, ToClone leaves any target untouched,
        /// and ToCopy throws NullReferenceException.
        /// </summary>
        public void Dispose()
        {
            _componentName = "";
            _list.Clear();
            _list = null;
        }

        public String ComponentName
        {
            get { return _componentName; }
            set { _componentName = value; }
        }

        /// <summary>
        /// Returns the live list, not a copy. Subclass constructors append through it, and any
        /// caller's changes affect later ToClone and ToCopy calls.
        /// </summary>
        public IList<string> List
        {
            get { return _list; }
        }

        /// <summary>
        /// Overwrites the target with this list, keeping order and duplicates; for example, a
        /// target ["a.js"] given a Calendar list becomes [telerik.common.min.js,
        /// telerik.calendar.min.js].
        /// </summary>
        public void ToClone(List<string> targetList)
        {
            DeepClone(_list, targetList);
        }

        /// <summary>
        /// If either argument is null or of the wrong type, the as-casts yield null and the method
        /// returns without changing anything. Copying into a temporary list before target.Clear()
        /// keeps the entries when the source and target are the same list; without the copy,
        /// clearing the target would empty the source too.
        /// </summary>
        private void DeepClone(object srcObj, object targetObj)
        {
            IList<string> source = srcObj as IList<string>;
            List<string> target = targetObj as List<string>;
            if (source == null || target == null)
                return;
            List<string> copy = new List<string>(source);
            target.Clear();
            target.AddRange(copy);
        }

        /// <summary>
        /// Appends only entries the target lacks, keeping the target's order and adding new files
        /// at the end. For example, a target filled from DatePicker [common, calendar, datepicker]
        /// gains only timepicker and datetimepicker from DateTimePicker. Contains is a linear scan,
        /// and a null target throws.
        /// </summary>
        public void ToCopy(List<string> targetList)
        {
            foreach (string item in _list)
                if (!targetList.Contains(item)) targetList.Add(item);
        }
    }

    /// <summary>
    /// Adds telerik.list.min.js before the AutoComplete file; ComboBox, DropDownList and Editor
    /// also add that list file.
    /// </summary>
    public class CTelerikAutoCompleteJsList : CTelerikRequiredJsListBase
    {
        public CTelerikAutoCompleteJsList()
            : base()
        {
            ComponentName = "AutoComplete";
            List.Add("telerik.list.min.js");
            List.Add("telerik.autocomplete.min.js");
        }
    }

    public class CTelerikCalendarJsList : CTelerikRequiredJsListBase
    {
        public CTelerikCalendarJsList()
            : base()
        {
            ComponentName = "Calendar";
            List.Add("telerik.calendar.min.js");
        }
    }

    public class CTelerikComboboxJsList : CTelerikRequiredJsListBase
    {
        public CTelerikComboboxJsList()
            : base()
        {
            ComponentName = "ComboBox";
            List.Add("telerik.list.min.js");
            List.Add("telerik.combobox.min.js");
        }
    }

    public class CTelerikDatePickerJsList : CTelerikRequiredJsListBase
    {
        public CTelerikDatePickerJsList()
            : base()
        {
            ComponentName = "DatePicker";
            List.Add("telerik.calendar.min.js");
            List.Add("telerik.datepicker.min.js");
        }
    }

    /// <summary>
    /// The full list is common, calendar, datepicker, timepicker, datetimepicker; merged after a
    /// DatePicker list, only the last two are new.
    /// </summary>
    public class CTelerikDateTimePickerJsList : CTelerikRequiredJsListBase
    {
        public CTelerikDateTimePickerJsList()
            : base()
        {
            ComponentName = "DateTimePicker";
            List.Add("telerik.calendar.min.js");
            List.Add("telerik.datepicker.min.js");
            List.Add("telerik.timepicker.min.js");
            List.Add("telerik.datetimepicker.min.js");
        }
    }

    public class CTelerikTimePickerJsList : CTelerikRequiredJsListBase
    {
        public CTelerikTimePickerJsList()
            : base()
        {
            ComponentName = "TimePicker";
            List.Add("telerik.timepicker.min.js");
        }
    }
    public class CTelerikDropDownListJsList : CTelerikRequiredJsListBase
    {
        public CTelerikDropDownListJsList()
            : base()
        {
            ComponentName = "DropDownList";
            List.Add("telerik.list.min.js");
        }
    }

    /// <summary>
    /// Appends seven files after common, including the window and upload scripts, so merging Editor
    /// with Window or Upload adds nothing for those files.
    /// </summary>
    public class CTelerikEditorJsList : CTelerikRequiredJsListBase
    {
        public CTelerikEditorJsList()
            : base()
        {
            ComponentName = "Editor";
            List.Add("telerik.list.min.js");
            List.Add("telerik.combobox.min.js");
            List.Add("telerik.draganddrop.min.js");
            List.Add("telerik.window.min.js");
            List.Add("telerik.imagebrowser.min.js");
            List.Add("telerik.upload.min.js");
            List.Add("telerik.editor.min.js");
        }
    }
    /// <summary>
    /// The largest list: common plus eleven files covering date picking, text boxes, the grid and
    /// its feature scripts, drag and drop, and window.
    /// </summary>
    public class CTelerikGridJsList : CTelerikRequiredJsListBase
    {
        public CTelerikGridJsList()
            : base()
        {
            ComponentName = "Grid";
            List.Add("telerik.calendar.min.js");
            List.Add("telerik.datepicker.min.js");
            List.Add("telerik.textbox.min.js");
            List.Add("telerik.grid.min.js");
            List.Add("telerik.draganddrop.min.js");
            List.Add("telerik.grid.grouping.min.js");
            List.Add("telerik.grid.filtering.min.js");
            List.Add("telerik.grid.resizing.min.js");
            List.Add("telerik.grid.reordering.min.js");
            List.Add("telerik.grid.editing.min.js");
            List.Add("telerik.window.min.js");
        }
    }
    public class CTelerikPanelBarJsList : CTelerikRequiredJsListBase
    {
        public CTelerikPanelBarJsList()
            : base()
        {
            ComponentName = "PanelBar";
            List.Add("telerik.panelbar.min.js");
        }
    }
    public class CTelerikMenuJsList : CTelerikRequiredJsListBase
    {
        public CTelerikMenuJsList()
            : base()
        {
            ComponentName = "Menu";
            List.Add("telerik.menu.min.js");
        }
    }
    /// <summary>
    /// The four text box classes each add only telerik.textbox.min.js, so merging any number of
    /// them with ToCopy yields that file once.
    /// </summary>
    public class CTelerikNumericTextBoxJsList : CTelerikRequiredJsListBase
    {
        public CTelerikNumericTextBoxJsList()
            : base()
        {
            ComponentName = "NumericTextBox";
            List.Add("telerik.textbox.min.js");
        }
    }
    public class CTelerikIntegerTextBoxJsList : CTelerikRequiredJsListBase
    {
        public CTelerikIntegerTextBoxJsList()
            : base()
        {
            ComponentName = "IntegerTextBox";
            List.Add("telerik.textbox.min.js");
        }
    }
    public class CTelerikPercentageTextBoxJsList : CTelerikRequiredJsListBase
    {
        public CTelerikPercentageTextBoxJsList()
            : base()
        {
            ComponentName = "PercentageTextBox";
            List.Add("telerik.textbox.min.js");
        }
    }
    public class CTelerikCurrencyTextBoxJsList : CTelerikRequiredJsListBase
    {
        public CTelerikCurrencyTextBoxJsList()
            : base()
        {
            ComponentName = "CurrencyTextBox";
            List.Add("telerik.textbox.min.js");
        }
    }
    /// <summary>
    /// Slider, Splitter, TreeView and Window each add telerik.draganddrop.min.js before their own
    /// file.
    /// </summary>
    public class CTelerikSliderJsList : CTelerikRequiredJsListBase
    {
        public CTelerikSliderJsList()
            : base()
        {
            ComponentName = "Slider";
            List.Add("telerik.draganddrop.min.js");
            List.Add("telerik.slider.min.js");
        }
    }
    public class CTelerikSplitterJsList : CTelerikRequiredJsListBase
    {
        public CTelerikSplitterJsList()
            : base()
        {
            ComponentName = "Splitter";
            List.Add("telerik.draganddrop.min.js");
            List.Add("telerik.splitter.min.js");
        }
    }
    public class CTelerikTabStripJsList : CTelerikRequiredJsListBase
    {
        public CTelerikTabStripJsList()
            : base()
        {
            ComponentName = "TabStrip";
            List.Add("telerik.tabstrip.min.js");
        }
    }
    public class CTelerikTreeViewJsList : CTelerikRequiredJsListBase
    {
        public CTelerikTreeViewJsList()
            : base()
        {
            ComponentName = "TreeView";
            List.Add("telerik.draganddrop.min.js");
            List.Add("telerik.treeview.min.js");
        }
    }
    /// <summary>
    /// Adds telerik.common.min.js a second time, so this List holds it twice. ToClone keeps both
    /// copies, while ToCopy into a target without it adds it only once, because the second copy is
    /// already present by then.
    /// </summary>
    public class CTelerikUploadJsList : CTelerikRequiredJsListBase
    {
        public CTelerikUploadJsList()
            : base()
        {
            ComponentName = "Upload";
            List.Add("telerik.common.min.js");
            List.Add("telerik.upload.min.js");
        }
    }
    public class CTelerikWindowJsList : CTelerikRequiredJsListBase
    {
        public CTelerikWindowJsList()
            : base()
        {
            ComponentName = "Window";
            List.Add("telerik.draganddrop.min.js");
            List.Add("telerik.window.min.js");
        }
    }
    /// <summary>
    /// Chart has no entry in any of the lookup tables, so GetIdByComponentName("Chart") returns -1.
    /// This list is reached only by constructing the class directly.
    /// </summary>
    public class CTelerikChartJsList : CTelerikRequiredJsListBase
    {
        public CTelerikChartJsList()
            : base()
        {
            ComponentName = "Chart";
            List.Add("telerik.chart.min.js");
        }
    }




    /// <summary>
    /// The four TORDAZA lists each add a single handler path with a file query instead of a plain
    /// script name, still placed after telerik.common.min.js.
    /// </summary>
    public class CTelerikTORDAZATextBoxJsList : CTelerikRequiredJsListBase
    {
        public CTelerikTORDAZATextBoxJsList()
            : base()
        {
            ComponentName = "TORDAZATextBox";
            List.Add("TORDAZA.axd?file=TordazaTextBox.js");
        }
    }
    public class CTelerikTORDAZALabelJsList : CTelerikRequiredJsListBase
    {
        public CTelerikTORDAZALabelJsList()
            : base()
        {
            ComponentName = "TORDAZALabel";
            List.Add("TORDAZA.axd?file=TordazaLabel.js");
        }
    }
    public class CTelerikTORDAZAWindowJsList : CTelerikRequiredJsListBase
    {
        public CTelerikTORDAZAWindowJsList()
            : base()
        {
            ComponentName = "TORDAZAWindow";
            List.Add("TORDAZA.axd?file=TordazaWindow.js");
        }
    }
    public class CTelerikTORDAZAGroupBoxJsList : CTelerikRequiredJsListBase
    {
        public CTelerikTORDAZAGroupBoxJsList()
            : base()
        {
            ComponentName = "TORDAZAGroupBox";
            List.Add("TORDAZA.axd?file=TordazaGroupBox.js");
        }
    }
}
