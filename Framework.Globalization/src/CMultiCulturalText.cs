/*
 * Keeps one text in several cultures as a list of name and text pairs, and converts the whole list
 * to and from a single string. SetValue, reached through the Value setter and the string
 * constructor, reads either serialized XML or a plain string; a plain string is stored under the
 * empty name that InvariantText uses. The Value getter reverses this and returns plain text when
 * only that entry remains. Lookups by name ignore case, and the string indexer creates a missing
 * entry with empty text, so plain reads can add entries that RemoveUnNeccessaryItems later drops.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Globalization;
using Framework.Serialization;

namespace Framework.Globalization
{
    [XmlRootAttribute("List")]
    public class CMultiCulturalText : List<CCulturalText>
    {
        public static bool IsMultiCulturalText(string Value)
        {
            // Only surrounding white space and inner spaces are removed. The text must therefore
            // start with these tags with at most spaces between them, and a line break between
            // them makes the test fail.
            return Value.Trim().Replace(" ", "").StartsWith("<List><CCulturalText><Name");
        }

        public CMultiCulturalText() { }

        public CMultiCulturalText(string Value)
        {
            this.Value = Value;
        }

        [XmlIgnore]
        public string Value
        {
            get
            {
                // Reading has a side effect: entries whose text is null or empty are removed from
                // this list before the result is chosen.
                RemoveUnNeccessaryItems();
                if (Count == 0)
                    return "";
                // A lone entry with an empty name comes back as plain text, so a non-empty plain
                // string given to SetValue reads back unchanged. Any other content is serialized
                // with CXmlSerializer.
                if ((Count == 1) && (Exists("")))
                    return InvariantText.Value;
                else
                    return CXmlSerializer.Serialize(this);
            }
            set
            {
                SetValue(value);
            }
        }

        /// <summary>
        /// Never returns null. A name with no entry gets a new entry with empty text appended, so
        /// even a read can change Count.
        /// </summary>
        public CCulturalText this[string Name]
        {
            get
            {
                CCulturalText Result = GetByName(Name);
                if (Result == null)
                {
                    Result = new CCulturalText();
                    Result.Name = Name;
                    this.Add(Result);
                }
                return Result;
            }
            set
            {
                // The entry is found by value.Name, not by the indexer argument, and only
                // value.Value is copied into it. A null value removes the entry under Name; the
                // getter first creates that entry if it is missing, so the net effect is then no
                // change.
                if (value != null)
                    this[value.Name].Value = value.Value;
                else
                    Remove(this[Name]);
            }
        }

        public CCulturalText this[CultureInfo Culture]
        {
            get
            {
                // Keyed by the full culture name, so "de-DE" and "de" are separate entries.
                return this[Culture.Name];
            }
            set
            {
                this[Culture.Name] = value;
            }
        }

        public CCulturalText InvariantText
        {
            get
            {
                return this[""];
            }
        }

        public CCulturalText CurrentCultureText
        {
            get
            {
                // Example with UI culture de-AT: an entry named de-AT wins, else one named de,
                // else the empty-named entry, which is created if absent. The parent check skips a
                // parent with an empty name, which is the invariant culture; that case still ends
                // at InvariantText.
                CCulturalText Result = GetByName(CultureInfo.CurrentUICulture.Name);

                if ((Result == null) && (!String.IsNullOrEmpty(CultureInfo.CurrentUICulture.Parent.Name)))
                    Result = GetByName(CultureInfo.CurrentUICulture.Parent.Name);

                if (Result != null)
                    return Result;

                return InvariantText;
            }
        }

        public void RemoveUnNeccessaryItems()
        {
            // Walks from the end so that RemoveAt never shifts an entry that is still to be
            // visited.
            for (int Index = Count - 1; Index >= 0; Index--)
                if (String.IsNullOrEmpty(this[Index].Value))
                    RemoveAt(Index);
        }

        public bool SetValue(string Value)
        {
            // The list is emptied first, so a null or empty Value leaves no entries and returns
            // false.
            Clear();

            if (!String.IsNullOrEmpty(Value))
                if (IsMultiCulturalText(Value))
                {
                    // If deserializing yields no CMultiCulturalText, the whole string falls back
                    // to being the unnamed entry and false is returned.
                    CMultiCulturalText MultiCulturalText = CXmlSerializer.DeSerialize(typeof(CMultiCulturalText), Value) as CMultiCulturalText;

                    if (MultiCulturalText != null)
                    {
                        // Only a parsed list returns true, and its empty entries are dropped
                        // before they are copied in.
                        MultiCulturalText.RemoveUnNeccessaryItems();
                        this.AddRange(MultiCulturalText);
                        return true;
                    }
                    else
                        InvariantText.Value = Value;
                }
                else 
                    InvariantText.Value = Value;
            return false;
        }

        /// <summary>
        /// Returns the first entry in list order whose name matches ignoring case, or null. Any
        /// later duplicates are never reached.
        /// </summary>
        public CCulturalText GetByName(string Name)
        {
            foreach (CCulturalText CulturalText in this)
                if (String.Compare(CulturalText.Name, Name, StringComparison.InvariantCultureIgnoreCase) == 0)
                    return CulturalText;

            return null;
        }
        public bool Exists(string Name)
        {
            return (GetByName(Name) != null);
        }
    }
}
