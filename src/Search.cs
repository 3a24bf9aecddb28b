/*
 * Runs a keyword book search page by page and pushes the results to the search form. Page 1 is
 * fetched on the calling thread. Up to realPageCount pages in total are then queued on a
 * ThreadHelp worker set, with thread_find_callback and on_all_search_thread_finish passed as its
 * callbacks. Every page's result goes through the same filtering before it reaches the form's
 * setList. booksCount holds the running total that the finishing notice reports.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading;
using System.Linq;
using System.Windows.Forms;
using Amib.Threading;
using System.Web.Script.Serialization;
namespace YouBook
{
    public class Search
    {
        private int booksCount = 0;
        private int realPageCount = 5;
        private FormSearch form;
        public ThreadHelp Workers = null;
        public Search(FormSearch form)
        {
            this.form = form;
        }
        private List<Book> getRealBookList(List<Book> list)
        {
            List<Book> res = new List<Book>();
            if (list.Count > 0)
            {
                // Only books that have both an id and a BookMd5 are kept.
                res = list.FindAll(b => !string.IsNullOrEmpty(b.id) && !string.IsNullOrEmpty(b.BookMd5));
                res.ForEach(b =>
                    {
                        // The pattern removes every '0' character, and the result is then cut to
                        // two characters, so "0102" becomes "12" and "1234" becomes "12".
                        b.type = Regex.Replace(b.type, @"0*", "").Trim();
                        if (b.type.Length > 2)  
                        {
                            b.type = b.type.Substring(0, 2);
                        }
                    });
            }
            return res;
        }

        private void thread_find_callback(object b)
        {
            searchResult searchObj = (searchResult)b;
            List<Book> bookList = getRealBookList(searchObj.list);
            // Adds this page's kept count to the total, which is reset at the start of each
            // search.
            Interlocked.Exchange(ref booksCount, booksCount + bookList.Count);
            InvokeHelper.Invoke(form, "setList", new object[] { bookList });
        }

        private void on_all_search_thread_finish(object b)
        {
            InvokeHelper.Set(form.loading, "Visible", false);
            string notice = "";
            // When nothing was found, the notice stays empty.
            if (booksCount > 0)
            {
                notice = "网络搜索结束！共找到" + booksCount + "条书籍信息，赶快去下载吧！";
            }
            Utils.setBar(true, notice, false, 0);
        }

        private searchResult thread_find(string keywords, int pageno)
        {
            if (Workers != null)
            {
                // The +1 counts the current call, so allCount 4 and finishedCount 1 give 100*2/5 =
                // 40 under integer division.
                int total = Workers.GetCount(Enum_Thread_Count.allCount) + 1;
                int finish = Workers.GetCount(Enum_Thread_Count.finishedCount) + 1;
                int progress = total > 1 ? 100 * finish / total : 0;
                Utils.setBar(true, "共" + total + "了", true, progress);
            }
            string url = String.Format(Utils.url_book_search, keywords, pageno);
            searchResult res = Utils.getJson<searchResult>(url);
            return res;
        }
        /// <summary>
        /// 根据关键字搜索书籍
        /// </summary>
        /// <param name="keywords"></param>
        public void searchByKeyWords(string keywords)
        {
            // A new search stops the previous worker set without waiting for it.
            if (Workers != null) { Workers.StopNoWait(); }  //一次性线程取消掉  以免产生资源占用

            Interlocked.Exchange(ref booksCount, 0);        // 把搜索结果条数清0  重新计算

            searchResult searchObj = thread_find(keywords, 1); // 第一次查询
            if (searchObj != null)
            {
                thread_find_callback(searchObj);

                // 确定最大页数
                int realPageCount = this.realPageCount;
                // Caps the page count, so a pagetotal of 3 gives 3 and a pagetotal of 12 gives 5.
                if (searchObj.pagetotal < realPageCount)
                {
                    realPageCount = searchObj.pagetotal;
                }
                if (realPageCount > 1)  //如果不止1页
                {
                    Workers = new ThreadHelp(thread_find_callback, on_all_search_thread_finish, null, 1);
                    for (int i = 2; i <= realPageCount; i++)
                    {
                        Workers.QueueWorkItem(thread_find, keywords, i);
                    }
                    Workers.Start();
                }
                else
                {
                    // Only one page exists, so finishing is signalled directly with no workers.
                    on_all_search_thread_finish(null);
                }
            }
            else
            {
                // A failed first request still clears the loading state.
                on_all_search_thread_finish(null);
            }
        }
    }
}
