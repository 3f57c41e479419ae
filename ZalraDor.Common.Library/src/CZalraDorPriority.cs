/*
 * Holds a priority's name and numeric id.
 */
namespace ZalraDor.Common.Library {
    public class CZalraDorPriority {
        public string Name;
        public int Id;
    }
}
