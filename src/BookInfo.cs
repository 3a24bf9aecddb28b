/*
 * Groups one Book with a list of Chapter values and three strings; the empty constructor leaves
 * all five properties null until assigned.
 */
using System.Collections.Generic;
namespace YouBook
{
    public class BookInfo
    {
        public string update { get; set; }

        public string status { get; set; }

        public string type { get; set; }

        public List<Chapter> chapter { get; set; }

        public Book book { get; set; }

        public BookInfo()
        {
        }
    }
}
