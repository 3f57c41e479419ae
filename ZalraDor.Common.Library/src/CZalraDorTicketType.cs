/*
 * Holds a ticket type's name and numeric id.
 */
namespace ZalraDor.Common.Library {
    public class CZalraDorTicketType {
        public string Name;
        public int Id;
    }
}
