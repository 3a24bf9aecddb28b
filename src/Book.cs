/*
 * Holds book data as settable string and number properties with no logic of its own, so a Book is
 * only a data holder; BookInfo and searchResult carry it.
 */
namespace YouBook
{
    public class Book
    {
        public string BookKey { get; set; }

        public string book { get; set; }

        public string author { get; set; }

        public string type { get; set; }

        public string desc { get; set; }

        public string url { get; set; }

        public string chapter { get; set; }

        public string chapterurl { get; set; }

        public string chaptermd5 { get; set; }

        public int chaptercid { get; set; }

        public string site { get; set; }

        public string date { get; set; }

        public int chapterNum { get; set; }

        public string id { get; set; }

        public string BookMd5 { get; set; }

        public int LocationIndex { get; set; }

        public int sourceNum { get; set; }

        public string nameMD5 { get; set; }

        public string authorMD5 { get; set; }

        public string status { get; set; }

        public string picurl { get; set; }

        public int lastRead { get; set; }

        public long lastReadTime { get; set; }

        /// <summary>
        /// The empty constructor sets nothing, so every string property starts as null and every
        /// int or long property starts as zero until a caller assigns it.
        /// </summary>
        public Book()
        {
        }
    }
}
