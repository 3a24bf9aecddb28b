using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CCWin.SkinControl;
using LayeredSkin.Controls;
using LayeredSkin.DirectUI;
using Newtonsoft.Json.Linq;
using Xunit;

namespace YouBook.Tests
{
    [Collection("app")]
    public class ShelfTests
    {
        private readonly AppFixture fx;

        public ShelfTests(AppFixture fx)
        {
            this.fx = fx;
        }

        private void AssertChaptersAsOnTheSite(string md)
        {
            Novel novel = new Novel(md);
            BookInfo info = novel.loadBookInfo();
            BookInfo site = fx.SiteBook(md);
            Assert.Equal(site.chapter.Select(c => c.name), info.chapter.Select(c => c.name));
            foreach (Chapter c in info.chapter)
            {
                Assert.True(c.down > 0, c.name);
                Assert.Equal(fx.Fetch("chapter/" + md + "?url=" + c.url), novel.loadChapterContent(novel.getBkey(), c.offset.ToString()));
            }
        }

        [Fact]
        public void DownloadShelvesTheBookWithEveryChapterCoverAndCategory()
        {
            const string md = "a3b7fd740d7aa4ce";
            Book old = BookList.getBook(md);
            if (old != null)
            {
                fx.OnUi(() => fx.Main.delBook(old));
            }
            fx.Search("青山剑客");

            BookList.Add(md, true);
            fx.WaitForShelf();

            Assert.True(fx.SiteBook(md).chapter.Count > 7);
            AssertChaptersAsOnTheSite(md);
            Book book = BookList.getBook(md);
            Assert.True(File.Exists(string.Format(Utils.Path_book_logo, book.BookKey)));
            fx.OnUi(() =>
            {
                DuiBaseControl card = AppFixture.Field<LayeredListBox>(fx.Main.formSearch, "listBox1").Items.Cast<DuiBaseControl>().First(c => ((Book)c.Tag).BookMd5 == md);
                Assert.Equal("阅读", ((DuiLabel)card.Controls[6].Controls[1]).Text);
                var tree = AppFixture.Field<LayeredListBox>(fx.Main.formBooks, "lstBooks").Items.Cast<DuiBaseControl>().Select(i => i.Controls[3].Tag + ":" + ((DuiLabel)i.Controls[3]).Text).ToList();
                Assert.Contains("typeLabel:武侠仙侠", tree);
                Assert.Contains("bookLabel:" + md, tree);
            });
        }

        [Fact]
        public void BooksLandInTheirCategoryAndTheRestInOther()
        {
            fx.Shelve("74cf81fb3c819b6a");
            fx.Shelve("10e9014d7daf2e5c");
            FormBooks books = fx.Main.formBooks;
            Assert.Equal(new[] { "74cf81fb3c819b6a" }, books.loadBooksByType("科幻灵异").Select(b => b.BookMd5));
            Assert.Equal(new[] { "10e9014d7daf2e5c" }, books.loadBooksByType("其他").Select(b => b.BookMd5));
        }

        [Fact]
        public void DeleteRemovesOnlyThatBook()
        {
            Book gone = fx.Shelve("f67d26b54f648d48");
            Book kept = fx.Shelve("74cf81fb3c819b6a");

            fx.OnUi(() => fx.Main.delBook(gone));

            Assert.False(BookList.isExists(gone.BookMd5));
            Assert.False(Directory.Exists(string.Format(Utils.Path_book, gone.BookKey)));
            AssertChaptersAsOnTheSite(kept.BookMd5);
        }

        [Fact]
        public void LoadingTheShelfDropsFoldersOfBooksNotOnIt()
        {
            string stray = Path.Combine(Utils.Path_books, "0000000000000000");
            Directory.CreateDirectory(stray);
            BookList.loadBookList();
            Assert.False(Directory.Exists(stray));
        }

        [Fact]
        public void UpdateBringsExactlyTheChapterAddedToTheSite()
        {
            const string md = "87463d554ccd79fd";
            fx.Shelve(md);
            int before = new Novel(md).loadBookInfo().chapter.Count;
            fx.EditSite(books => ((JArray)books.First(b => (string)b["BookMd5"] == md)["chapters"]).Add(
                new JObject { ["name"] = "第九十章 新的一页", ["cmd"] = "9090", ["url"] = "9090.html", ["text"] = "风从海上来。\n他翻开了新的一页。" }));

            BookList.Add(md, false);
            fx.WaitForShelf();

            AssertChaptersAsOnTheSite(md);
            Assert.Equal(before + 1, new Novel(md).loadBookInfo().chapter.Count);
            Assert.Equal(before + 1, BookList.getBook(md).chapterNum);
            Assert.Equal(0, new Novel(md).Update());
        }

        [Fact]
        public void UpdateOfABookWithTwoChaptersBringsTheThird()
        {
            const string md = "c2c2c2c2c2c2c2c2";
            fx.AddSiteBook(md, "两章小书", "都市", 2);
            fx.Shelve(md);
            fx.EditSite(books => ((JArray)books.First(b => (string)b["BookMd5"] == md)["chapters"]).Add(
                new JObject { ["name"] = "第3节", ["cmd"] = md + 3, ["url"] = md + "3.html", ["text"] = "第三节来了。" }));

            BookList.Add(md, false);
            fx.WaitForShelf();

            Novel novel = new Novel(md);
            Assert.Equal(fx.SiteBook(md).chapter.Select(c => c.name), novel.loadBookInfo().chapter.Select(c => c.name));
            Assert.Equal(fx.Fetch("chapter/" + md + "?url=" + md + "3.html"), novel.loadChapterContent(novel.getBkey(), "3"));
            Assert.False(File.Exists(Path.Combine(Utils.Path_books, "book.db")));
        }

        [Fact]
        public void UpdateFetchesChaptersMissingInMidBookEachInItsPlace()
        {
            const string md = "e5e5e5e5e5e5e5e5";
            fx.AddSiteBook(md, "十节长卷", "历史", 10);
            fx.Shelve(md);
            Novel novel = new Novel(md);
            BookInfo info = novel.loadBookInfo();
            foreach (int offset in new[] { 5, 8 })
            {
                info.chapter[offset - 1].down = 0;
                File.Delete(string.Format(Utils.Path_chapter, novel.getBkey(), offset));
            }
            novel.saveBookInfo(info);

            BookList.Add(md, false);
            fx.WaitForShelf();

            AssertChaptersAsOnTheSite(md);
        }

        [Fact]
        public void ADownloadTheSiteCannotAnswerEndsQuietlyAndCanBeRetried()
        {
            const string md = "e6e6e6e6e6e6e6e6";
            BookList.Add(md, true);
            fx.WaitForShelf();
            Assert.False(BookList.isExists(md));
            Assert.Contains(md, fx.OnUi(() => AppFixture.Field<Control>(fx.Main, "lblStatus").Text));
            Assert.False(fx.OnUi(() => AppFixture.Field<SkinAnimatorImg>(fx.Main.formBooks, "updateBtn").AnimatorStart));

            fx.AddSiteBook(md, "迟来的书", "玄幻", 2);
            fx.Shelve(md);
            AssertChaptersAsOnTheSite(md);
        }

        [Fact]
        public void ASecondBookShelvedIntoAnOpenCategoryIsListedThere()
        {
            const string first = "d1d1d1d1d1d1d1d1", second = "d2d2d2d2d2d2d2d2";
            fx.AddSiteBook(first, "棋盘一局", "游戏", 1);
            fx.AddSiteBook(second, "棋盘二局", "游戏", 1);
            fx.Shelve(first);
            FormBooks books = fx.Main.formBooks;
            LayeredListBox tree = AppFixture.Field<LayeredListBox>(books, "lstBooks");
            fx.OnUi(() =>
            {
                DuiBaseControl category = tree.Items.Cast<DuiBaseControl>().First(i => i.Name == "游戏竞技" && i.Controls[3].Tag.Equals("typeLabel"));
                typeof(FormBooks).GetMethod("expander", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(books, new object[] { category.Controls[2] });
                Assert.True(tree.Items.Cast<DuiBaseControl>().First(i => ((DuiLabel)i.Controls[3]).Text == first).Visible);
            });

            fx.Shelve(second);

            fx.OnUi(() => Assert.True(tree.Items.Cast<DuiBaseControl>().First(i => ((DuiLabel)i.Controls[3]).Text == second).Visible));
        }
    }
}
