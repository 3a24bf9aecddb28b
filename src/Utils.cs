/*
 * Shared static helpers for the reader app. On first use, the static constructor loads service
 * URLs and folder paths from the string table, and the other methods read those paths and the main
 * form. Each network helper builds an HttpItem and fetches through HttpHelper. On a 200 response
 * with content, it deserializes JSON, decodes an image or returns text, and the text fetchers then
 * pause briefly. The remaining members delete a book's folder, load covers with a bundled
 * fallback, hash and gzip strings, push status updates to the main form, and open or close the INI
 * config.
 */
using System.Drawing;
using System.Security.Cryptography;
using System.IO.Compression;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using System;
using Newtonsoft.Json;
using YouBook.Properties;

namespace YouBook
{
    public class Utils
    {
        #region 字段

        /// <summary>
        /// The URL fields are assigned only in the static constructor and are not written anywhere
        /// else in this class.
        /// </summary>
        public static string url_book_all;

        public static string url_book_update;

        public static string url_charpter;

        public static string url_charpter_prev;

        public static string url_charpter_next;

        public static string url_similarChapter;

        public static string url_book_search;

        #endregion

        /// <summary>
        /// 更新接口返回有新章节时 update 的值
        /// </summary>
        public const string update_more = "more";

        /// <summary>
        /// 鼠标移出书籍时恢复封面大小
        /// </summary>
        public static bool no_mouse_flash = true;

        /// <summary>
        /// 程序是否正在退出
        /// </summary>
        public static bool app_is_exit = false;

        /// <summary>
        /// 主界面窗口
        /// </summary>
        public static FormMain form_main;
        /// <summary>
        /// 程序根目录
        /// </summary>
        public static string Path_base;
        /// <summary>
        /// 图书保存主目录
        /// </summary>
        public static string Path_books;
        /// <summary>
        /// 图书库目录
        /// </summary>
        public static string Path_books_db;
        /// <summary>
        /// 图书目录
        /// </summary>
        public static string Path_book;
        /// <summary>
        /// 图书模板LOGO目录
        /// </summary>
        public static string Path_book_logo;
        /// <summary>
        /// 图书模板文件目录
        /// </summary>
        public static string Path_book_db;
        /// <summary>
        /// 图书章节目录
        /// </summary>
        public static string Path_chapter;

        /// <summary>
        /// Path_book is passed to string.Format with b as its single argument, so the target folder
        /// depends on the placeholder that path contains. Delete(true) removes the folder and
        /// everything under it. Any exception is swallowed, so callers never learn of a failure,
        /// and a missing folder does nothing.
        /// </summary>
        internal static void DeleteBook(string b)
        {
            string text = string.Format(Utils.Path_book, b);
            DirectoryInfo directoryInfo = new DirectoryInfo(text);
            if (directoryInfo.Exists)
            {
                try
                {
                    directoryInfo.Delete(true);
                }
                catch (Exception)
                {
                }
            }
        }
        /// <summary>
        /// A missing file yields the bundled Resources.cover image. Otherwise the whole file is
        /// read into memory and decoded from a MemoryStream, so the file handle can be closed right
        /// away instead of staying tied to the Image.
        /// </summary>
        public static Image ReadImageFile(string path)
        {
            FileInfo fileInfo = new FileInfo(path);
            Image result = Resources.cover;
            if (fileInfo.Exists)
            {
                FileStream fileStream = File.OpenRead(path);
                byte[] buffer = new byte[fileStream.Length];
                fileStream.Read(buffer, 0, buffer.Length);
                fileStream.Close();
                result = Image.FromStream(new MemoryStream(buffer));
            }
            return result;
        }

        /// <summary>
        /// BitConverter.ToString(hash, 4, 8) takes hash bytes 4 to 11, the middle 8 of the 16, as
        /// uppercase hex pairs joined by hyphens, for example 23 characters. The string-table value
        /// is then removed from that text and the result is lowercased.
        /// </summary>
        public static string getMD5(string txt)
        {
            MD5CryptoServiceProvider mD5CryptoServiceProvider = new MD5CryptoServiceProvider();
            string text = BitConverter.ToString(mD5CryptoServiceProvider.ComputeHash(Encoding.UTF8.GetBytes(txt)), 4, 8);
            text = text.Replace(StringHolder.StringTable.GetString(12178), "").ToLower();
            return text;
        }

        /// <summary>
        /// GZip压缩
        /// </summary>
        /// <param name="rawString"></param>
        /// <returns></returns>
        public static string GZip(string rawString)
        {
            // Null or empty input returns an empty string rather than a compressed empty payload.
            if (string.IsNullOrEmpty(rawString) || rawString.Length == 0)
            {
                return "";
            }
            byte[] array = Encoding.UTF8.GetBytes(rawString);
            MemoryStream memoryStream = new MemoryStream();
            // leaveOpen is true, so memoryStream stays usable after the GZipStream is closed.
            // Close must run before ToArray because it flushes the final compressed block.
            GZipStream gZipStream = new GZipStream(memoryStream, CompressionMode.Compress, true);
            gZipStream.Write(array, 0, array.Length);
            gZipStream.Close();
            byte[] inArray = memoryStream.ToArray();
            // Base64 lets the compressed bytes be stored as text, and UnGZip reverses this step.
            return Convert.ToBase64String(inArray);
        }

        /// <summary>
        /// GZip解压缩
        /// </summary>
        /// <param name="zippedString"></param>
        /// <returns></returns>
        public static string UnGZip(string zippedString)
        {
            // Empty input gives an empty string. Text that is not valid Base64 makes
            // Convert.FromBase64String throw.
            if (string.IsNullOrEmpty(zippedString) || zippedString.Length == 0)
            {
                return "";
            }
            byte[] array = Convert.FromBase64String(zippedString);
            MemoryStream memoryStream = new MemoryStream(array);
            GZipStream gZipStream = new GZipStream(memoryStream, CompressionMode.Decompress);
            MemoryStream memoryStream2 = new MemoryStream();
            byte[] array2 = new byte[1024];
            // The decompressed size is not known in advance, so data is copied in 1024-byte chunks
            // until Read returns 0. For example, 2500 bytes are read as 1024, 1024, 452, then 0.
            while (true)
            {
                int num = gZipStream.Read(array2, 0, array2.Length);
                if (num <= 0)
                {
                    break;
                }
                memoryStream2.Write(array2, 0, num);
            }
            gZipStream.Close();
            return Encoding.UTF8.GetString(memoryStream2.ToArray());
        }

        /// <summary>
        /// Forwards to the full overload with percent set to -1.
        /// </summary>
        public static void setBar(bool showInfo, string info, bool showPercent)
        {
            setBar(showInfo, info, showPercent, -1);
        }

        /// <summary>
        /// Packs the arguments into a statusBar and hands it as the only argument to
        /// InvokeHelper.Invoke on form_main, under a member name from the string table. form_main
        /// must be assigned before this is called.
        /// </summary>
        public static void setBar(bool showInfo, string info, bool showPercent, int percent)
        {
            statusBar statusBar = new statusBar();
            statusBar.showInfo = showInfo;
            statusBar.info = info;
            statusBar.showPercent = showPercent;
            statusBar.percent = percent;
            InvokeHelper.Invoke(Utils.form_main, StringHolder.StringTable.GetString(12184), new object[]
            {
                statusBar
            });
        }
        /// <summary>
        /// 获取指定URL的Json转Class
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="url"></param>
        /// <returns></returns>
        public static T getJson<T>(string url)
        {
            // The request has a 30-second timeout and a fixed referer and user agent. result stays
            // default(T), which is null for reference types, unless the status is 200 and the body
            // is non-empty.
            HttpHelper httpHelper = new HttpHelper();
            HttpItem httpItem = new HttpItem();
            T result = default(T);
            httpItem.Referer = StringHolder.StringTable.GetString(12200);
            httpItem.URL = url;
            httpItem.Timeout = 30000;
            httpItem.UserAgent = StringHolder.StringTable.GetString(12242);
            HttpResult httpResult = httpHelper.GetHtml(httpItem);
            string text = httpResult.Html;
            if (httpResult.StatusCode == HttpStatusCode.OK && !string.IsNullOrEmpty(text))
            {
                // A regex replacement from the string table is applied to the body before
                // JsonConvert parses it. Malformed JSON makes DeserializeObject throw.
                text = Regex.Replace(text, StringHolder.StringTable.GetString(12516), StringHolder.StringTable.GetString(12532));
                result = JsonConvert.DeserializeObject<T>(text);
            }
            // Random.Next(150, 300) gives 150 to 299 ms. The sleep runs on success and failure
            // alike, so every call takes at least 150 ms.
            Random random = new Random();
            Thread.Sleep(random.Next(150, 300));
            return result;
        }
        /// <summary>
        /// 获取指定URL的Json图书封面资源
        /// </summary>
        /// <param name="imgUrl"></param>
        /// <param name="second"></param>
        /// <returns></returns>

        public static Image getBookCover(string imgUrl, int second)
        {
            // second is converted to milliseconds, so 5 becomes a 5000 ms timeout. ResultType.Byte
            // asks for the body as raw bytes, and null is returned unless the status is 200 with a
            // non-null byte array.
            Image result = null;
            HttpHelper httpHelper = new HttpHelper();
            HttpItem httpItem = new HttpItem();
            httpItem.Timeout = second * 1000;
            httpItem.URL = imgUrl;
            httpItem.ResultType = ResultType.Byte;
            HttpResult httpResult = httpHelper.GetHtml(httpItem);
            if (httpResult.StatusCode == HttpStatusCode.OK && httpResult.ResultByte != null)
            {
                // The MemoryStream is left open because Image.FromStream reads from it for the
                // image's lifetime.
                MemoryStream stream = new MemoryStream(httpResult.ResultByte);
                result = Image.FromStream(stream);
            }
            return result;
        }
        /// <summary>
        /// 获取指定URL的Json资源
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static string getString(string url)
        {
            // Works like getJson but decodes the body with a named encoding and returns text. On a
            // non-200 status or empty body, httpResult.Html is returned as it is, with no regex
            // applied.
            HttpHelper httpHelper = new HttpHelper();
            HttpItem httpItem = new HttpItem();
            httpItem.Referer = StringHolder.StringTable.GetString(12538);
            httpItem.URL = url;
            httpItem.Timeout = 30000;
            httpItem.Encoding = Encoding.GetEncoding(StringHolder.StringTable.GetString(12580));
            httpItem.UserAgent = StringHolder.StringTable.GetString(12590);
            HttpResult httpResult = httpHelper.GetHtml(httpItem);
            string text = httpResult.Html;
            if (httpResult.StatusCode == HttpStatusCode.OK && !string.IsNullOrEmpty(text))
            {
                text = Regex.Replace(text, StringHolder.StringTable.GetString(12864), StringHolder.StringTable.GetString(12880));
            }
            Random random = new Random();
            Thread.Sleep(random.Next(150, 300));
            return text;
        }

        /// <summary>
        /// The INI file lives at Path_base plus a name from the string table. Open is called before
        /// the object is returned.
        /// </summary>
        public static IniCfg loadCfg()
        {
            IniCfg iniCfg = new IniCfg();
            iniCfg.FileName = Utils.Path_base + StringHolder.StringTable.GetString(12886);
            iniCfg.Open();
            return iniCfg;
        }

        /// <summary>
        /// Only calls Close on the instance returned by loadCfg.
        /// </summary>
        public static void saveCfg(IniCfg cfg)
        {
            cfg.Close();
        }

        /// <summary>
        /// Runs once, before the first access to any static member. Every path starts from
        /// Path_base, which is built from Environment.CurrentDirectory at that moment. The paths
        /// therefore follow the working directory when the class is first touched, not the
        /// program's install folder.
        /// </summary>
        static Utils()
        {
            url_book_all = StringHolder.StringTable.GetString(12912);
            url_book_update = StringHolder.StringTable.GetString(13048);
            url_charpter = StringHolder.StringTable.GetString(13272);
            url_charpter_prev = StringHolder.StringTable.GetString(13374);
            url_charpter_next = StringHolder.StringTable.GetString(13624);
            url_similarChapter = StringHolder.StringTable.GetString(13874);
            url_book_search = StringHolder.StringTable.GetString(13996);
            Path_base = Environment.CurrentDirectory + StringHolder.StringTable.GetString(14222);
            Path_books = Path_base + StringHolder.StringTable.GetString(14228);
            Path_books_db = Path_base + StringHolder.StringTable.GetString(14244);
            Path_book = Path_base + StringHolder.StringTable.GetString(14270);
            Path_book_logo = Path_base + StringHolder.StringTable.GetString(14294);
            Path_book_db = Path_base + StringHolder.StringTable.GetString(14334);
            Path_chapter = Path_base + StringHolder.StringTable.GetString(14368);
        }
    }
}
