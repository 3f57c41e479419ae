/*
 * Groups a status id, a priority id and a ticket type id into one result.
 */
using ZalraDor.Staff.MailParser.Library;

namespace ZalraDor.Common.Library {
    public class CZalraDorMailQueueResult {
        public int StatusId;
        public int PriorityId;
        public int TicketTypeId;
    }
}
