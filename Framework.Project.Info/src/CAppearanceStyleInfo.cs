/*
 * Holds one named appearance style. Each visual attribute (fore colour, two background colours,
 * border colour, horizontal and vertical alignment, word wrap and font) is stored as a value
 * paired with a Use flag that says whether the value should be applied. A style is filled in one
 * of three ways: the full constructor, the property setters, or LoadFromRow reading a data row.
 * Copy and CopyTo duplicate a style, and the copy gets its own CFont instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

using Framework.Serialization;
using Framework.Utils;

namespace Framework.Project.Info
{
    public class CAppearanceStyleInfo : CNamedObject
    {
        /// <summary>
        /// Every Use flag starts false, so a new style applies nothing. The paired defaults (black
        /// text, transparent backgrounds and border, Default alignments and wrap) only take effect
        /// once their flag is set.
        /// </summary>
        protected bool FUseForeColor = false;
        protected Color FForeColor = Color.Black;
        protected bool FUseBackColor = false;
        protected Color FBackColor = Color.Transparent;
        protected bool FUseBackColor2 = false;
        protected Color FBackColor2 = Color.Transparent;
        protected bool FUseBorderColor = false;
        protected Color FBorderColor = Color.Transparent;
        protected bool FUseHAlignment = false;
        protected CHorzAlignment FHAlignment = CHorzAlignment.Default;
        protected bool FUseVAlignment = false;
        protected CVertAlignment FVAlignment = CVertAlignment.Default;
        protected bool FUseWordWrap = false;
        protected CWordWrap FWordWrap = CWordWrap.Default;
        protected bool FUseFont = false;
        /// <summary>
        /// Null means no font is stored. CopyTo and LoadFromRow both allow for this.
        /// </summary>
        protected CFont FFont = null;

        public CAppearanceStyleInfo()
        { }

        /// <summary>
        /// The Font argument is stored as given, not copied, so the caller and the style share the
        /// same CFont object.
        /// </summary>
        public CAppearanceStyleInfo(bool UseForeColor, Color ForeColor, bool UseBackColor, Color BackColor, bool UseBackColor2, Color BackColor2, bool UseBorderColor, Color BorderColor, bool UseHAlignment, CHorzAlignment HAlignment, bool UseVAlignment, CVertAlignment VAlignment, bool UseWordWrap, CWordWrap WordWrap, bool UseFont, CFont Font)
        {
            this.UseForeColor = UseForeColor;
            this.ForeColor = ForeColor;
            this.UseBackColor = UseBackColor;
            this.BackColor = BackColor;
            this.UseBackColor2 = UseBackColor2;
            this.BackColor2 = BackColor2;
            this.UseBorderColor = UseBorderColor;
            this.BorderColor = BorderColor;
            this.UseHAlignment = UseHAlignment;
            this.HAlignment = HAlignment;
            this.UseVAlignment = UseVAlignment;
            this.VAlignment = VAlignment;
            this.UseWordWrap = UseWordWrap;
            this.WordWrap = WordWrap;
            this.UseFont = UseFont;
            this.Font = Font;
        }

        public bool UseForeColor
        {
            get { return FUseForeColor; }
            set { FUseForeColor = value; }
        }

        public Color ForeColor
        {
            get { return FForeColor; }
            set { FForeColor = value; }
        }

        public bool UseBackColor
        {
            get { return FUseBackColor; }
            set { FUseBackColor = value; }
        }

        public Color BackColor
        {
            get { return FBackColor; }
            set { FBackColor = value; }
        }
        public bool UseBackColor2 
        {
            get { return FUseBackColor2; }
            set { FUseBackColor2 = value; }
        }

        public Color BackColor2
        {
            get { return FBackColor2; }
            set { FBackColor2 = value; }
        }

        public bool UseBorderColor
        {
            get { return FUseBorderColor; }
            set { FUseBorderColor = value; }
        }
        public Color BorderColor
        {
            get { return FBorderColor; }
            set { FBorderColor = value; }
        }
        public bool UseHAlignment
        {
            get { return FUseHAlignment; }
            set { FUseHAlignment = value; }
        }
        public CHorzAlignment HAlignment
        {
            get { return FHAlignment; }
            set { FHAlignment = value; }
        }
        public bool UseVAlignment
        {
            get { return FUseVAlignment; }
            set { FUseVAlignment = value; }
        }
        public CVertAlignment VAlignment
        {
            get { return FVAlignment; }
            set { FVAlignment = value; }
        }

        public bool UseWordWrap
        {
            get { return FUseWordWrap; }
            set { FUseWordWrap = value; }
        }
        public CWordWrap WordWrap
        {
            get { return FWordWrap; }
            set { FWordWrap = value; }
        }
        public bool UseFont
        {
            get { return FUseFont; }
            set { FUseFont = value; }
        }
        public CFont Font
        {
            get { return FFont; }
            set { FFont = value; }
        }

        /// <summary>
        /// Always creates a plain CAppearanceStyleInfo. A subclass that needs its own type back
        /// must override Copy.
        /// </summary>
        public virtual CAppearanceStyleInfo Copy()
        {
            return CopyTo(new CAppearanceStyleInfo());
        }

        /// <summary>
        /// Copies the inherited named-object state through base.CopyTo first, then every Use flag
        /// and value. It returns the same Value instance so that Copy can return it directly.
        /// </summary>
        public virtual CAppearanceStyleInfo CopyTo(CAppearanceStyleInfo Value)
        {
            base.CopyTo(Value);
            Value.UseForeColor = UseForeColor;
            Value.ForeColor = ForeColor;
            Value.UseBackColor = UseBackColor;
            Value.BackColor = BackColor;
            Value.UseBackColor2 = UseBackColor2;
            Value.BackColor2 = BackColor2;
            Value.UseBorderColor = UseBorderColor;
            Value.BorderColor = BorderColor;
            Value.UseHAlignment = UseHAlignment;
            Value.HAlignment = HAlignment;
            Value.UseVAlignment = UseVAlignment;
            Value.VAlignment = VAlignment;
            Value.UseWordWrap = UseWordWrap;
            Value.WordWrap = WordWrap;
            Value.UseFont = UseFont;
            // The target's font is cleared first so that a target that already had a font does not
            // keep it when this style has none. Otherwise Font.Copy gives the target its own font
            // object, so changing one style's font does not change the other's.
            Value.Font = null;
            if (Font != null)
                Value.Font = Font.Copy();
            return Value;
        }      

        /// <summary>
        /// Direct unboxing casts need exact column types: int colours, byte enums, bool flags and
        /// string font. A DBNull or a value of another numeric type throws InvalidCastException.
        /// Colours are 32-bit ARGB values; for example, -16777216 (0xFF000000) becomes opaque
        /// black.
        /// </summary>
        public override void LoadFromRow(DataRowView RowView)
        {
            base.LoadFromRow(RowView);
            // Number and name are taken from the StyleNo and StyleName columns, which overwrite
            // whatever base.LoadFromRow set for them.
            No = (int)RowView["StyleNo"];
            Name = (string)RowView["StyleName"];
            UseForeColor = (bool)RowView["UseForeColor"];
            ForeColor = Color.FromArgb((int)RowView["ForeColor"]);
            UseBackColor = (bool)RowView["UseBackColor"];
            BackColor = Color.FromArgb((int)RowView["BackColor"]);
            UseBackColor2 = (bool)RowView["UseBackColor2"];
            BackColor2 = Color.FromArgb((int)RowView["BackColor2"]);
            UseBorderColor = (bool)RowView["UseBorderColor"];
            BorderColor = Color.FromArgb((int)RowView["BorderColor"]);
            UseHAlignment = (bool)RowView["UseHAlignment"];
            HAlignment = (CHorzAlignment)(byte)RowView["HAlignment"];
            UseVAlignment = (bool)RowView["UseVAlignment"];
            VAlignment = (CVertAlignment)(byte)RowView["VAlignment"];
            UseWordWrap = (bool)RowView["UseWordWrap"];
            WordWrap = (CWordWrap)(byte)RowView["WordWrap"];
            UseFont = (bool)RowView["UseFont"];
            // The Font column holds XML text that is deserialized into a new CFont. An empty
            // string leaves the current Font untouched rather than setting it to null. If the
            // result is not a CFont, the as cast sets Font to null.
            if (!String.IsNullOrEmpty((string)RowView["Font"]))
                Font = CXmlSerializer.DeSerialize(new CFont(), (string)RowView["Font"]) as CFont;
        }

    }
}
