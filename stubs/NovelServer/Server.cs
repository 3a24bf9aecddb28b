// Stand-in for the novel site's HTTP API (the routes the client's Utils URLs name), written for this project:
// the real site can't be had. It answers from a JSON data file, re-read on every request, so a chapter
// appended to the file is what the client's next update finds.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace NovelServer
{
    public class ChapterData
    {
        public string name, cmd, url, text;
    }

    // A book at the main site; `copies` are the same book (same name, author, ...) at other sites,
    // each with its own id, BookMd5, site and chapters. Fields a copy leaves out are the book's.
    public class BookData
    {
        public string id, BookMd5, book, author, type, status, desc, site;
        public List<ChapterData> chapters = new List<ChapterData>();
        public List<BookData> copies = new List<BookData>();
    }

    public class DataFile
    {
        public List<BookData> books = new List<BookData>();
    }

    public class Server
    {
        public const int PageSize = 3;
        public const string Separator = "#@-1;$$";

        private readonly HttpListener listener = new HttpListener();
        private readonly string dataFile, basePath;

        public string Prefix { get; private set; }

        public Server(string prefix, string dataFile)
        {
            Prefix = prefix.EndsWith("/") ? prefix : prefix + "/";
            this.dataFile = dataFile;
            basePath = new Uri(Prefix).AbsolutePath;
            listener.Prefixes.Add(Prefix);
        }

        public void Start()
        {
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext ctx;
                    try { ctx = listener.GetContext(); }
                    catch (Exception) { break; }
                    ThreadPool.QueueUserWorkItem(_ => Handle(ctx));
                }
            }) { IsBackground = true, Name = "NovelServer" }.Start();
        }

        public void Stop()
        {
            try { listener.Stop(); listener.Close(); } catch (ObjectDisposedException) { }
        }

        private class Reply
        {
            public int Status = 200;
            public string Type;
            public byte[] Body;
        }

        private static Reply Text(int status, string s, string type = "text/plain; charset=utf-8")
        {
            return new Reply { Status = status, Type = type, Body = Encoding.UTF8.GetBytes(s) };
        }

        private static Reply Json(JToken j)
        {
            return Text(200, j.ToString(Formatting.None), "application/json; charset=utf-8");
        }

        private void Handle(HttpListenerContext ctx)
        {
            Reply r;
            try { r = Route(ctx.Request) ?? Text(404, "not found"); }
            catch (Exception e) { r = Text(500, e.ToString()); }
            try
            {
                HttpListenerResponse res = ctx.Response;
                res.StatusCode = r.Status;
                res.ContentType = r.Type;
                res.ContentLength64 = r.Body.Length;
                res.OutputStream.Write(r.Body, 0, r.Body.Length);
                res.Close();
            }
            catch (Exception) { } // client went away
        }

        // The client does not url-encode: values arrive percent-encoded (UTF-8) or as raw bytes.
        // A string whose chars are all < 0x100 is taken as bytes; then %XX are decoded and the bytes read as UTF-8.
        private static string Decode(string s)
        {
            bool unicode = s.Any(c => c > 0xFF);
            List<byte> raw = new List<byte>();
            foreach (char c in s)
            {
                if (unicode && c > 0x7F) raw.AddRange(Encoding.UTF8.GetBytes(c.ToString()));
                else raw.Add((byte)c);
            }
            List<byte> bytes = new List<byte>();
            for (int i = 0; i < raw.Count; i++)
            {
                int hi, lo;
                if (raw[i] == '%' && i + 2 < raw.Count && (hi = Hex(raw[i + 1])) >= 0 && (lo = Hex(raw[i + 2])) >= 0)
                {
                    bytes.Add((byte)(hi * 16 + lo));
                    i += 2;
                }
                else bytes.Add(raw[i]);
            }
            return Encoding.UTF8.GetString(bytes.ToArray());
        }

        private static int Hex(byte b)
        {
            if (b >= '0' && b <= '9') return b - '0';
            if (b >= 'a' && b <= 'f') return b - 'a' + 10;
            if (b >= 'A' && b <= 'F') return b - 'A' + 10;
            return -1;
        }

        private Reply Route(HttpListenerRequest req)
        {
            string raw = req.RawUrl ?? "/";
            int scheme = raw.IndexOf("://");
            if (scheme >= 0) raw = raw.IndexOf('/', scheme + 3) >= 0 ? raw.Substring(raw.IndexOf('/', scheme + 3)) : "/";
            int qm = raw.IndexOf('?');
            string path = Decode(qm >= 0 ? raw.Substring(0, qm) : raw);
            Dictionary<string, string> q = new Dictionary<string, string>();
            if (qm >= 0)
            {
                foreach (string part in raw.Substring(qm + 1).Split('&'))
                {
                    int eq = part.IndexOf('=');
                    if (part.Length > 0) q[Decode(eq >= 0 ? part.Substring(0, eq) : part)] = eq >= 0 ? Decode(part.Substring(eq + 1)) : "";
                }
            }
            if (!path.StartsWith(basePath)) return null;
            string[] seg = path.Substring(basePath.Length).Split('/');

            List<BookData> books = Load();
            if (seg.Length == 1 && seg[0] == "search")
            {
                string kw = Get(q, "keyword");
                int page;
                if (!int.TryParse(Get(q, "page"), out page) || page < 1) page = 1;
                List<BookData> found = books.Where(b => (b.book ?? "").Contains(kw) || (b.author ?? "").Contains(kw)).ToList();
                return Json(new JObject
                {
                    ["pagetotal"] = (found.Count + PageSize - 1) / PageSize,
                    ["pagesize"] = PageSize,
                    ["pagenum"] = page,
                    ["totalnum"] = found.Count,
                    ["list"] = new JArray(found.Skip((page - 1) * PageSize).Take(PageSize).Select(b => BookJson(b, Prefix)))
                });
            }
            if (seg.Length != 2) return null;
            BookData book = null;
            List<BookData> group = null; // the book and its copies
            foreach (BookData b in books)
            {
                List<BookData> g = new[] { b }.Concat(b.copies).ToList();
                book = g.FirstOrDefault(e => e.BookMd5 == seg[1]);
                if (book != null) { group = g; break; }
            }
            if (book == null) return null;
            List<ChapterData> chs = book.chapters;
            int count;
            switch (seg[0])
            {
                case "book":
                    return Json(InfoJson(book, "", chs, Prefix));
                case "update":
                    {
                        // n1/c1..n3/c3: the client's last three chapters, oldest first
                        int last = Anchor(book, q, new[] { "c3", "c2", "c1" }, +1);
                        List<ChapterData> newer = last < 0 ? new List<ChapterData>() : chs.Skip(last + 1).ToList();
                        return Json(InfoJson(book, newer.Count > 0 ? "more" : "none", newer, Prefix));
                    }
                case "chapter":
                    {
                        ChapterData c = chs.FirstOrDefault(x => x.url == Get(q, "url"));
                        return c == null ? null : Text(200, c.text ?? "");
                    }
                case "prev":
                    {
                        // c1 is the chapter right after the run, c2 and c3 the ones after it
                        if (!int.TryParse(Get(q, "count"), out count) || count < 1) return Text(400, "count");
                        int a = Anchor(book, q, new[] { "c1", "c2", "c3" }, -1);
                        if (a < 0 || a > chs.Count) return null;
                        int from = Math.Max(0, a - count);
                        return Text(200, string.Join(Separator, chs.GetRange(from, a - from).Select(c => c.text)));
                    }
                case "next":
                    {
                        // c1 is the chapter right before the run, c2 and c3 the ones before it
                        if (!int.TryParse(Get(q, "count"), out count) || count < 1) return Text(400, "count");
                        int a = Anchor(book, q, new[] { "c1", "c2", "c3" }, +1);
                        if (a < 0) return null;
                        return Text(200, string.Join(Separator, chs.Skip(a + 1).Take(count).Select(c => c.text)));
                    }
                case "similar":
                    {
                        ChapterData c = chs.FirstOrDefault(x => x.cmd == Get(q, "cmd"));
                        JArray list = new JArray();
                        if (c != null)
                        {
                            foreach (BookData other in group.Where(e => e != book))
                            {
                                int j = other.chapters.FindIndex(x => x.name == c.name);
                                if (j < 0) continue;
                                ChapterData oc = other.chapters[j];
                                list.Add(new JObject
                                {
                                    ["ChapterMd5"] = other.BookMd5,
                                    ["offset"] = j + 1,
                                    ["cmdExt"] = oc.cmd,
                                    ["urlExt"] = oc.url,
                                    ["sourceExt"] = other.site,
                                    ["chapterNameExt"] = oc.name
                                });
                            }
                        }
                        return Json(list);
                    }
                case "cover":
                    return new Reply { Type = "image/png", Body = Cover(book) };
            }
            return null;
        }

        private static string Get(Dictionary<string, string> q, string key)
        {
            string v;
            return q.TryGetValue(key, out v) ? v : "";
        }

        // The index of the first of `keys` (cmds) found in the book, moved by `step` per key skipped; -1 if none is found.
        private static int Anchor(BookData b, Dictionary<string, string> q, string[] keys, int step)
        {
            for (int k = 0; k < keys.Length; k++)
            {
                int i = b.chapters.FindIndex(c => c.cmd == Get(q, keys[k]));
                if (i >= 0) return i + k * step;
            }
            return -1;
        }

        private List<BookData> Load()
        {
            for (int attempt = 0; ; attempt++)
            {
                try
                {
                    DataFile d = JsonConvert.DeserializeObject<DataFile>(File.ReadAllText(dataFile, Encoding.UTF8));
                    List<BookData> books = (d == null ? null : d.books) ?? new List<BookData>();
                    foreach (BookData b in books)
                    {
                        b.chapters = b.chapters ?? new List<ChapterData>();
                        b.copies = b.copies ?? new List<BookData>();
                        foreach (BookData c in b.copies)
                        {
                            c.book = c.book ?? b.book;
                            c.author = c.author ?? b.author;
                            c.type = c.type ?? b.type;
                            c.status = c.status ?? b.status;
                            c.desc = c.desc ?? b.desc;
                            c.chapters = c.chapters ?? new List<ChapterData>();
                        }
                    }
                    return books;
                }
                catch (Exception e) when ((e is IOException || e is JsonException) && attempt < 20)
                {
                    Thread.Sleep(50); // the file may be being rewritten
                }
            }
        }

        private static JObject BookJson(BookData b, string baseUrl)
        {
            ChapterData last = b.chapters.LastOrDefault();
            return new JObject
            {
                ["id"] = b.id,
                ["BookMd5"] = b.BookMd5,
                ["book"] = b.book,
                ["author"] = b.author,
                ["type"] = b.type,
                ["status"] = b.status,
                ["desc"] = b.desc,
                ["picurl"] = baseUrl + "cover/" + b.BookMd5,
                ["site"] = b.site,
                ["chapter"] = last == null ? "" : last.name,
                ["chapterurl"] = last == null ? "" : last.url,
                ["chapterNum"] = b.chapters.Count,
                ["chaptercid"] = b.chapters.Count
            };
        }

        private static JObject InfoJson(BookData b, string update, List<ChapterData> chapters, string baseUrl)
        {
            return new JObject
            {
                ["update"] = update,
                ["status"] = b.status,
                ["type"] = b.type,
                ["chapter"] = new JArray(chapters.Select(c => new JObject { ["name"] = c.name, ["cmd"] = c.cmd, ["url"] = c.url })),
                ["book"] = BookJson(b, baseUrl)
            };
        }

        // libgdiplus (System.Drawing under Mono) is not safe to call from two threads at once: one cover at a time
        private static readonly object drawing = new object();

        private static byte[] Cover(BookData b)
        {
            int h = 17;
            foreach (char c in b.BookMd5 ?? "") h = unchecked(h * 31 + c);
            Color back = Color.FromArgb(40 + (h & 0x7F), 40 + ((h >> 8) & 0x7F), 40 + ((h >> 16) & 0x7F));
            lock (drawing)
            using (Bitmap bmp = new Bitmap(120, 160))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(back);
                    g.DrawRectangle(Pens.White, 6, 6, 107, 147);
                    try
                    {
                        using (Font f = new Font(FontFamily.GenericSansSerif, 14f))
                            g.DrawString(b.book ?? "", f, Brushes.White, new RectangleF(14, 24, 92, 112));
                    }
                    catch (Exception) { } // no font: a plain cover
                }
                using (MemoryStream ms = new MemoryStream())
                {
                    bmp.Save(ms, ImageFormat.Png);
                    return ms.ToArray();
                }
            }
        }
    }
}
