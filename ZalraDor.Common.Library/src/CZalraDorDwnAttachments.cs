/*
 * Describes one downloadable file along with the download entry and category it belongs to. It
 * also carries the date the file was added and a size already held as text rather than as a
 * number.
 */
using System;

namespace ZalraDor.Common.Library 
{
    public class CZalraDorDwnAttachments 
    {
        public int RowId;
        public int DwnId;
        public string DwnTitle;
        public int DwnCategoryId;
        public string DwnCategoryTitle;
        public string FileName;
        public string FileSizeForDislay;
        public string FileType;
        public DateTime AddedDate;
    }
}
