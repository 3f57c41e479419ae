/*
 * Holds a user's name and numeric id, plus a count that starts at zero.
 */
namespace ZalraDor.Common.Library {
    public class CZalraDorActiveUser {
        public string Name;
        public int Id;
        public int Count = 0;
    }
}
