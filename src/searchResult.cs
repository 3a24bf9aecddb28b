/*
 * Holds a list of Book values alongside four integer fields; the empty constructor leaves the list
 * null and the integers zero until assigned.
 */
using System.Collections.Generic;
namespace YouBook
{
    public class searchResult
    {
        public int pagetotal { get; set; }

        public int pagesize { get; set; }

        public int pagenum { get; set; }

        public int totalnum { get; set; }

        public List<Book> list { get; set; }

        public searchResult()
        {
        }
    }
}
