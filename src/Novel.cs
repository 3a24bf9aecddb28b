/*
 * Manages one online book identified by md. It fetches the book's chapter list from a web service
 * and keeps it as gzipped JSON in a per-book book.db, registers the book in the shared book list,
 * and downloads chapter text on a thread pool while reporting progress to the main form. Add and
 * Update both finish in downChapters, which splits pending chapters into single downloads and
 * batched runs. The completion callback rewrites book.db after each work item and advances the
 * shared progress counters. Chapter offsets are 1-based positions in the chapter list, and they
 * also name the chapter files on disk.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Amib.Threading;
using Newtonsoft.Json;
using YouBook.Properties;

namespace YouBook
{
    public class Novel
    {
        /// <summary>
        /// Identifier sent to the web service URLs; getBkey hashes it into the local key used for
        /// file paths.
        /// </summary>
        private string md;

        /// <summary>
        /// Replaced on every downChapters call; the previous pool is stopped without waiting for
        /// its work.
        /// </summary>
        public ThreadHelp threadPool;

        /// <summary>
        /// Number of chapters queued in the current downChapters run, used as the denominator of
        /// the progress percentage.
        /// </summary>
        private int down_total_num;

        /// <summary>
        /// Chapters finished so far in the current run; reset in downChapters and increased with
        /// Interlocked from pool threads in down_onComplete.
        /// </summary>
        private int down_completed_num;

        /// <summary>
        /// Handles of the work items queued by the latest downChapters call; their results are
        /// summed after WaitAll.
        /// </summary>
        private List<IWorkItemResult<DownResult>> workitems;

        // 各书 book.db 的读写共用此锁
        private static readonly object locker = new object();

        public Novel(string md)
        {
            this.md = md;
        }

        /// <summary>
        /// Returns whatever the service gave, including null or a result without chapters,
        /// untouched; otherwise each chapter is numbered by position, so the third chapter gets
        /// offset 3.
        /// </summary>
        public BookInfo getBookInfoOnline()
        {
            string url = String.Format(Utils.url_book_all, md);

            BookInfo bookinfo = Utils.getJson<BookInfo>(url);

            if (bookinfo == null || bookinfo.chapter == null)
            {
                return bookinfo;
            }
            List<Chapter> chapters = bookinfo.chapter;
            for (int i = 0; i < chapters.Count; i++)
            {
                Chapter c = chapters[i];
                c.offset = i + 1;
            }

            return bookinfo;
        }

        /// <summary>
        /// With no stored book or fewer than three stored chapters, the full list is fetched
        /// instead, and the key is recomputed locally. Otherwise the stored info is returned,
        /// extended only when the service reports update_more.
        /// </summary>
        public BookInfo getUpdateInfoOnline()
        {
            BookInfo bookinfo_update = null;
            BookInfo info = loadBookInfo();
            if (info.book == null || info.chapter.Count < 3)
            {
                bookinfo_update = getBookInfoOnline();
                bookinfo_update.book.BookKey = getBkey();
                return bookinfo_update;
            }
            // The last three stored chapters act as an anchor: their names and cmd values let the
            // service locate where the local list ends.
            List<Chapter> chapters = info.chapter.GetRange((info.chapter.Count - 3), 3);

            string url = String.Format(Utils.url_book_update, info.book.BookMd5, chapters[0].name, chapters[0].cmd, chapters[1].name, chapters[1].cmd, chapters[2].name, chapters[2].cmd);

            bookinfo_update = Utils.getJson<BookInfo>(url);
            if (bookinfo_update != null && bookinfo_update.update == Utils.update_more)
            {
                int count = info.chapter.Count;
                // Numbering continues after the stored list, e.g. 50 stored chapters and 2 new
                // ones give offsets 51 and 52.
                for (int i = 0; i < bookinfo_update.chapter.Count; i++)
                {
                    Chapter c = bookinfo_update.chapter[i];
                    c.offset = count + 1 + i;
                }
                info.chapter.AddRange(bookinfo_update.chapter);
                // Both counters become the new total, 52 in the example above.
                info.book.chaptercid = info.book.chapterNum = count + bookinfo_update.chapter.Count;
                info.book.chapter = bookinfo_update.chapter.Last().name;
                info.book.chapterurl = bookinfo_update.chapter.Last().url;
                info.book.date = DateTime.Now.Ticks.ToString();
                // Only the shared book list is rewritten here; the extended info reaches book.db
                // when down_onComplete saves it after downloads.
                List<Book> listbooks = BookList.loadBookList();
                int index = listbooks.FindIndex(b => b.BookMd5 == info.book.BookMd5);
                if (index >= 0)
                {
                    listbooks[index] = info.book;
                    BookList.saveBookList(listbooks);
                }
            }
            return info;
        }

        /// <summary>
        /// Returns the number of chapters downloaded. A book already in the list skips the list
        /// entry, book.db and cover, but its freshly fetched chapters are still passed to
        /// downChapters.
        /// </summary>
        public int Add()
        {
            int count = 0;
            BookInfo bookinfo = getBookInfoOnline();
            if(bookinfo != null && bookinfo.book != null && bookinfo.chapter != null)
            { 
                Book book = bookinfo.book;
                book.BookKey = getBkey();

                List<Book> list = BookList.loadBookList();
                if (BookList.isExists(md, list))
                {
                    Utils.setBar(true, Resources.status_update_book + book.book + " ...", false);
                }
                else
                {
                    // The date is stored as a tick count string.
                    book.date = DateTime.Now.Ticks.ToString();
                    list.Add(book);
                    BookList.saveBookList(list);
                    saveBookInfo(bookinfo);
                    Utils.setBar(true, Resources.status_add_book + book.book + " ...", false);
                    // The cover is written only after the book directory exists, which
                    // saveBookInfo just ensured.
                    Cover(book);
                    InvokeHelper.Invoke(Utils.form_main.formBooks, "loadBooks", null);
                }
                InvokeHelper.Invoke(Utils.form_main.formBooks, "loadBooks", null);
                count = downChapters(bookinfo);
                InvokeHelper.Invoke(Utils.form_main.formSearch, "RefreshList", null);
            }
            else
            {
                count = 0;
            }
            InvokeHelper.Invoke(Utils.form_main.formBooks, "setUpdateIcon", new object[] { md, false });
            InvokeHelper.Invoke(Utils.form_main.formBooks, "loadBooks", null);
            if (count <= 0)
            {
                // Falls back to md when the fetch gave no book name to show.
                Utils.setBar(true, Resources.status_add_nonew + (bookinfo != null && bookinfo.book != null ? bookinfo.book.book : md) + " ...", false);
            }
            else
            {
                Utils.setBar(true, Resources.status_add_count + bookinfo.book.book + " ... " + count.ToString() + Resources.status_newchapter_num, false);
            }
            return count;
        }

        /// <summary>
        /// Shows the update icon while running and clears it at the end. This relies on
        /// getUpdateInfoOnline returning info with a chapter list.
        /// </summary>
        public int Update()
        {
            int count = 0;

            InvokeHelper.Invoke(Utils.form_main.formBooks, "loadBooks", null);
            InvokeHelper.Invoke(Utils.form_main.formBooks, "setUpdateIcon", new object[] { md, true });

            BookInfo bookinfo = getUpdateInfoOnline();

            // Chapters whose down value is zero or negative are the ones not yet downloaded.
            List<Chapter> list = (from b in bookinfo.chapter where b.down <= 0 select b).ToList();
            if (list.Count > 0)
            {
                count = downChapters(bookinfo);
            }
            else
            {
                count = 0;
            }

            InvokeHelper.Invoke(Utils.form_main.formBooks, "setUpdateIcon", new object[] { md, false });
            InvokeHelper.Invoke(Utils.form_main.formBooks, "loadBooks", null);

            if (count <= 0)
            {
                Utils.setBar(true, Resources.status_update_nonew + bookinfo.book.book + " ...", false);
            }
            else
            {
                Utils.setBar(true, Resources.status_update_count + bookinfo.book.book + " ... " + count.ToString() + Resources.status_newchapter_num, false);
            }
            return count;
        }

        /// <summary>
        /// The local key is the MD5 of md, so the same book always maps to the same directory and
        /// files.
        /// </summary>
        public string getBkey()
        {
            return Utils.getMD5(md);
        }

        /// <summary>
        /// Does nothing if the cover file already exists. A failed download is replaced by the
        /// bundled cover image, so a file is always written.
        /// </summary>
        public void Cover(Book book)
        {
            string facefile = String.Format(Utils.Path_book_logo, book.BookKey);
            FileInfo Facefile = new FileInfo(facefile);
            if (!Facefile.Exists)
            {
                Image pic = Utils.getBookCover(book.picurl, 20);
                if (pic == null)
                {
                    pic = Resources.cover;
                }
                pic.Save(facefile);
                pic.Dispose();
            }
        }

        /// <summary>
        /// A missing book.db yields an empty BookInfo, which callers detect by its null book.
        /// </summary>
        public BookInfo loadBookInfo()
        {
            String bkey = getBkey();
            string dbfile = String.Format(Utils.Path_book_db, bkey);
            FileInfo Dbfile = new FileInfo(dbfile);
            BookInfo rtn_info = new BookInfo();
            if (Dbfile.Exists)
            {
                string GZipStr;
                lock (locker)
                {
                    // Only the file read is held under the lock; decompression and deserialization
                    // of the text run outside it.
                    GZipStr = Utils.UnGZip(File.ReadAllText(dbfile, Encoding.UTF8));
                }
                rtn_info = JsonConvert.DeserializeObject<BookInfo>(GZipStr);
            }
            return rtn_info;
        }

        public void saveBookInfo(BookInfo info)
        {
            // The directory is created before writing, because WriteAllText does not create
            // missing folders.
            DirectoryInfo directory = new DirectoryInfo(String.Format(Utils.Path_book, info.book.BookKey));
            if (!directory.Exists)
            {
                directory.Create();
            }
            string dbfile = String.Format(Utils.Path_book_db, info.book.BookKey);
            string str = Utils.GZip(JsonConvert.SerializeObject(info));
            lock (locker)
            {
                File.WriteAllText(dbfile, str, Encoding.UTF8);
            }
        }

        /// <summary>
        /// Registered both as the completion callback and as the third ThreadHelp callback. It does
        /// nothing if the book was removed during download. Otherwise it saves the whole info, so
        /// download marks set on the shared Chapter objects are persisted item by item. Percent
        /// example: total 10, two items of 2 and 3 chapters done gives 50.
        /// </summary>
        private void down_onComplete(object rtn_info)
        {
            DownResult d = (DownResult)rtn_info;
            if (BookList.isExists(d.info.book.BookMd5))
            {
                saveBookInfo(d.info);
                int c_count = d.chapters.Count;
                Interlocked.Add(ref down_completed_num, c_count);
                int percent = (100 * down_completed_num / down_total_num);
                Utils.setBar(true, Resources.status_progress_num + d.info.book.book + " ... ", true, percent);
            }
        }

        /// <summary>
        /// Tells apart a plain cancellation from one where the book has left the list; in the
        /// latter case the book view is reloaded.
        /// </summary>
        private void down_onCancel(object rtn_info)
        {
            DownResult d = (DownResult)rtn_info;
            if (BookList.isExists(d.info.book.BookMd5))
            {
                Utils.setBar(true, Resources.status_cancel + d.info.book.book + " ...", false);
            }
            else
            {
                InvokeHelper.Invoke(Utils.form_main.formBooks, "loadBooks", null);
                Utils.setBar(true, Resources.status_book_removed + d.info.book.book + " ...", false);
            }
        }

        /// <summary>
        /// Returns an empty string when the book is not in the list or the chapter file does not
        /// exist.
        /// </summary>
        public string loadChapterContent(string bkey, string offset)
        {
            string chapterfile = String.Format(Utils.Path_chapter, bkey, offset);
            FileInfo chapterFile = new FileInfo(chapterfile);
            string str = "";
            if (BookList.isExistsByKey(bkey))
            {
                if (chapterFile.Exists)
                {
                    str = Utils.UnGZip(File.ReadAllText(chapterfile, Encoding.UTF8));
                }
            }
            return str;
        }

        /// <summary>
        /// Writes nothing for a book no longer in the list, so late downloads do not recreate a
        /// removed book's folder.
        /// </summary>
        public void saveChapterContent(string bkey, string offset, string content)
        {
            if (BookList.isExistsByKey(bkey))
            {
                DirectoryInfo directory = new DirectoryInfo(String.Format(Utils.Path_book, bkey));
                if (!directory.Exists)
                {
                    directory.Create();
                }
                string chapterfile = String.Format(Utils.Path_chapter, bkey, offset);
                lock (chapterfile)
                {
                    File.WriteAllText(chapterfile, Utils.GZip(content), Encoding.UTF8);
                }
            }
        }

        /// <summary>
        /// Rotates the chapter through alternative sources using sNo, where 0 means the original.
        /// With two alternatives, sNo goes 0 to 1 using Judges[0], then 1 to 2 using Judges[1],
        /// then back to 0 using the original url. Returns true only when non-empty text was saved.
        /// book.db is then rewritten so the new sNo persists.
        /// </summary>
        public bool getSimilarChapter(Chapter chapter, BookInfo info)
        {
            bool rtn = false;
            string url = String.Format(Utils.url_similarChapter, md, chapter.cmd);

            List<similarChapter> Judges = Utils.getJson<List<similarChapter>>(url);
            if (Judges != null)
            {
                int count = Judges.Count;
                if (Judges != null && count > 0)
                {
                    string newmd = "";
                    string newurl = "";
                    if (chapter.sNo >= count)
                    {
                        chapter.sNo = 0;
                        newmd = info.book.BookMd5;
                        newurl = chapter.url;
                    }
                    else
                    {
                        chapter.sNo = chapter.sNo + 1;
                        similarChapter s = Judges[chapter.sNo - 1];
                        newmd = s.ChapterMd5;
                        newurl = s.urlExt;
                    }
                    if (!String.IsNullOrEmpty(newmd))
                    {
                        if (BookList.isExists(info.book.BookMd5))
                        {
                            url = String.Format(Utils.url_charpter, newmd, newurl);
                            string content = Utils.getString(url);
                            if (!String.IsNullOrEmpty(content.Trim()))
                            {
                                // The chapter title is removed from the text, as in downOne.
                                content = content.Replace(chapter.name, "");
                                saveChapterContent(info.book.BookKey, chapter.offset.ToString(), content);
                                saveBookInfo(info);
                                rtn = true;
                            }
                        }
                    }
                }
            }

            return rtn;
        }

        /// <summary>
        /// Walks the pending chapters in list order. Consecutive runs become batch requests
        /// anchored on three neighbouring chapters; isolated chapters are downloaded one by one.
        /// Returns 0 without any message when the book is not in the list. Returns the summed
        /// result count only if WaitAll succeeds.
        /// </summary>
        public int downChapters(BookInfo info)
        {
            List<Chapter> list = (from b in info.chapter where b.down <= 0 select b).ToList();
            List<Chapter> ls = new List<Chapter>();
            Enum_Direction direction = Enum_Direction.none;
            int count = 0;
            if (BookList.isExists(info.book.BookMd5))
            {
                if (list.Count > 0)
                {
                    workitems = new List<IWorkItemResult<DownResult>>();
                    if (threadPool != null)
                    {
                        threadPool.StopNoWait();
                    }
                    threadPool = new ThreadHelp(down_onComplete, down_onCancel, down_onComplete, 2);
                    Interlocked.Exchange(ref down_total_num, list.Count);
                    Interlocked.Exchange(ref down_completed_num, 0);
                    for (int i = 0; i < list.Count; i++)
                    {
                        Chapter b = list[i];
                        // o1 counts chapters before b and o2 chapters after it, e.g. offset 4 of
                        // 10 gives o1 = 3 and o2 = 6.
                        int o1 = b.offset - 1;
                        int o2 = info.chapter.Count - b.offset;
                        if (ls.Count > 0)
                        {
                            ls.Add(b);
                            Chapter next = null;
                            // The last chapter of the book has nothing after it, so no successor
                            // is looked up.
                            if (o2 > 0 && i + 1 < list.Count)
                            {
                                next = list[i + 1];
                            }
                            // A run is closed at its last pending chapter, at a gap, at 100
                            // chapters, or for a prev run when three or fewer chapters remain
                            // after b, since a prev run needs three chapters after it as anchor.
                            if (next == null || (next.offset - b.offset) > 1 || ls.Count >= 100 || (direction == Enum_Direction.prev && o2 <= 3))
                            {
                                // The batch gets its own copy because ls is cleared right after
                                // queueing.
                                Chapter[] ccl = new Chapter[ls.Count];
                                ls.CopyTo(ccl);
                                List<Chapter> ls_info = new List<Chapter>();
                                switch (direction)
                                {
                                    case Enum_Direction.prev:
                                        // Anchor is the three chapters after the run. Pending 1 to
                                        // 3 of 10 closes at b = 3, and GetRange(3, 3) takes
                                        // offsets 4, 5 and 6.
                                        ls_info = info.chapter.GetRange(b.offset, 3);
                                        workitems.Add(threadPool.QueueWorkItem(downMutilPre, ccl.ToList(), ls_info, info));
                                        break;
                                    case Enum_Direction.next:
                                        // Anchor is the three chapters before the run. Pending 6
                                        // and 7 of 10 gives GetRange(2, 3), which takes offsets 3,
                                        // 4 and 5.
                                        ls_info = info.chapter.GetRange(ls[0].offset - 4, 3);
                                        workitems.Add(threadPool.QueueWorkItem(downMutilNext, ccl.ToList(), ls_info, info));
                                        break;
                                }
                                ls.Clear();
                                direction = Enum_Direction.none;
                            }
                        }
                        else
                        {
                            // Fewer than three chapters precede b, so no backward anchor exists. A
                            // prev run starts only when more than three follow and the next
                            // pending chapter is adjacent; otherwise b is fetched alone.
                            if (o1 < 3)
                            {
                                if (o2 > 3)
                                {
                                    Chapter next = i + 1 < list.Count ? list[i + 1] : null;
                                    if (next != null && (next.offset - b.offset) == 1)
                                    {
                                        ls.Add(b);
                                        direction = Enum_Direction.prev;
                                    }
                                    else
                                    {
                                        workitems.Add(threadPool.QueueWorkItem(downOne, b, info));
                                    }
                                }
                                else
                                {
                                    workitems.Add(threadPool.QueueWorkItem(downOne, b, info));
                                }
                            }
                            else
                            {
                                // Three or more chapters precede b, so a next run starts if the
                                // following pending chapter is adjacent.
                                if (o2 > 0 && i + 1 < list.Count && (list[i + 1].offset - b.offset) == 1)
                                {
                                    ls.Add(b);
                                    direction = Enum_Direction.next;
                                }
                                else
                                {
                                    workitems.Add(threadPool.QueueWorkItem(downOne, b, info));
                                }
                            }
                        }
                    }
                    // The pool starts only after every item is queued, so workitems is complete
                    // before WaitAll.
                    threadPool.Start();
                    // Blocks the calling thread until every queued item finishes.
                    if (SmartThreadPool.WaitAll(workitems.ToArray()))
                    {
                        int c = 0;
                        foreach (var workitem in workitems)
                        {
                            DownResult result = workitem.Result;
                            c += result.chapters.Count;
                        }
                        count = c;
                    }
                }
                else
                {
                    count = 0;
                    // Reached when no chapter is pending; only a status message is shown.
                    Utils.setBar(true, Resources.status_not_exist + info.book.book + " ...", false);
                }
            }
            return count;
        }

        /// <summary>
        /// Returns a result with zero or one chapter. A chapter whose file already exists, or whose
        /// fetched text is blank, is neither marked down nor counted.
        /// </summary>
        public DownResult downOne(Chapter chapter, BookInfo info)
        {
            DownResult result = new DownResult();
            result.info = info;
            result.chapters = new List<Chapter>();
            if (BookList.isExists(info.book.BookMd5))
            {
                string chapterfile = String.Format(Utils.Path_chapter, info.book.BookKey, chapter.offset);
                FileInfo ChapterFile = new FileInfo(chapterfile);
                if (!ChapterFile.Exists)
                {
                    string url = String.Format(Utils.url_charpter, info.book.BookMd5, chapter.url);
                    string content = Utils.getString(url);
                    if (!String.IsNullOrEmpty(content.Trim()))
                    {
                        content = content.Replace(chapter.name, "");
                        saveChapterContent(info.book.BookKey, chapter.offset.ToString(), content);
                        chapter.down = DateTime.Now.Ticks;
                        result.chapters.Add(chapter);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Fetches a whole run in one request and splits the reply on the separator. A batch whose
        /// anchor is not exactly three chapters returns an empty result. If the piece count differs
        /// from the chapter count, nothing is saved and the chapters stay pending. Because empty
        /// pieces are dropped, one blank chapter is enough to cause such a mismatch.
        /// </summary>
        private DownResult downMutil(List<Chapter> chapters, List<Chapter> ls_info, BookInfo info, Enum_Direction direction)
        {
            DownResult result = new DownResult();
            result.info = info;
            result.chapters = new List<Chapter>();
            if (ls_info.Count != 3)
            {
                return result;
            }
            if (BookList.isExists(info.book.BookMd5))
            {
                string url = "";
                switch (direction)
                {
                    case Enum_Direction.prev:
                        url = String.Format(Utils.url_charpter_prev, info.book.BookMd5, ls_info[0].name, ls_info[0].cmd, ls_info[1].name, ls_info[1].cmd, ls_info[2].name, ls_info[2].cmd, chapters.Count);
                        break;
                    case Enum_Direction.next:
                        // The anchor is sent in reverse, so the chapter right before the run comes
                        // first.
                        url = String.Format(Utils.url_charpter_next, info.book.BookMd5, ls_info[2].name, ls_info[2].cmd, ls_info[1].name, ls_info[1].cmd, ls_info[0].name, ls_info[0].cmd, chapters.Count);
                        break;
                }
                string content = Utils.getString(url);
                string[] split = content.Split(new string[] { "#@-1;$$" }, StringSplitOptions.RemoveEmptyEntries);
                if (split.Length == chapters.Count)
                {
                    result.chapters = chapters;
                    for (int i = 0; i < split.Length; i++)
                    {
                        Chapter b = chapters[i];
                        b.down = DateTime.Now.Ticks;
                        string t = split[i];
                        t = t.Replace(b.name, "");
                        saveChapterContent(info.book.BookKey, b.offset.ToString(), t);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Fixes the direction so the method fits the three-argument QueueWorkItem call used for
        /// prev runs.
        /// </summary>
        private DownResult downMutilPre(List<Chapter> chapters, List<Chapter> ls_info, BookInfo info)
        {
            return downMutil(chapters, ls_info, info, Enum_Direction.prev);
        }

        /// <summary>
        /// Same wrapper as downMutilPre, for next runs.
        /// </summary>
        private DownResult downMutilNext(List<Chapter> chapters, List<Chapter> ls_info, BookInfo info)
        {
            return downMutil(chapters, ls_info, info, Enum_Direction.next);
        }
    }
}
