/*
 * Holds a character rule set and applies it to text in a fixed order: optional whitespace
 * trimming, then case folding in a given culture, then filtering against Characters as either a
 * whitelist or a blacklist. The four properties are plain settings that CorrectCharacters reads.
 * The overload without a culture uses the current thread culture.
 */
namespace Framework.Project.Info
{
    public class CCharacterSetInfo : CExplanationedObject
    {
        protected CCharacterType FCharacterType = CCharacterType.None;
        protected string FCharacters = "";
        protected System.Windows.Forms.CharacterCasing FCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
        protected CTruncateType FTruncateType = CTruncateType.None;

        public CCharacterSetInfo() : base() { }
        
        public CCharacterType CharacterType
        {
            get { return FCharacterType; }
            set { FCharacterType = value; }
        }

        public string Characters
        {
            get { return FCharacters; }
            set { FCharacters = value; }
        }

        public System.Windows.Forms.CharacterCasing CharacterCasing
        {
            get { return FCharacterCasing; }
            set { FCharacterCasing = value; }
        }

        public CTruncateType TruncateType
        {
            get { return FTruncateType; }
            set { FTruncateType = value; }
        }

        public string CorrectCharacters(System.Globalization.CultureInfo Culture, string Value)
        {
            // Null or empty input comes back unchanged, so null never reaches the trim or casing
            // calls.
            if (string.IsNullOrEmpty(Value)) return Value;
            if (TruncateType == CTruncateType.Right) Value = Value.TrimEnd();
            else if (TruncateType == CTruncateType.Left) Value = Value.TrimStart();
            else if (TruncateType == CTruncateType.RightAndLeft) Value = Value.Trim();
            // Casing runs before filtering, so in Acceptable mode the already folded character is
            // what gets checked against Characters.
            if (CharacterCasing == System.Windows.Forms.CharacterCasing.Upper) Value = Value.ToUpper(Culture);
            else if (CharacterCasing == System.Windows.Forms.CharacterCasing.Lower) Value = Value.ToLower(Culture);
            // With no character type, the trimmed and cased text is the result and nothing is
            // filtered.
            if (CharacterType == CCharacterType.None) return Value;
            string Result = "";
            foreach (char Ch in Value)
            {
                if (CharacterType == CCharacterType.Acceptable)
                {
                    // In Acceptable mode a character is kept if it is listed, or if its
                    // opposite-case form is listed, in which case the listed form is appended;
                    // e.g. Characters "ABC" with input "abx" yields "AB". Any other type works as
                    // a blacklist, keeping only unlisted characters.
                    if (Characters.IndexOf(Ch) != -1) Result += Ch;
                    else if (char.IsLower(Ch) && (Characters.IndexOf(char.ToUpper(Ch, Culture)) != -1)) Result += char.ToUpper(Ch, Culture);
                    else if (char.IsUpper(Ch) && (Characters.IndexOf(char.ToLower(Ch, Culture)) != -1)) Result += char.ToLower(Ch, Culture);
                }
                else if (Characters.IndexOf(Ch) == -1) Result += Ch;
            }
            return Result;
        }

        public string CorrectCharacters(string Value) { return CorrectCharacters(System.Threading.Thread.CurrentThread.CurrentCulture, Value); }
    }
}
