/*
 * Holds a ticket user's name and numeric id.
 */
namespace ZalraDor.Common.Library {
    public class CZalraDorTicketUser {
        public string Name;
        public int Id;
    }
}
