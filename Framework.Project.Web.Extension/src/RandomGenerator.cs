/*
 * Builds random strings of a requested length from fixed character sets, taking each index from a
 * cryptographic random number generator. Each public Generate method gets a set from one of the
 * virtual Allowed methods and passes it to GenerateChar, which calls NextIndex once per character.
 * The instance holds one generator and one builder that every call clears and reuses, so one
 * instance should not serve concurrent calls. Calls after Dispose fail because the builder is
 * null.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace Framework.Project.Web.Extension
{
    public class RandomGenerator : IDisposable
    {
        private RandomNumberGenerator _random = null;
        private StringBuilder _strBuilder = null;

        public RandomGenerator()
        {
            _random = RandomNumberGenerator.Create();
	        _strBuilder = new StringBuilder();
        }

        ///<summary>
        ///Get Allowed Characters
        ///</summary>
        public virtual List<char> AllowedStringBigCharacters()
        {
            /*Char Table*/
            List<char> lstAllowedChar = new List<char>();

            //'Fill with A-Z
            for (char c = 'A'; c <= 'Z'; c++)
                lstAllowedChar.Add(c);

            // Removing 'O' leaves 25 upper-case letters, so each one is drawn with probability
            // 1/25.
            lstAllowedChar.Remove('O');

            return lstAllowedChar;
        }

        public virtual List<char> AllowedStringSmallCharacters()
        {
            /*Char Table*/
            List<char> lstAllowedChar = new List<char>();

            //'Fill with a-z
            for (char c = 'a'; c <= 'z'; c++)
                lstAllowedChar.Add(c);

            // Removing 'o' leaves 25 lower-case letters.
            lstAllowedChar.Remove('o');

            return lstAllowedChar;
        }

        public virtual List<char> AllowedStringMixedCharacters()
        {
            /*Char Table*/
            string allowedCharaterTot =
                @"AaBbCcDdEeFfGgHhIiJjKkLlMmNnOoPpQqRrSsTtUuVvWwXxYyZz";

            List<char> lstAllowedChar = new List<char>();

            for (int index = 0; index < allowedCharaterTot.Length - 1; index++)
                lstAllowedChar.Add(allowedCharaterTot[index]);

            return lstAllowedChar;
        }

        public virtual List<char> AllowedNumberCharacters()
        {
            /*Char Table*/
            List<char> lstAllowedChar = new List<char>();

            //'Fill with 0-9
            for (char c = '0'; c <= '9'; c++)
                lstAllowedChar.Add(c);

            // The ten digits give each position 10 choices, and leading zeros can occur, so the
            // result is a digit string rather than a number.
            return lstAllowedChar;
        }

        /// <summary>
        /// Charecters
        /// </summary>
        protected virtual string GenerateChar(int length, List<char> AllowedChar)
        {
            _strBuilder.Clear();

            /*StoreChartable As List*/
            List<char> lstAllowedChar = AllowedChar;

            // Each character is drawn independently and without bias for any list length, because
            // NextIndex rejects values that would favour some indexes; a length of zero or less
            // returns an empty string.
            for (int i = 0; i < length; i++)
                _strBuilder.Append(lstAllowedChar[NextIndex(lstAllowedChar.Count)]);

            return _strBuilder.ToString();
        }

        private int NextIndex(int maxValue)
        {
            byte[] buffer = new byte[4];
            // Largest multiple of maxValue that does not exceed uint.MaxValue. Values at or above
            // it are drawn again, so every remainder is equally likely. For maxValue 25,
            // uint.MaxValue % 25 is 20, so limit is 4294967275 and only the top 20 values are
            // rejected.
            uint limit = uint.MaxValue - (uint.MaxValue % (uint)maxValue);
            uint value;

            do
            {
                _random.GetBytes(buffer);
                value = BitConverter.ToUInt32(buffer, 0);
            }
            while (value >= limit);

            return (int)(value % (uint)maxValue);
        }

        /// <summary>
        /// Set Small Charecters Length.
        /// </summary>
        public string GenerateSmallCharString(int length)
        {
            /*CreateCharTabLe*/
            List<char> lstAllowedChar = AllowedStringSmallCharacters();

            return GenerateChar(length, lstAllowedChar);
        }

        public string GenerateBigCharString(int length)
        {
            /*CreateCharTabLe*/
            List<char> lstAllowedChar = AllowedStringBigCharacters();

            return GenerateChar(length, lstAllowedChar);
        }

        public string GenerateMixedCharString(int length)
        {
            /*CreateCharTabLe*/
            List<char> lstAllowedChar = AllowedStringMixedCharacters();

            return GenerateChar(length, lstAllowedChar);
        }

        public string GenerateNumber(int length)
        {
            /*CreateCharTabLe*/
            List<char> lstAllowedChar = AllowedNumberCharacters();

            return GenerateChar(length, lstAllowedChar);
        }

        public void Dispose()
        {
            _random = null;
            _strBuilder.Clear();
            _strBuilder = null;
        }
    }
}
