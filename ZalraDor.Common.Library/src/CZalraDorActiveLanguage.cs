/*
 * Describes the active language, which defaults to English with id 1 and culture code en-US.
 */
namespace ZalraDor.Common.Library {
    public class CZalraDorActiveLanguage {

     public int LanguageId = 1;
     public string LanguageTitle = "English";
     public string CultureCode = "en-US";

    }
}
