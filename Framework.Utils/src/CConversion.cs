/*
 * Static conversion helpers that turn strings and objects into typed values and format values back
 * into strings. Each ToX parser wraps one framework conversion and swallows every exception,
 * returning a fixed default (0, false, DateTime.MinValue, an empty Guid, a 0.0 Version, null or a
 * fallback font), so a failed parse looks the same as a parsed default. Names ending in IC use the
 * invariant culture, and the rest use the current culture. The Decimal, Single and Double ToString
 * overloads read the public static format fields at the end of the class, which every caller
 * shares. ToString(Font) writes the semicolon form that ToFont reads back.
 */
using System;
using System.Drawing;
using System.Globalization;

namespace Framework.Utils
{
    public static class CConversion
    {
        #region Helper methods

        public static String ToString(Int32 Value)
        {
            return Value.ToString();
        }

        /// <summary>
        /// Uses CurrencyFormat, which has no decimal places, so 1234.56 becomes "1,235" under a
        /// culture with comma grouping. The field is read on each call, so changing it changes all
        /// later output.
        /// </summary>
        public static String ToString(Decimal Value)
        {
            return String.Format("{0:" + CurrencyFormat + "}", Value);
        }

        /// <summary>
        /// Gives invariant text such as "1234.56", with no grouping, which ToDecimalIC parses back
        /// unchanged.
        /// </summary>
        public static String ToStringIC(Decimal Value)
        {
            return Value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// ForeignCurrencyFormat keeps four decimals, so 1234.5 gives "1,234.5000" under a
        /// comma-grouping culture.
        /// </summary>
        public static String ToForeignCurrencyString(Decimal Value)
        {
            return String.Format("{0:" + ForeignCurrencyFormat + "}", Value);
        }

        /// <summary>
        /// With the default FloatFormat "##0.00" the text always has two decimals and at least one
        /// integer digit: 0.5 gives "0.50" and 3.14159 gives "3.14".
        /// </summary>
        public static String ToString(Single Value)
        {
            return String.Format("{0:" + FloatFormat + "}", Value);
        }

        public static String ToStringIC(Single Value)
        {
            return Value.ToString(CultureInfo.InvariantCulture);
        }

        public static String ToString(Double Value)
        {
            return String.Format("{0:" + DoubleFormat + "}", Value);
        }

        public static String ToStringIC(Double Value)
        {
            return Value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Writes a Boolean as "1" or "0" rather than "True"/"False". ToBoolean(Object) reads this
        /// form back.
        /// </summary>
        public static String ToString(Boolean Value)
        {
            return Convert.ToString(Convert.ToInt32(Value));
        }

        /// <summary>
        /// Joins six fields with ';' in this order: family name, size in invariant culture, style,
        /// unit, charset and vertical flag, for example "name;9.75;Bold, Italic;Point;1;False".
        /// ToFont expects exactly this order.
        /// </summary>
        public static String ToString(Font Value)
        {
            return Value.FontFamily.Name + ";" + Value.Size.ToString(CultureInfo.InvariantCulture) + ";" + Value.Style + ";" +
                   Value.Unit + ";" + Value.GdiCharSet + ";" + Value.GdiVerticalFont;
        }

        #endregion

        #region ToX methods

        public static Byte ToByte(String Value)
        {
            // Uses the current culture. A null string gives 0, and text that is outside 0–255 or
            // is not numeric is caught and also gives 0.
            try
            {
                return Convert.ToByte(Value);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// The Object overloads accept anything IConvertible, such as a boxed Int64 or a string. A
        /// value out of range for Int16, such as 40000, falls into the catch and gives 0.
        /// </summary>
        public static Int16 ToShort(Object Value)
        {
            try
            {
                return Convert.ToInt16(Value);
            }
            catch
            {
                return 0;
            }
        }

        public static UInt16 ToUShort(Object Value)
        {
            try
            {
                return Convert.ToUInt16(Value);
            }
            catch
            {
                return 0;
            }
        }

        public static Int32 ToInt(Boolean Value)
        {
            try
            {
                return Convert.ToInt32(Value);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// A null string converts to 0, and text that is not numeric, such as "12a", is caught and
        /// also gives 0, so callers can't tell these cases from a real 0.
        /// </summary>
        public static Int32 ToInt(String Value)
        {
            try
            {
                return Convert.ToInt32(Value);
            }
            catch
            {
                return 0;
            }
        }

        public static Int32 ToInt(Object Value)
        {
            try
            {
                return Convert.ToInt32(Value);
            }
            catch
            {
                return 0;
            }
        }

        public static UInt32 ToUInt(Object Value)
        {
            try
            {
                return Convert.ToUInt32(Value);
            }
            catch
            {
                return 0;
            }
        }

        public static Int64 ToLong(String Value)
        {
            try
            {
                return Convert.ToInt64(Value);
            }
            catch
            {
                return 0;
            }
        }

        public static UInt64 ToULong(String Value)
        {
            try
            {
                return Convert.ToUInt64(Value);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Converts through Int32 first, so any nonzero number or numeric string is true, and "0"
        /// or null is false. Text like "True" fails the Int32 step and returns false. A
        /// string-typed argument binds to the String overload below instead of this one.
        /// </summary>
        public static Boolean ToBoolean(Object Value)
        {
            try
            {
                return Convert.ToBoolean(Convert.ToInt32(Value));
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Accepts only "True"/"False" in any case, with surrounding whitespace allowed. Text such
        /// as "1" throws inside and gives false.
        /// </summary>
        public static Boolean ToBoolean(String Value)
        {
            try
            {
                return Convert.ToBoolean(Value);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Parses as Double in the current culture and then narrows to Single, so digits beyond
        /// Single precision are dropped.
        /// </summary>
        public static Single ToFloat(String Value)
        {
            try
            {
                return (Single) Convert.ToDouble(Value);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Reads the dot-decimal text written by ToStringIC(Single).
        /// </summary>
        public static Single ToFloatIC(String Value)
        {
            try
            {
                return Convert.ToSingle(Value, CultureInfo.InvariantCulture);
            }
            catch
            {
                return 0;
            }
        }

        public static Double ToDouble(String Value)
        {
            try
            {
                return Convert.ToDouble(Value);
            }
            catch
            {
                return 0;
            }
        }

        public static Double ToDoubleIC(String Value)
        {
            try
            {
                return Convert.ToDouble(Value, CultureInfo.InvariantCulture);
            }
            catch
            {
                return 0;
            }
        }

        public static Decimal ToDecimal(String Value)
        {
            try
            {
                return Convert.ToDecimal(Value);
            }
            catch
            {
                return 0;
            }
        }

        public static Decimal ToDecimalIC(String Value)
        {
            try
            {
                return Convert.ToDecimal(Value, CultureInfo.InvariantCulture);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Math.Round on decimals rounds midpoints to even by default: 2.345 at 2 digits gives
        /// 2.34, and 2.355 gives 2.36. Unlike the parsers, a digit count outside 0–28 throws
        /// instead of being caught.
        /// </summary>
        public static Decimal ToRoundedDecimal(Decimal Value, int DecimalDigitCount)
        {
            return Math.Round(Value, DecimalDigitCount);
        }

        /// <summary>
        /// On failure this returns DateTime.MinValue, which acts as the no-date result.
        /// </summary>
        public static DateTime ToDateTime(String Value)
        {
            try
            {
                return Convert.ToDateTime(Value);
            }
            catch
            {
                return DateTime.MinValue;
            }
        }

        public static DateTime ToDateTimeIC(String Value)
        {
            try
            {
                return Convert.ToDateTime(Value, CultureInfo.InvariantCulture);
            }
            catch
            {
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// Needs two to four dot-separated parts, such as "1.2.3". Anything else returns Version
        /// 0.0.
        /// </summary>
        public static Version ToVersion(String Value)
        {
            try
            {
                return new Version(Value);
            }
            catch
            {
                return new Version();
            }
        }

        public static Guid ToGuid(String Value)
        {
            try
            {
                return new Guid(Value);
            }
            catch
            {
                return Guid.Empty;
            }
        }

        /// <summary>
        /// Matches names case-insensitively, and numeric text is also accepted. It returns a boxed
        /// enum that the caller must cast, or null on any failure, including a null Type.
        /// </summary>
        public static object ToEnum(string Value, Type Type)
        {
            try
            {
                return Enum.Parse(Type, Value, true);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Reverses ToString(Font). The size field is invariant, the style may be a comma list such
        /// as "Bold, Italic", the charset byte uses the current culture, and the last field must be
        /// "True" or "False". A missing field, null input or bad part returns an 8-point fallback
        /// font. Each call creates a new Font that the caller must dispose.
        /// </summary>
        public static Font ToFont(String Value)
        {
            try
            {
                String[] StringArray = Value.Split(';');

                return new Font(StringArray[0], float.Parse(StringArray[1], CultureInfo.InvariantCulture),
                                (FontStyle) Enum.Parse(typeof (FontStyle), StringArray[2], true),
                                (GraphicsUnit) Enum.Parse(typeof (GraphicsUnit), StringArray[3], true),
                                Byte.Parse(StringArray[4]), Boolean.Parse(StringArray[5]));
            }
            catch
            {
                return new Font("Microsoft Sans Serif", 8.0f);
            }
        }

        #endregion

        #region ChangeType methods

        /// <summary>
        /// Returns null on failure even when Type is a value type, so a null result means the
        /// conversion failed. Value must implement IConvertible unless it already has that type.
        /// </summary>
        public static Object ChangeType(Object Value, Type Type, IFormatProvider Provider)
        {
            try
            {
                return Convert.ChangeType(Value, Type, Provider);
            }
            catch
            {
                return null;
            }
        }

        public static Object ChangeType(Object Value, Type Type)
        {
            return ChangeType(Value, Type, CultureInfo.CurrentCulture);
        }

        public static Object ChangeTypeInvariant(Object Value, Type Type)
        {
            return ChangeType(Value, Type, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Answers only for primitive types. It returns true when both types map to the same
        /// TypeCode or the pair appears in the source's list below, and false otherwise. Decimal
        /// and String are not primitive, so any pair involving them is false, and Double and
        /// Boolean have no list and only match themselves. For example, Int16 to Int32 is true,
        /// Int32 to Int16 is false, and Byte to Char is true.
        /// </summary>
        public static Boolean CanConvertFrom(Type Source, Type Dest)
        {
            if (Source.IsPrimitive && Dest.IsPrimitive)
            {
                TypeCode SourceCode = Type.GetTypeCode(Source);
                TypeCode DestCode = Type.GetTypeCode(Dest);

                if (SourceCode == DestCode)
                {
                    return true;
                }

                if (SourceCode == TypeCode.Char)
                    switch (DestCode)
                    {
                        case TypeCode.UInt16:
                        case TypeCode.UInt32:
                        case TypeCode.Int32:
                        case TypeCode.UInt64:
                        case TypeCode.Int64:
                        case TypeCode.Single:
                        case TypeCode.Double:
                            return true;
                        default:
                            return false;
                    }

                if (SourceCode == TypeCode.Byte)
                    switch (DestCode)
                    {
                        case TypeCode.Char:
                        case TypeCode.UInt16:
                        case TypeCode.Int16:
                        case TypeCode.UInt32:
                        case TypeCode.Int32:
                        case TypeCode.UInt64:
                        case TypeCode.Int64:
                        case TypeCode.Single:
                        case TypeCode.Double:
                            return true;
                        default:
                            return false;
                    }

                if (SourceCode == TypeCode.SByte)
                    switch (DestCode)
                    {
                        case TypeCode.Int16:
                        case TypeCode.Int32:
                        case TypeCode.Int64:
                        case TypeCode.Single:
                        case TypeCode.Double:
                            return true;
                        default:
                            return false;
                    }

                if (SourceCode == TypeCode.UInt16)
                    switch (DestCode)
                    {
                        case TypeCode.UInt32:
                        case TypeCode.Int32:
                        case TypeCode.UInt64:
                        case TypeCode.Int64:
                        case TypeCode.Single:
                        case TypeCode.Double:
                            return true;
                        default:
                            return false;
                    }

                if (SourceCode == TypeCode.Int16)
                    switch (DestCode)
                    {
                        case TypeCode.Int32:
                        case TypeCode.Int64:
                        case TypeCode.Single:
                        case TypeCode.Double:
                            return true;
                        default:
                            return false;
                    }

                if (SourceCode == TypeCode.UInt32)
                    switch (DestCode)
                    {
                        case TypeCode.UInt64:
                        case TypeCode.Int64:
                        case TypeCode.Single:
                        case TypeCode.Double:
                            return true;
                        default:
                            return false;
                    }

                if (SourceCode == TypeCode.Int32)
                    switch (DestCode)
                    {
                        case TypeCode.Int64:
                        case TypeCode.Single:
                        case TypeCode.Double:
                            return true;
                        default:
                            return false;
                    }

                if (SourceCode == TypeCode.UInt64)
                    switch (DestCode)
                    {
                        case TypeCode.Single:
                        case TypeCode.Double:
                            return true;
                        default:
                            return false;
                    }

                if (SourceCode == TypeCode.Int64)
                    switch (DestCode)
                    {
                        case TypeCode.Single:
                        case TypeCode.Double:
                            return true;
                        default:
                            return false;
                    }

                if (SourceCode == TypeCode.Single)
                    switch (DestCode)
                    {
                        case TypeCode.Double:
                            return true;
                        default:
                            return false;
                    }
            }

            return false;
        }

        #endregion

        #region IsNumeric methods

        /// <summary>
        /// Any '+' anywhere rejects the text before parsing. Otherwise the text is numeric if it
        /// parses as Decimal with the provider, so "1,234.5" passes under the invariant culture,
        /// while "1e5" and values beyond the Decimal range fail. A null string throws on IndexOf
        /// and is caught, giving false.
        /// </summary>
        public static Boolean IsNumeric(String Value, IFormatProvider Provider)
        {
            try
            {
                if (Value.IndexOf("+") != -1)
                {
                    return false;
                }

                Convert.ToDecimal(Value, Provider);

                return true;
            }
            catch
            {
                return false;
            }
        }

        public static Boolean IsNumeric(String Value)
        {
            return IsNumeric(Value, CultureInfo.CurrentCulture);
        }

        public static Boolean IsNumericInvariant(String Value)
        {
            return IsNumeric(Value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Uses exact type comparisons against the eleven built-in numeric types, so nullable types
        /// such as int? and enum types give false.
        /// </summary>
        public static Boolean IsNumericType(Type Type)
        {
            return Type == typeof (Byte) ||
                   Type == typeof (SByte) ||
                   Type == typeof (Int16) ||
                   Type == typeof (UInt16) ||
                   Type == typeof (Int32) ||
                   Type == typeof (UInt32) ||
                   Type == typeof (Int64) ||
                   Type == typeof (UInt64) ||
                   Type == typeof (Single) ||
                   Type == typeof (Double) ||
                   Type == typeof (Decimal);
        }

        #endregion

        #region ToText method

        /// <summary>
        /// Spells the integer part of Value in Turkish words, working in groups of three digits.
        /// Tracing 1250: "1250" is padded to "001250"; the low group 250 gives "İkiYüzElli", and
        /// the next group 001 gives "BirBin", which is shortened to "Bin", so the result is "Bin
        /// İkiYüzElli". Zero produces only empty groups and ends as "Sıfır".
        /// </summary>
        public static String ToText(Decimal Value)
        {
            String[] digits = new[] {"", "Bir", "İki", "Üç", "Dört", "Beş", "Altı", "Yedi", "Sekiz", "Dokuz"};

            String[] tens = new[] {"", "On", "Yirmi", "Otuz", "Kırk", "Elli", "Altmış", "Yetmiş", "Seksen", "Doksan"};

            String[] grps = new[] {"", "Bin", "Milyon", "Milyar", "Trilyon", "Katrilyon", "Kentrilyon"};

            String zeroes = "Sıfır";

            String hundreds = "Yüz";

            String result = "";

            string Digits = ((Decimal) Math.Floor(Value)).ToString();

            // Counts three-digit groups, rounding up, so 4 digits give 2 groups.
            int Groups = Digits.Length/3;

            if (Digits.Length%3 > 0)
            {
                Groups++;
            }

            // Left-pads with zeros so every group has exactly three digits.
            Digits = new string('0', Groups*3 - Digits.Length) + Digits;

            // Walks from the rightmost (lowest-order) group upward. Group i gets the scale word
            // grps[Groups - i - 1], so the rightmost group gets none.
            for (int i = Groups - 1; i >= 0; i--)
            {
                string str = "";

                str = digits[ToInt(Digits[i*3 + 2].ToString())] + str;
                str = tens[ToInt(Digits[i*3 + 1].ToString())] + str;

                // A hundreds digit of 1 is spoken as just "Yüz", without "Bir".
                if (Digits[i*3] == '1')
                {
                    str = hundreds + str;
                }
                else
                    if (Digits[i*3] > '1')
                    {
                        str = digits[ToInt(Digits[i*3].ToString())] + hundreds + str;
                    }

                // An all-zero group stays empty and gets no scale word.
                if (!string.IsNullOrEmpty(str))
                {
                    str = str + grps[Groups - i - 1];
                }

                // Applies the same rule to thousands: exactly one thousand reads "Bin", not
                // "BirBin".
                if (str == digits[1] + grps[1])
                {
                    str = grps[1];
                }

                // Prepending puts each higher group in front of the lower ones already built.
                result = " " + str + result;
            }

            result = result.Trim();

            if (string.IsNullOrEmpty(result))
            {
                result = zeroes;
            }

            return result;
        }

        #endregion

        #region Variables

        /// <summary>
        /// These format strings are shared and writable, and the ToString overloads read them on
        /// every call, so changing one affects all later formatting in the process.
        /// </summary>
        public static String ForeignCurrencyFormat = "#,##0.0000";

        public static String CurrencyFormat = "#,##0";

        public static String DoubleFormat = "##0.00";

        public static String FloatFormat = "##0.00";

        #endregion
    }
}
