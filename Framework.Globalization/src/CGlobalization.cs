/*
 * Static helpers shared by the globalization code: a list of language keys whose order matches the
 * CLanguage enum, tables of language names, conversions between keys and enum values, folding of
 * Turkish letters to ASCII, and setting the current thread's culture and UI culture. The last two
 * helpers parse a stored string through CMultiCulturalText. They return either the entry for the
 * current UI culture or the entry with an empty name.
 */
using System;
using Framework.Serialization;
using System.Xml.Serialization;
using System.Threading;
using System.Globalization;

namespace Framework.Globalization
{
    public enum CLanguage { Turkish, English, German, French, Spanish, Italian, Russian };

    public static class CGlobalization
    {
        /// <summary>
        /// Index i must name the same language as CLanguage value i, because both GetLanguage
        /// overloads convert by position.
        /// </summary>
        public static string[] Languages = new string[] { "TURKISH", "ENGLISH", "GERMAN", "FRENCH", "SPANISH", "ITALIAN", "RUSSIAN" };

        /// <summary>
        /// Rows follow CLanguage order. Within a row, each column gives that language's name in the
        /// language at the same position, so row 0 reads Türkçe, Turkish, Türkisch. Empty cells
        /// hold no text.
        /// </summary>
        public static string[][] LanguageTexts = new string[][] {
                new string[] { "Türkçe", "Turkish", "Türkisch", "", "", "", "ЋЎАВДЏИП" },
                new string[] { "İngilizce", "English", "Englisch", "", "", "", "ЋЎАВДЏИП" },
                new string[] { "Almanca", "German", "Deutsch", "", "", "", "ЋЎАВДЏИП" },
                new string[] { "Fransızca", "French", "", "", "", "", "ЋЎАВДЏИП" },
                new string[] { "İspanyolca", "Spanish", "", "", "", "", "ЋЎАВДЏИП" },
                new string[] { "İtalyanca", "Italian", "", "", "", "", "ЋЎАВДЏИП" },
                new string[] { "Rusça", "Russian", "Rusch", "", "", "", "ЋЎАВДЏИП" }
            };

        public static string[] LanguageTexts2 = new string[] { "Türkçe", "English", "Deutsch", "", "", "", "ЋЎАВДЏИП" };

        public static string RemoveAccelChar(string Value)
        {
            return Value.Replace("&", "");
        }

        public static string[] GetEmptyLanguageArray()
        {
            return new string[] { "", "", "" };
        }

        /// <summary>
        /// Picks one column from a jagged table, giving one result per row; rows too short for that
        /// column yield "". Example: GetLanguageArray(LanguageTexts, 1) returns the seven English
        /// names, from "Turkish" to "Russian".
        /// </summary>
        public static string[] GetLanguageArray(string[][] Value, int LanguageIndex)
        {
            string[] Result = new string[Value.Length];

            for (int Index = 0; Index < Value.Length; Index++)
                if (LanguageIndex < Value[Index].Length)
                    Result[Index] = Value[Index][LanguageIndex];
                else
                    Result[Index] = "";

            return Result;
        }

        /// <summary>
        /// The cast to int indexes Languages directly, so a CLanguage value outside 0 to 6 throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static string GetLanguage(CLanguage Value)
        {
            return Languages[(int)Value];
        }

        /// <summary>
        /// Keys are matched without regard to case, so "english" gives CLanguage.English. Any value
        /// not in Languages, null included, falls back to CLanguage.Turkish.
        /// </summary>
        public static CLanguage GetLanguage(string Value)
        {
            for (int Index = 0; Index < Languages.Length; Index++)
                if (String.Compare(Value, Languages[Index], StringComparison.InvariantCultureIgnoreCase) == 0)
                    return (CLanguage)Index;

            return CLanguage.Turkish;
        }

        /// <summary>
        /// Replaces only the six pairs of Turkish-specific letters and leaves every other character
        /// as it is; for example "Işık" becomes "Isik".
        /// </summary>
        public static string TurkishToInvariant(string Value)
        {
            return Value.Replace("ç", "c").Replace("Ç", "C").
                        Replace("ı", "i").Replace("İ", "I").
                        Replace("ğ", "g").Replace("Ğ", "G").
                        Replace("ö", "o").Replace("Ö", "O").
                        Replace("ü", "u").Replace("Ü", "U").
                        Replace("ş", "s").Replace("Ş", "S");
        }

        /// <summary>
        /// A neutral culture such as "de" is refused, leaving the thread unchanged and returning
        /// false. A specific culture such as "de-DE" is applied and returns true.
        /// </summary>
        public static bool SetCurrentCulture(CultureInfo Culture)
        {
            if (!Culture.IsNeutralCulture)
            {
                Thread.CurrentThread.CurrentCulture = Culture;
                return true;
            }
            return false;
        }

        public static void SetCurrentUICulture(CultureInfo Culture)
        {
            Thread.CurrentThread.CurrentUICulture = Culture;
        }

        /// <summary>
        /// Builds a temporary CMultiCulturalText from Value. A plain string comes back unchanged,
        /// while an XML list yields the text for the current UI culture, then its parent, then the
        /// unnamed entry, in that order.
        /// </summary>
        public static string GetCurrentCultureText(string Value)
        {
            return (new CMultiCulturalText(Value)).CurrentCultureText.Value;
        }

        public static string GetInvariantCultureText(string Value)
        {
            return (new CMultiCulturalText(Value)).InvariantText.Value;
        }
    }
}
