/*
 * Pairs a ChapterMd5 string with an integer offset and four other strings; the empty constructor
 * leaves every string null and offset zero until assigned.
 */
namespace YouBook
{
    public class similarChapter
    {
        public string ChapterMd5 { get; set; }

        public int offset { get; set; }

        public string cmdExt { get; set; }

        public string urlExt { get; set; }

        public string sourceExt { get; set; }

        public string chapterNameExt { get; set; }

        public similarChapter()
        {
        }
    }
}
