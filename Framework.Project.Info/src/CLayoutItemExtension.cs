/*
 * Holds a layout item's caption text together with four expressions, and turns the whole set into
 * one string and back through Value. Writing Value goes through SetValue, which clears the text
 * and then either deserializes an XML string and copies the result into this instance with CopyTo,
 * or keeps the string as plain text. The expression properties are XmlIgnore, so XML reads and
 * writes pass through the Underlying* string properties, which convert with
 * CExpressionInfo.GetExpression and GetExpressionInfo. Expressions already set are left as they
 * are when a plain string is set.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.ComponentModel;
using Framework.Data;
using Framework.Globalization;
using Framework.Serialization;

namespace Framework.Project.Info
{
    /// <summary>
    /// Caption of a layout item. It is stored as plain text, or as serialized XML when any
    /// expression is set.
    /// </summary>
    public class CLayoutItemExtension
    {
        /// <summary>
        /// The check ignores all spaces, so a value that has spaces inside the tags still matches.
        /// Value must not be null.
        /// </summary>
        public static bool IsLayoutItemExtension(String Value)
        {
            // Only the start of the string is checked, so a value that passes can still fail later
            // in DeSerialize; for example "< CLayoutItemExtension > <CulturalText" becomes
            // "<CLayoutItemExtension><CulturalText" and matches.
            return Value.Trim().Replace(" ", "").StartsWith("<CLayoutItemExtension><CulturalText");
        }

        /// <summary>
        /// Created here so that the Value getter, SetValue and CopyTo can use CulturalText without
        /// a null check; the CulturalText setter takes whatever instance it is given.
        /// </summary>
        protected CMultiCulturalText FCulturalText = new CMultiCulturalText();
        /// <summary>
        /// Each expression starts as CExpressionInfo.Empty, and HasExpression decides whether it
        /// counts, so a new instance reads back as plain text.
        /// </summary>
        protected CExpressionInfo FCaptionExpression = CExpressionInfo.Empty;
        protected CExpressionInfo FEnabledExpression = CExpressionInfo.Empty;
        protected CExpressionInfo FVisibleExpression = CExpressionInfo.Empty;
        protected CExpressionInfo FCaptionVisibleExpression = CExpressionInfo.Empty;

        public CLayoutItemExtension() : base()
        {
        }

        /// <summary>
        /// The given text object is stored by reference, so later changes to it show in this
        /// extension.
        /// </summary>
        public CLayoutItemExtension(CMultiCulturalText CulturalText) : this()
        {
            this.CulturalText = CulturalText;
        }

        /// <summary>
        /// Going through SetValue means the string may be either a plain caption or a serialized
        /// extension.
        /// </summary>
        public CLayoutItemExtension(String Value) : this()
        {
            this.Value = Value;
        }

        public CMultiCulturalText CulturalText
        {
            get { return FCulturalText; }
            set { FCulturalText = value; }
        }

        [XmlIgnore]
        public CExpressionInfo CaptionExpression
        {
            get { return FCaptionExpression; }
            set { FCaptionExpression = value; }
        }

        public bool HasCaptionExpression
        {
            get { return CExpressionInfo.HasExpression(CaptionExpression); }
        }

        /// <summary>
        /// This string form is what XmlSerializer writes for the CExpressionInfo property, which is
        /// marked XmlIgnore.
        /// </summary>
        [XmlElement("CaptionExpression")]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public String UnderlyingCaptionExpression
        {
            get { return CExpressionInfo.GetExpression(CaptionExpression); ; }
            // The current field is passed in with the new text, and the result replaces the field.
            set { FCaptionExpression = CExpressionInfo.GetExpressionInfo(FCaptionExpression, value); ; }
        }

        [XmlIgnore]
        public CExpressionInfo EnabledExpression
        {
            get { return FEnabledExpression; }
            set { FEnabledExpression = value; }
        }

        public bool HasEnabledExpression
        {
            get { return CExpressionInfo.HasExpression(EnabledExpression); }
        }

        
        /// <summary>
        /// The element names fix the XML tags that Value writes and SetValue reads back, so
        /// renaming one stops stored captions from loading that expression.
        /// </summary>
        [XmlElement("EnabledExpression")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public String UnderlyingEnabledExpression
        {
            get { return CExpressionInfo.GetExpression(EnabledExpression); }
            set { FEnabledExpression = CExpressionInfo.GetExpressionInfo(FEnabledExpression, value); }
        }

        [XmlIgnore]
        public CExpressionInfo VisibleExpression
        {
            get { return FVisibleExpression; }
            set { FVisibleExpression = value; }
        }

        public bool HasVisibleExpression
        {
            get { return CExpressionInfo.HasExpression(VisibleExpression); }
        }

        
        [XmlElement("VisibleExpression")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public String UnderlyingVisibleExpression
        {
            get { return CExpressionInfo.GetExpression(VisibleExpression); }
            set { FVisibleExpression = CExpressionInfo.GetExpressionInfo(FVisibleExpression, value); }
        }

        [XmlIgnore]
        public CExpressionInfo CaptionVisibleExpression
        {
            get { return FCaptionVisibleExpression; }
            set { FCaptionVisibleExpression = value; }
        }

        public bool HasCaptionVisibleExpression
        {
            get { return CExpressionInfo.HasExpression(CaptionVisibleExpression); }
        }

        [XmlElement("CaptionVisibleExpression")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public String UnderlyingCaptionVisibleExpression
        {
            get { return CExpressionInfo.GetExpression(CaptionVisibleExpression); }
            set { FCaptionVisibleExpression = CExpressionInfo.GetExpressionInfo(FCaptionVisibleExpression, value); }
        }

        [XmlIgnore]
        public String Value
        {
            // With no expressions the plain text is returned, so the value can be read back as a
            // caption.
            get
            {
                // For example, with only VisibleExpression set the getter returns the full XML;
                // with no expression it returns just the caption, such as "Customer".
                if (HasCaptionExpression || HasEnabledExpression || HasVisibleExpression || HasCaptionVisibleExpression)
                    return CXmlSerializer.Serialize(this);
                else
                    return CulturalText.Value;
            }
            set
            {
                // The success flag from SetValue is dropped here.
                SetValue(value);
            }
        }

        /// <summary>
        /// All four expressions on the target are overwritten; the target is returned so the call
        /// can be chained.
        /// </summary>
        public CLayoutItemExtension CopyTo(CLayoutItemExtension Value)
        {
            // Only the text's Value is carried over, into the target's existing text object, which
            // must not be null.
            Value.CulturalText.Value = CulturalText.Value;
            Value.CaptionExpression = CExpressionInfo.CopyIfNotNullOrEmpty(CaptionExpression);
            Value.EnabledExpression = CExpressionInfo.CopyIfNotNullOrEmpty(EnabledExpression);
            Value.VisibleExpression = CExpressionInfo.CopyIfNotNullOrEmpty(VisibleExpression);
            Value.CaptionVisibleExpression = CExpressionInfo.CopyIfNotNullOrEmpty(CaptionVisibleExpression);
            return Value;
        }

        /// <summary>
        /// Returns true only if the value was read as a serialized extension. If deserialization
        /// gives null, the raw string is kept as the text.
        /// </summary>
        public bool SetValue(String Value)
        {
            // Clearing first means a null or empty string leaves an empty caption and gives false.
            CulturalText.Clear();
            if (!String.IsNullOrEmpty(Value))
            {
                if (IsLayoutItemExtension(Value))
                {
                    CLayoutItemExtension iLayoutItemExtension = CXmlSerializer.DeSerialize(typeof(CLayoutItemExtension), Value) as CLayoutItemExtension;
                    if (iLayoutItemExtension != null)
                    {
                        // The values are copied in rather than replacing this object, so callers
                        // holding this instance see the change.
                        iLayoutItemExtension.CopyTo(this);
                        return true;
                    }
                    // A string that looks like an extension but does not deserialize is kept word
                    // for word as the caption.
                    CulturalText.Value = Value;
                }
                else
                 CulturalText.Value = Value;
            }
            return false;
        }
    }
}
