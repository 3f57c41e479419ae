/*
 * Holds one text together with the culture name it belongs to, and is serialized to XML under the
 * root element Value. The name is turned into a CultureInfo each time Culture is read. ToString
 * builds a short label from whichever of the two strings are set.
 */
using System;
using Framework.Serialization;
using System.Xml.Serialization;
using System.Globalization;

namespace Framework.Globalization
{
    [XmlRootAttribute("Value")]
    public class CCulturalText
    {
        protected string FName = "";
        protected string FValue = "";

        public CCulturalText() { }

        public CCulturalText(string Name, string Value)
        {
            this.Name = Name;
            this.Value = Value;
        }

        public string Name
        {
            get
            {
                return FName;
            }
            set
            {
                FName = value;
            }
        }

        public string Value
        {
            get
            {
                return FValue;
            }
            set
            {
                FValue = value;
            }
        }

        /// <summary>
        /// Resolved on every read: an empty Name gives the invariant culture, while a name
        /// CultureInfo does not know makes GetCultureInfo throw CultureNotFoundException.
        /// </summary>
        public CultureInfo Culture
        {
            get
            {
                return CultureInfo.GetCultureInfo(Name);
            }
        }

        /// <summary>
        /// Example: Name "de-DE" and Value "Hallo" give "de-DE - Hallo". If only one is non-blank,
        /// that one is returned alone, and with both blank the result comes from object.ToString.
        /// </summary>
        public override string ToString()
        {
            if (!String.IsNullOrWhiteSpace(Name) && !String.IsNullOrWhiteSpace(Value))
                return String.Join(" - ", new String[] { Name, Value });
            else if (!String.IsNullOrWhiteSpace(Name))
                return Name;
            else if (!String.IsNullOrWhiteSpace(Value))
                return Value;
            else
                return base.ToString();

        }
    }
}
