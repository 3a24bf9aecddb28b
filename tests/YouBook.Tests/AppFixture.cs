using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace YouBook.Tests
{
    /// <summary>
    /// Starts the stand-in novel server and the program itself (Program.Main on its own UI thread)
    /// in a fresh working folder, once for all tests.
    /// </summary>
    public class AppFixture : IDisposable
    {
        public readonly string Site = ConfigurationManager.AppSettings["NovelServer"];
        public readonly string WorkDir = Path.Combine(Path.GetTempPath(), "youbook-tests-" + Guid.NewGuid().ToString("N"));
        public readonly string DataFile;
        public readonly string StartTitle;
        public readonly int StartBooks;
        private readonly NovelServer.Server server;

        public AppFixture()
        {
            Directory.CreateDirectory(WorkDir);
            Environment.CurrentDirectory = WorkDir;
            DataFile = Path.Combine(WorkDir, "novels.json");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "novels.json"), DataFile);
            server = new NovelServer.Server(Site, DataFile);
            server.Start();
            Thread ui = new Thread(() => typeof(FormMain).Assembly.EntryPoint.Invoke(null, null));
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            // until the window's handle is fully made (Load done), Invoke from this thread would run here, not on the UI thread
            WaitFor(() => Utils.form_main != null && Utils.form_main.InvokeRequired);
            StartTitle = OnUi(() => Main.Text);
            StartBooks = BookList.loadBookList().Count;
        }

        public FormMain Main { get { return Utils.form_main; } }

        public T OnUi<T>(Func<T> f)
        {
            return (T)Main.Invoke(f);
        }

        public void OnUi(Action a)
        {
            Main.Invoke(a);
        }

        public static void WaitFor(Func<bool> done, int seconds = 60)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Thread.Sleep(50);
            }
        }

        /// <summary>Waits until the shelf's queue (BookList.Threads) has run, and the window has shown what it was sent.</summary>
        public void WaitForShelf()
        {
            WaitFor(() => BookList.Threads.IsFinished());
            Thread.Sleep(500);
            WaitFor(() => BookList.Threads.IsFinished());
            OnUi(() => { });
        }

        /// <summary>Types the keywords into 全文搜索 and presses its button, then waits until the search has ended.</summary>
        public void Search(string keywords)
        {
            FormSearch form = Main.formSearch;
            OnUi(() => { form.txt_keywords.Text = keywords; form.btn_search.PerformClick(); });
            WaitFor(() => !OnUi(() => form.loading.Visible));
        }

        public static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        /// <summary>What the site itself answers, read past the program's own code.</summary>
        public string Fetch(string path)
        {
            using (WebClient client = new WebClient())
            {
                client.Encoding = Encoding.UTF8;
                return client.DownloadString(Site + path);
            }
        }

        public BookInfo SiteBook(string md)
        {
            return JsonConvert.DeserializeObject<BookInfo>(Fetch("book/" + md));
        }

        /// <summary>Changes the site's books in its data file (the server re-reads it on every request).</summary>
        public void EditSite(Action<JArray> edit)
        {
            JObject data = JObject.Parse(File.ReadAllText(DataFile));
            edit((JArray)data["books"]);
            File.WriteAllText(DataFile, data.ToString());
        }

        /// <summary>Adds a book of the given type with that many chapters to the site.</summary>
        public void AddSiteBook(string md, string name, string type, int chapters)
        {
            JArray list = new JArray();
            for (int i = 1; i <= chapters; i++)
            {
                list.Add(new JObject { ["name"] = "第" + i + "节", ["cmd"] = md + i, ["url"] = md + i + ".html", ["text"] = name + "的第" + i + "页。" });
            }
            EditSite(books => books.Add(new JObject { ["id"] = md, ["BookMd5"] = md, ["book"] = name, ["author"] = "林雨", ["type"] = type, ["status"] = "done", ["desc"] = name, ["site"] = "云阅书城", ["chapters"] = list }));
        }

        /// <summary>Puts a book on the shelf through 下载's own path unless it is there already.</summary>
        public Book Shelve(string md)
        {
            if (!BookList.isExists(md))
            {
                BookList.Add(md, true);
                WaitForShelf();
            }
            return BookList.getBook(md);
        }

        public void Dispose()
        {
            OnUi(() => Main.Close());
            server.Stop();
        }
    }

    [CollectionDefinition("app")]
    public class AppCollection : ICollectionFixture<AppFixture>
    {
    }
}
