/*
 * Date edit properties replace the display text of near dates with localized words, and text
 * properties run a cultural display-text handler before the base formatting. Each properties class
 * creates its matching editor, and CFormattedDateEditor creates CFormattedDateEditorProperties in
 * turn, so the two always come as a pair.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Resources;
using Framework.Project.Info;
using Framework.Web.UI.CulturalEditor;

namespace Framework.Project.Web.Mvc
{
    public class CFormattedDateEditorProperties : DevExpress.Web.ASPxEditors.DateEditProperties
    {
        public CFormattedDateEditorProperties() : base()
        {
        }

        public CFormattedDateEditorProperties(DevExpress.Web.ASPxClasses.IPropertiesOwner owner)
            : base(owner)
        {
        }

        /// <summary>
        /// Pairs these properties with CFormattedDateEditor whenever DevExpress needs an editor
        /// instance.
        /// </summary>
        protected override DevExpress.Web.ASPxEditors.ASPxEditBase CreateEditInstance()
        {
            return new CFormattedDateEditor();
        }

        public override String GetDisplayText(DevExpress.Web.ASPxEditors.CreateDisplayControlArgs args, Boolean encode)
        {
            // A boxed DateTime? with a value boxes as a plain DateTime and passes this test, while
            // a null value fails it, so .Value below cannot throw.
            if (((DevExpress.Web.ASPxEditors.CreateEditorArgs)args).EditValue is System.Nullable<DateTime>)
            {
                // Compares only the date part with the local DateTime.Today, so any time today,
                // for example 15:30, shows strToday; the checks for yesterday and tomorrow follow
                // the same pattern.
                if (((System.Nullable<DateTime>)(((DevExpress.Web.ASPxEditors.CreateEditorArgs)(args)).EditValue)).Value.Date == DateTime.Today) return (Project.Web.Mvc.Properties.Resources.strToday);
                if (((System.Nullable<DateTime>)(((DevExpress.Web.ASPxEditors.CreateEditorArgs)(args)).EditValue)).Value.Date == DateTime.Today.AddDays(-1)) return (Project.Web.Mvc.Properties.Resources.strYesterday);
                if (((System.Nullable<DateTime>)(((DevExpress.Web.ASPxEditors.CreateEditorArgs)(args)).EditValue)).Value.Date == DateTime.Today.AddDays(1)) return (Project.Web.Mvc.Properties.Resources.strTomorrow);
            }
            // Dates outside yesterday to tomorrow, nulls and non-date values get the normal
            // DevExpress text.
            return base.GetDisplayText(args, encode);
        }
    }

    public class CFormattedDateEditor : DevExpress.Web.ASPxEditors.ASPxDateEdit
    {
        protected override DevExpress.Web.ASPxEditors.EditPropertiesBase CreateProperties()
        {
            return new CFormattedDateEditorProperties((DevExpress.Web.ASPxClasses.IPropertiesOwner)this);
        }
    }

    public class CCulturalTextEditorProperties : DevExpress.Web.ASPxEditors.TextBoxProperties
    {
        public CCulturalTextEditorProperties(): base()
        {
        }

        public CCulturalTextEditorProperties(DevExpress.Web.ASPxClasses.IPropertiesOwner owner)
            : base(owner)
        {
        }

        /// <summary>
        /// Pairs these properties with CCulturalTextEditor whenever DevExpress needs an editor
        /// instance.
        /// </summary>
        protected override DevExpress.Web.ASPxEditors.ASPxEditBase CreateEditInstance()
        {
            return new CCulturalTextEditor();
        }

        public override String GetDisplayText(DevExpress.Web.ASPxEditors.CreateDisplayControlArgs args, Boolean encode)
        {
            // The handler runs first on the same args; the text returned is the one
            // base.GetDisplayText produces.
            CulturalEditorHelper.GetDisplayTextHandler(args, encode);
            return base.GetDisplayText(args, encode);
        }
    }
}
