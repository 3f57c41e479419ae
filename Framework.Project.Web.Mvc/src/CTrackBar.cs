/*
 * A DevExpress edit control that wraps a CTrackBarControl, whose TrackBar and ValueEditor do the
 * real work. The constructor creates that wrapper right away, so Value, Width, Height,
 * MinimumValue and MaximumValue can forward to the inner track bar before the control tree exists.
 * CreateControlHierarchy later adds the wrapper as a child. GetStartupScript adds client-side
 * SetValue, GetValue, SetEnabled and GetEnabled functions to the window object named by ClientID.
 * Each of them calls the track bar's client component, found with $find.
 */
using System;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxClasses;
using System.Web.UI;
using System.Web;
using System.Web.UI.WebControls;
using Framework.Utils;

namespace Framework.Project.Web.Mvc
{
    public class CTrackBar : ASPxEdit
    {
        /// <summary>
        /// Created in the constructor; every forwarding property reads it without a null check.
        /// </summary>
        protected CTrackBarControl EditControl = null;
        /// <summary>
        /// Read only when the startup script is built, to decide whether SetEnabled also toggles
        /// the value editor.
        /// </summary>
        protected bool FShowValue = true;

        public CTrackBar():base()
        {
            EditControl = new CTrackBarControl(this);
        }

        protected override EditPropertiesBase CreateProperties()
        {
            return new CTrackBarProperties(this);
        }
         
        protected override void CreateControlHierarchy()
        {
            base.CreateControlHierarchy();
            // Added after the base hierarchy, so the wrapper follows any children the base control
            // creates.
            this.Controls.Add(EditControl);
        }

        public EditClientSideEvents ClientSideEvents
        {
            get
            {
                // The "as" cast gives null when the inherited events object is of another type.
                return base.ClientSideEventsInternal as EditClientSideEvents;
            }
        }
        public new CTrackBarProperties Properties
        {
            get
            {
                return base.Properties as CTrackBarProperties;
            }
        }


        public override object Value
        {
            get
            {
                return EditControl.TrackBar.Value;
            }
            set
            {
                // A null value is ignored and the previous value stays. Anything else goes through
                // Convert.ToDecimal, so a non-numeric string throws a FormatException.
                if (!CUtils.IsNull(value))
                {
                    EditControl.TrackBar.Value = Convert.ToDecimal(value);
                    // The value editor is copied from the track bar rather than from the argument,
                    // so both show what the track bar holds.
                    EditControl.ValueEditor.Value = EditControl.TrackBar.Value;
                }
            }
        }

        /// <summary>
        /// Width
        /// </summary>
        public override Unit Width
        {
            get
            {
                return EditControl.TrackBar.Width;
            }
            set
            {
                EditControl.TrackBar.Width = value;
            }
        }

        /// <summary>
        /// Height
        /// </summary>
        public override Unit Height
        {
            get
            {
                return EditControl.TrackBar.Height;
            }
            set
            {
                EditControl.TrackBar.Height = value;
            }
        }

        /// <summary>
        /// Deger olarak izin verilen MaximumValue
        /// </summary>
        public decimal MaximumValue
        {
            get
            {
                return EditControl.TrackBar.MaximumValue;
            }
            set
            {
                EditControl.TrackBar.MaximumValue = value;
            }
        }

        /// <summary>
        /// Deger olarak izin verilen MinimumValue
        /// </summary>
        public decimal MinimumValue
        {
            get
            {
                return EditControl.TrackBar.MinimumValue;
            }
            set
            {
                EditControl.TrackBar.MinimumValue = value;
            }
        }

        /// <summary>
        /// Value nin trackbar in yaninda yazidir VS
        /// </summary>
        public bool ShowValue
        {
            get
            {
                return FShowValue;
            }
            set
            {
                FShowValue = value;
            }
        }

        protected override string GetStartupScript()
        {
            // The base script comes first. For a ClientID of "tb1" this emits, for example,
            // window.tb1.SetValue = function(value){$find('<track bar id>').set_value(value);}.
            // When ShowValue is false, SetEnabled toggles only the track bar.
            return base.GetStartupScript() +
                    "window." + this.ClientID + ".SetValue = function(value){" + "$find('" + EditControl.TrackBar.ClientID + "')" + ".set_value(" + "value" + ");};" + Environment.NewLine +
                    "window." + this.ClientID + ".GetValue = function(){"     + "return $find('" + EditControl.TrackBar.ClientID + "')" + ".get_value()" + ";};" + Environment.NewLine +
                    "window." + this.ClientID + ".SetEnabled = function(value){" +
                                  "$find('"     + EditControl.TrackBar.ClientID + "')" + ".set_enabled(" + "value" + ");" +
                                  (this.ShowValue ? "window." + EditControl.ValueEditor.ClientID + ".SetEnabled(value);" : "") +
                                "};" + Environment.NewLine +
                    "window." + this.ClientID + ".GetEnabled = function(){return "    + "$find('" + EditControl.TrackBar.ClientID + "')" + ".get_enabled()" + ";};";
        }
    }
}
