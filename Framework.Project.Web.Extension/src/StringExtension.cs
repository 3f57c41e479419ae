using System;
using System.Text;

namespace Framework.Project.Web.Extension
{
    public static class StringExtension
    {
        /// <summary>
        /// Apply Extension method to string.
        /// </summary>
        /// <param name="StartIndex">String array start length.</param>
        /// <param name="JoinChar">Join char.</param>
        /// <returns>Splitted string</returns>
        public static string Split(this string Str, int StartIndex, string JoinChar)
        {
            StringBuilder strBuilder = new StringBuilder();
            string returnStr = "";

            if (String.IsNullOrEmpty(Str))
                return returnStr;

            // Every character of JoinChar is a separator on its own, but the parts are joined back
            // with the whole JoinChar string.
            string[] str = Str.Split(JoinChar.ToCharArray());

            // Example: "a,b,c" with StartIndex 1 and "," gives "b,c"; a StartIndex past the last
            // part gives "".
            for (int i = StartIndex; i < str.Length; i++)
            {
                strBuilder.Append(str[i]);
                strBuilder.Append(JoinChar);
            }

            returnStr = strBuilder.ToString();
            // Drops the JoinChar left after the last part; when nothing was appended, the builder
            // is empty and the check is false.
            if (returnStr.Length >= JoinChar.Length)
                returnStr = returnStr.Remove(returnStr.Length - JoinChar.Length, JoinChar.Length);
            strBuilder = null;

            return returnStr;
        }

        /// <summary>
        /// Apply Extension method to string.
        /// </summary>
        /// <param name="StartIndex">String Array Start Index.</param>
        /// <param name="Length">String Split Length.</param>
        /// <param name="JoinChar">Join Char.</param>
        /// <returns>Splitted string</returns>
        public static string Split(this string Str, int StartIndex, int Length, string JoinChar)
        {
            StringBuilder strBuilder = new StringBuilder();
            string returnStr = "";

            if (String.IsNullOrEmpty(Str))
                return returnStr;

            string[] str = Str.Split(JoinChar.ToCharArray());

            // Throws IndexOutOfRange when StartIndex + Length goes past the number of parts.
            for (long i = StartIndex; i < StartIndex + Length; i++)
            {
                strBuilder.Append(str[i]);
                strBuilder.Append(JoinChar);
            }

            returnStr = strBuilder.ToString();
            if (returnStr.Length >= JoinChar.Length)
                returnStr = returnStr.Remove(returnStr.Length - JoinChar.Length, JoinChar.Length);
            strBuilder = null;

            return returnStr;
        }

        /// <summary>
        /// Apply Extension method to string.
        /// </summary>
        /// <param name="strBuilder">Reusable StringBuilder object.</param>
        /// <param name="subStr">Sub string to be deleted.</param>
        /// <returns>Remaning String</returns>
        public static string RemoveSubStr(this string Str, StringBuilder strBuilder, string subStr)
        {
            string RemainingString = "";

            // When a null builder is passed, a new empty builder is used.
            if (strBuilder == null)
                strBuilder = new StringBuilder();
            else
                strBuilder.Clear();

            /*Reset builder*/
            strBuilder.Append(Str);
            // Removes every occurrence, not only the first.
            strBuilder.Replace(subStr, "");
            RemainingString = strBuilder.ToString();

            return RemainingString;
        }

        /// <summary>
        /// Apply Extension method to string.
        /// </summary>
        /// <param name="strBuilder">Reusable StringBuilder object.</param>
        /// <param name="subStrStart">Sub string to be search start.</param>
        /// <param name="subStrEnd">Sub string to be search end.</param>
        /// <returns>Needed String</returns>
        public static string GetSubStr(this string Str, StringBuilder strBuilder,
            string subStrStart, string subStrEnd)
        {
            if (strBuilder == null)
                strBuilder = new StringBuilder(Str);
            else
                strBuilder.Clear();

            /*Reset Builder*/
            strBuilder.Append(Str);

            // The end marker is searched from the start marker's position, so start and end may
            // overlap when they share text.
            int bodyStrtIndex = Str.IndexOf(subStrStart);

            if (bodyStrtIndex == -1)
                return "";

            int bodyEndIndex = Str.IndexOf(subStrEnd, bodyStrtIndex);

            if (bodyEndIndex == -1)
                return "";

            // The result keeps both markers. Example: "x<b>y</b>z" with "<b>" and "</b>" gives
            // "<b>y</b>".
            long Length = (bodyEndIndex + subStrEnd.Length) - bodyStrtIndex;
            char[] bodyBuilder = new char[Length];

            strBuilder.CopyTo(bodyStrtIndex, bodyBuilder, 0, bodyEndIndex + subStrEnd.Length - bodyStrtIndex);

            return new string(bodyBuilder);
        }

        /// <summary>
        /// Apply Extension method to string.
        /// </summary>
        /// <param name="strBuilder">Reusable StringBuilder object.</param>
        /// <param name="subString">Sub string to be search till.</param>
        /// <returns>Needed String</returns>
        public static string GetSubStr(this string Str, StringBuilder strBuilder, string subString)
        {
            // A null builder is seeded with Str and then given Str again; the copy below only
            // reads from index 0, so the result is unaffected.
            if (strBuilder == null)
                strBuilder = new StringBuilder(Str);
            else
                strBuilder.Clear();

            /*Reset Builder*/
            strBuilder.Append(Str);

            // Returns the text before the first occurrence of subString, or the whole string when
            // there is none.
            int End = Str.IndexOf(subString);

            if (End == -1)
                return Str;

            char[] body = new char[End];
            strBuilder.CopyTo(0, body, 0, End);

            return new string(body);

        }

        /// <summary>
        /// Apply Extension method to string.
        /// </summary>
        /// <param name="strBuilder">Reusable StringBuilder object.</param>
        /// <param name="StartIndex">Start Index.</param>
        /// <param name="Count">Count.</param>
        /// <returns>Needed String</returns>
        public static string GetSubStr(this string Str, StringBuilder strBuilder, int StartIndex, int Count)
        {
            if (strBuilder == null)
                strBuilder = new StringBuilder(Str);
            else
                strBuilder.Clear();

            strBuilder.Append(Str);

            // Only Count is checked; StartIndex + Count past the end still throws from CopyTo.
            if (Count > Str.Length)
                return Str;

            char[] body = new char[Count];

            strBuilder.CopyTo(StartIndex, body, 0, Count);

            return new string(body);
        }

        /// <summary>
        /// Apply Extension method to string.
        /// </summary>
        /// <param name="subStr">Sub String Start.</param>
        /// <param name="insertStr">String to be inserted.</param>
        /// <returns>Return Modified String</returns>
        public static string InsertBeforeSubStr(this string Str, string subStr, string insertStr)
        {
            // Inserts before the first occurrence only; Str is returned unchanged when subStr is
            // absent.
            int index = Str.IndexOf(subStr);

            if (index == -1)
                return Str;

            return Str.Insert(index, insertStr);
        }

        /// <summary>
        /// Apply Extension method to string.
        /// Divides and removes substring and gives back remaining and sub-stringed.
        /// </summary>
        /// <param name="subStrStart">Sub string to be search start.</param>
        /// <param name="subStrEnd">Sub string to be search end.</param>
        /// <param name="remainingString">Remaing String Left.</param>
        /// <param name="subStringTotal">Bunch of removed substring</param>
        public static void RemoveSubStrRecursive(this string Str, string subStrStart,
            string subStrEnd, out string remainingString, out string subStringTotal)
        {
            bool subStrExists = false;
            StringBuilder strBuilder = new StringBuilder();

            remainingString = Str;

            StringBuilder strBuilder2 = new StringBuilder();

            string sStr = "";

            // Each pass takes the first start-to-end block and removes every identical copy of it,
            // until no block is found; both markers must be non-empty, or an empty match never
            // ends the loop.
            do
            {
                sStr = GetSubStr(remainingString, strBuilder2, subStrStart, subStrEnd);

                if (sStr != "")
                {
                    subStrExists = true;
                    strBuilder.Append(sStr);
                    remainingString = RemoveSubStr(remainingString, strBuilder2, sStr);
                }
                else
                    subStrExists = false;
            }
            while (subStrExists);

            subStringTotal = strBuilder.ToString();
            strBuilder.Clear();
            strBuilder = null;
            strBuilder2.Clear();
            strBuilder2 = null;
        }

        /// <summary>
        /// Apply Extension method to string.
        /// </summary>
        /// <param name="subStrStart">Sub string to be search start.</param>
        /// <param name="subStrEnd">Sub string to be search end.</param>
        /// <param name="remainingString">Remaing String Left.</param>
        /// <param name="subStringTotal">Bunch of removed substring</param>
        public static void RemoveSubStrRecursive(this string Str, StringBuilder strBuilder, string subStrStart,
            string subStrEnd, out string remainingString, out string subStringTotal)
        {
            bool subStrExists = false;

            if (strBuilder == null)
                strBuilder = new StringBuilder();

            StringBuilder strBuilder2 = new StringBuilder();

            // The caller's builder is cleared first so it collects only this call's blocks, and it
            // is cleared again at the end after the total is read.
            strBuilder.Clear();
            remainingString = Str;

            string sStr = "";

            do
            {
                sStr = GetSubStr(remainingString, strBuilder2, subStrStart, subStrEnd);

                if (sStr != "")
                {
                    subStrExists = true;
                    strBuilder.Append(sStr);
                    remainingString = RemoveSubStr(remainingString, strBuilder2, sStr);
                }
                else
                    subStrExists = false;
            }
            while (subStrExists);

            subStringTotal = strBuilder.ToString();
            strBuilder.Clear();
            strBuilder2.Clear();
            strBuilder2 = null;
        }

        /// <summary>
        /// Apply Extension method to string.
        /// Throws Exception on failure. (Not recomendable).
        /// </summary>
        /// <param name="strBuilder">Reusable StringBuilder object.</param>
        /// <param name="startIndex">Start Index (Not recomended).</param>
        /// <param name="EndIndex">End Index.</param>
        public static string CopyTo2(this string strMaster, StringBuilder strBuilder, int startIndex, int EndIndex)
        {
            string returnStr = "";
            int index;

            if (strBuilder == null)
                strBuilder = new StringBuilder();
            else
                strBuilder.Clear();

            // With no catch, an out-of-range index still throws; the finally only fills a local
            // that is then lost.
            try
            {
                for (index = startIndex; index < EndIndex; index++)
                    strBuilder.Append(strMaster[index]);
            }
            finally
            {
                returnStr = strBuilder.ToString();
            }

            return returnStr;
        }

        /// <summary>
        /// Apply Extension method to string.
        /// Throws Exception on failure. (Not recomendable).
        /// </summary>
        /// <param name="startIndex">Start Index (Not recomended).</param>
        /// <param name="EndIndex">End Index.</param>
        public static string CopyTo2(this string strMaster, int startIndex, int EndIndex)
        {
            string returnString = "";

            StringBuilder strBuilder = new StringBuilder();

            int index;

            // Only EndIndex is clamped; a negative startIndex still throws.
            if (EndIndex > strMaster.Length)
                EndIndex = strMaster.Length;

            try
            {
                for (index = startIndex; index < EndIndex; index++)
                    strBuilder.Append(strMaster[index]);
            }
            finally
            {
                returnString = strBuilder.ToString();
                strBuilder.Clear();
                strBuilder = null;
            }

            return returnString;
        }
    }
}
