/*
 * Holds one knowledge base article with its subject, content, category id and title, and the date
 * it was added.
 */
using System;

namespace ZalraDor.Common.Library {
    public class CZalraDorKnowledgeBase  {
        public int ArticleId;
        public string ArticleSubject;
        public int CategoryId;
        public string CategoryTitle;
        public string Content;
        public DateTime AddedDate;
    }
}
