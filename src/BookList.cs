/*
 * Keeps the book shelf as gzip-compressed JSON in the books.db path, and runs background add or
 * update jobs for books. File reads and writes, and changes to the busy key list, share one lock.
 * Loading the shelf also deletes book folders matching no BookKey. Add marks an md key busy and
 * queues a Novel job on Threads; clear handles each job's BookResult, and over wraps up the batch
 * and reloads the shelf.
 */
using System;
using System.Collections.Generic;
using Amib.Threading;
using Newtonsoft.Json;
using System.IO;
using System.Text;

namespace YouBook
{
    public class BookList
    {
        public static ThreadHelp Threads = new ThreadHelp(clear, over, clear, 1);

        /// <summary>
        /// md keys whose job is queued or running; Add skips any key already here, so a busy book
        /// is not queued again.
        /// </summary>
        private static List<String> list = new List<string>();

        /// <summary>
        /// Chapters added by finished jobs, summed by clear and reported and reset to 0 by over.
        /// </summary>
        private static int total = 0;

        // 书架列表与 books.db 的读写共用此锁
        private static readonly object locker = new object();

        public static List<Book> loadBookList()
        {
            string json = Utils.Path_books_db;

            FileInfo file = new FileInfo(json);

            List<Book> bookList = new List<Book>();

            // Without books.db an empty list is returned and no folder cleanup happens.
            if (file.Exists)
            {
                string file_gz;
                // Only the file read is locked; decompressing and parsing run outside it.
                lock (locker)
                {
                    file_gz = File.ReadAllText(Utils.Path_books_db, Encoding.UTF8);
                }

                string file_json = Utils.UnGZip(file_gz);

                bookList = JsonConvert.DeserializeObject<List<Book>>(file_json);

                // Because pruning runs here, every load removes book folders that the stored list
                // no longer names.
                checkList(bookList);
            }

            return bookList;
        }

        /// <summary>
        /// Deletes each subfolder whose name equals no BookKey in bookList: with keys a and b,
        /// folders a, b and c leave a and b. An empty list removes every subfolder, and a failed
        /// delete is skipped.
        /// </summary>
        public static void checkList(List<Book> bookList)
        {
            string path = string.Format(Utils.Path_books);
            DirectoryInfo dir = new DirectoryInfo(path);
            if (dir.Exists)
            {
                DirectoryInfo[] dirs = dir.GetDirectories();
                foreach (DirectoryInfo d in dirs)
                {
                    string md = d.Name;

                    bool isMd = isExistsByKey(md, bookList);

                    if (!isMd)
                    {

                        try
                        {
                            d.Delete(true);
                        }
                        // Ignore any problems that occur when deleting the directory
                        catch (Exception)
                        {
                        }
                    }
                }
            }
        }

        public static void saveBookList(List<Book> bookList)
        {
            DirectoryInfo dir = new DirectoryInfo(Utils.Path_books);

            if (!dir.Exists)
            {
                dir.Create();
            }

            string path = Utils.Path_books_db;
            
            // Serialising and compressing happen before the lock, so only the file write is
            // locked, matching the read in loadBookList.
            string json = JsonConvert.SerializeObject(bookList);

            string gZip = Utils.GZip(json);

            lock (locker)
            {
                File.WriteAllText(path, gZip, Encoding.UTF8);
            }
        }

        /// <summary>
        /// Reads and parses the whole file on each call; returns null when no book has this
        /// BookMd5.
        /// </summary>
        public static Book getBook(string md)
        {
            return loadBookList().Find(b => b.BookMd5 == md);
        }

        //判断是否存在
        public static bool isExists(string md)
        {
            return isExists(md, loadBookList());
        }

        //判断是否存在
        public static bool isExists(string md, List<Book> bookList)
        {
            return bookList.Exists(b => b.BookMd5 == md);
        }

        //判断是否存在
        public static bool isExistsByKey(string bkey)
        {
            return isExistsByKey(bkey, loadBookList());
        }

        //判断是否存在
        public static bool isExistsByKey(string bkey, List<Book> bookList)
        {
            return bookList.Exists(b => b.BookKey == bkey);
        }

        public static void Add(string md, bool isNew)
        {
            // Repeat calls for a busy key queue nothing and do not start the animation again.
            if (!list.Exists(s => s == md))
            {
                InvokeHelper.Invoke(Utils.form_main.formBooks, "StartAni", null);
                lock (locker)
                {
                    list.Add(md);
                }
                // isNew picks novel.Add for a new book and novel.Update otherwise; either count
                // goes into the BookResult.
                if (isNew)
                {
                    Threads.QueueWorkItem((s) =>
                    {
                        Novel novel = new Novel(s);

                        BookResult result = new BookResult();

                        result.count = novel.Add();
                        result.BookKey = s;

                        return result;
                    }, md);
                }
                else
                {
                    Threads.QueueWorkItem((s) =>
                    {
                        Novel novel = new Novel(s);

                        BookResult result = new BookResult();

                        result.count = novel.Update();
                        result.BookKey = s;

                        return result;
                    }, md);
                }
                Threads.Start();
            }
        }

        /// <summary>
        /// Removes the finished key and adds its count under the lock, then clears its update icon;
        /// the chapter view reloads only if it shows that same book.
        /// </summary>
        private static void clear(object r)
        {
            BookResult result = (BookResult)r;

            String md = result.BookKey;

            // An empty key skips the list and total changes, yet the icon call below still runs.
            if (!String.IsNullOrEmpty(md))
            {
                lock (locker)
                {
                    list.Remove(md);
                    total += result.count;
                }
            }

            InvokeHelper.Invoke(Utils.form_main.formBooks, "setUpdateIcon", new object[] { md, false });

            if (Utils.form_main.formBooks.userChapter1.md == md)
            {
                InvokeHelper.Invoke(Utils.form_main.formBooks.userChapter1, "reload", null);
            }
        }

        /// <summary>
        /// Jobs returning 3 and 5 give a total of 8 and the message with 8; a total of 0 shows no
        /// message.
        /// </summary>
        private static void over(object r)
        {
            lock (locker)
            {
                list.Clear();
            }

            if (total > 0)
            {
                Utils.setBar(true,"更新完成，已更新" + total.ToString() + "章。",false,0);
            }

            InvokeHelper.Invoke(Utils.form_main.formBooks, "StopAni", null);

            total = 0;

            InvokeHelper.Invoke(Utils.form_main.formBooks, "loadBooks", null);
        }

        //del
        public static void del(string md)
        {
            List<Book> bookList = loadBookList();
            if (list.Exists(s => s == md))
            {
                lock (locker)
                {
                    list.Remove(md);
                }
            }

            // Only a book found on the shelf is removed, saved, has its files deleted by BookKey
            // and reloads the view; an unknown md only leaves list.
            if (isExists(md, bookList))
            {
                Book book = bookList.Find(b => b.BookMd5 == md);
                bookList.Remove(book);
                BookList.saveBookList(bookList);
                Utils.DeleteBook(book.BookKey);
                Utils.form_main.formBooks.loadBooks();
            }
        }
    }

    public class DownResult
    {
        public List<Chapter> chapters { get; set; }
        public BookInfo info { get; set; }

    }

    /// <summary>
    /// Carries one job's md key and the chapter count from its Add or Update to clear.
    /// </summary>
    public class BookResult
    {
        public String BookKey { get; set; }
        public int count { get; set; }
    }
}
