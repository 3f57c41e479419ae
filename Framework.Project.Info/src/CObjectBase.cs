/*
 * A chain of base classes, from CObjectBase through CNumberedObject, CCaptionedObject and
 * CNamedObject to CExplanationedObject, where each level adds one piece of identity (number,
 * caption, name, explanation). InternalToString is overridden down the chain and falls back to the
 * parent when the level's own value is empty. CopyTo is an overload per level rather than an
 * override: each one calls the parent overload first, then copies its own field, and returns the
 * target so calls can be chained.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Framework.Globalization;

namespace Framework.Project.Info
{
    public class CObjectBase : IObjectBase
    {
        public string GetTypeNamePrefix()
        {
            return CProjectInfoHelper.GetTypeNamePrefix(this);
        }

        public virtual string InternalToString()
        {
            // Empty at the root; subclasses supply the real text.
            return "";
        }
        public override string ToString()
        {
            return CProjectInfoHelper.GetObjectToString(this);
        }
        /// <summary>
        /// Calls object.ToString non-virtually, so it gives the type's full name even though
        /// ToString is overridden here.
        /// </summary>
        public string BaseToString()
        {
            return base.ToString();
        }
    }

    public abstract class CNumberedObject : CObjectBase, INumberedObject
    {
        public virtual int No { get; set; }

        public override string InternalToString()
        {
            return No.ToString();
        }

        public CNumberedObject CopyTo(CNumberedObject Value)
        {
            Value.No = No;
            return Value;
        }

        /// <summary>
        /// Empty hook; subclasses that fill themselves from a data row override it.
        /// </summary>
        public virtual void LoadFromRow(DataRowView RowView)
        {
        }
    }

    public abstract class CCaptionedObject : CNumberedObject, ICaptionedObject
    {
        protected CMultiCulturalText FCulturalCaptions = new CMultiCulturalText();

        public virtual Framework.Globalization.CMultiCulturalText CulturalCaptions
        {
            get { return FCulturalCaptions; }
        }

        public virtual String Caption
        {
            // Reads and writes only the current culture's entry, while CopyTo copies
            // CulturalCaptions.Value.
            get { return CulturalCaptions.CurrentCultureText.Value; }
            set { CulturalCaptions.CurrentCultureText.Value = value; }
        }

        /// <summary>
        /// Returns the caption when it is set, otherwise the number. For example, caption "Total"
        /// with No 3 gives "Total", and an empty caption gives "3".
        /// </summary>
        public override string InternalToString()
        {
            if (!String.IsNullOrEmpty(Caption))
                return Caption;
            else
                return base.InternalToString();
        }

        public String GetIdentifier(Boolean WithNail)
        {
            // With caption "Sales", WithNail true and debug mode off, this gives "'Sales'". In
            // debug mode, ToString() and " - " are put in front.
            return (Framework.Utils.CUtils.DebugMode ? ToString() + " - " : "") + (WithNail ? "'" : "") + Caption + (WithNail ? "'" : "");
        }

        public String GetIdentifier()
        {
            return GetIdentifier(true);
        }

        public CCaptionedObject CopyTo(CCaptionedObject Value)
        {
            base.CopyTo(Value);
            Value.CulturalCaptions.Value = CulturalCaptions.Value;
            return Value;
        }
    }

    public abstract class CNamedObject : CCaptionedObject, INamedObject
    {
        private string FName;
        public CNamedObject()
        {
            Name = "";
        }

        public virtual string Name
        {
            get { return FName; }
            set { FName = value; }
        }

        public virtual String GetUniqueName()
        {
            // For example, Name "Grid" gives "Grid_" followed by this instance's hash code.
            return Name + "_" + GetHashCode();
        }

        /// <summary>
        /// A non-empty name takes precedence over the caption and the number.
        /// </summary>
        public override string InternalToString()
        {
            if (!String.IsNullOrEmpty(Name))
                return Name;
            else
                return base.InternalToString();
        }

        public CNamedObject CopyTo(CNamedObject Value)
        {
            base.CopyTo(Value);
            Value.Name = Name;
            return Value;
        }
    }

    public class CExplanationedObject : CNamedObject, IExplanationedObject
    {
        protected CMultiCulturalText FCulturalExplanations = new CMultiCulturalText();

        public CMultiCulturalText CulturalExplanations
        {
            get { return FCulturalExplanations; }
        }

        public virtual String Explanation
        {
            get { return CulturalExplanations.CurrentCultureText.Value; }
            set { CulturalExplanations.CurrentCultureText.Value = value; }
        }

        public CExplanationedObject CopyTo(CExplanationedObject Value)
        {
            base.CopyTo(Value);
            Value.CulturalExplanations.Value = CulturalExplanations.Value;
            return Value;
        }
    }
}
