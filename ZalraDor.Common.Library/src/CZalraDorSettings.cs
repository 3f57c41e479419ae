/*
 * Holds general options with these defaults: overdue after 24 hours, random ticket ids, no copy
 * left on the server, and a removal value of 15 days.
 */
using System;

namespace ZalraDor.Common.Library 
{
    public class CZalraDorSettings 
    {
        public int OverdueHours = 24;
        public CZalraDorIdType TicketIDType = CZalraDorIdType.Random;
        public bool LeaveACopyOnServer = false;
        public int RemoveFromServerAfterXday = 15;
    }
}
