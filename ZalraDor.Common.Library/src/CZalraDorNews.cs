/*
 * Holds one news item: its id, subject, content and the date it was added.
 */
using System;

namespace ZalraDor.Common.Library {
    public class CZalraDorNews {
        public int NewsId;
        public string NewsSubject;       
        public string Content;
        public DateTime AddedDate;
    }
}
