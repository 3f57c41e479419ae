/*
 * Holds the six settings needed to build a System.Drawing.Font: family name, size, style, unit,
 * charset and vertical flag, each starting from a field default. It keeps plain values rather than
 * a Font object. ToFont builds a new Font from them on each call, and Height does the same before
 * disposing it. The Font constructor copies the six values out, and Copy and CopyTo copy them into
 * another CFont.
 */
using System;
using System.Drawing;

namespace Framework.Utils
{
    public class CFont
    {
        public CFont()
        {
        }

        public CFont(Font Font)
            : this()
        {
            Name = Font.FontFamily.Name;
            Unit = Font.Unit;
            Size = Font.Size;
            Style = Font.Style;
            GdiCharSet = Font.GdiCharSet;
            GdiVerticalFont = Font.GdiVerticalFont;
        }

        public CFont(String Name, float Size, FontStyle Style, GraphicsUnit Unit, Byte GdiCharSet,
                     Boolean GdiVerticalFont) : this()
        {
            this.Name = Name;
            this.Unit = Unit;
            this.Size = Size;
            this.Style = Style;
            this.GdiCharSet = GdiCharSet;
            this.GdiVerticalFont = GdiVerticalFont;
        }

        /// <summary>
        /// Unit, charset and vertical flag keep their field defaults here and in the two-argument
        /// constructor.
        /// </summary>
        public CFont(String Name, float Size, FontStyle Style)
            : this()
        {
            this.Name = Name;
            this.Size = Size;
            this.Style = Style;
        }

        public CFont(String Name, float Size)
            : this()
        {
            this.Name = Name;
            this.Size = Size;
        }

        protected string FName = "Microsoft Sans Serif";

        public String Name
        {
            get { return FName; }
            set { FName = value; }
        }

        protected float FSize = 8.25f;

        public float Size
        {
            get { return FSize; }
            set { FSize = value; }
        }

        protected FontStyle FStyle = FontStyle.Regular;

        public FontStyle Style
        {
            get { return FStyle; }
            set { FStyle = value; }
        }

        protected GraphicsUnit FUnit = GraphicsUnit.Point;

        public GraphicsUnit Unit
        {
            get { return FUnit; }
            set { FUnit = value; }
        }

        protected Byte FGdiCharSet = 162;

        public Byte GdiCharSet
        {
            get { return FGdiCharSet; }
            set { FGdiCharSet = value; }
        }

        protected Boolean FGdiVerticalFont = false;

        public Boolean GdiVerticalFont
        {
            get { return FGdiVerticalFont; }
            set { FGdiVerticalFont = value; }
        }

        /// <summary>
        /// Builds and disposes a temporary Font on every read to get its line height.
        /// </summary>
        public int Height
        {
            get
            {
                using (Font LFont = ToFont())
                    return LFont.Height;
            }
        }

        /// <summary>
        /// Returns a new Font on every call, which the caller owns and must dispose.
        /// </summary>
        public Font ToFont()
        {
            return new Font(Name, Size, Style, Unit, GdiCharSet, GdiVerticalFont);
        }

        /// <summary>
        /// Size uses the current culture, and unit, charset and vertical flag are left out, so this
        /// text does not match CConversion's Font string form.
        /// </summary>
        public override string ToString()
        {
            return Name + ", " + Size + ", " + Style;
        }

        public CFont Copy()
        {
            return CopyTo(new CFont());
        }

        /// <summary>
        /// Overwrites all six settings on Value and returns it, which lets Copy chain from a fresh
        /// instance.
        /// </summary>
        public CFont CopyTo(CFont Value)
        {
            Value.Name = Name;
            Value.Size = Size;
            Value.Style = Style;
            Value.Unit = Unit;
            Value.GdiCharSet = GdiCharSet;
            Value.GdiVerticalFont = GdiVerticalFont;

            return Value;
        }
    }
}
