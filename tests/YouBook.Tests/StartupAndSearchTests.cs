using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LayeredSkin.Controls;
using LayeredSkin.DirectUI;
using Newtonsoft.Json;
using Xunit;

namespace YouBook.Tests
{
    [Collection("app")]
    public class StartupAndSearchTests
    {
        private readonly AppFixture fx;

        public StartupAndSearchTests(AppFixture fx)
        {
            this.fx = fx;
        }

        [Fact]
        public void MainWindowOpensOnTheSearchTabWithAnEmptyShelf()
        {
            Assert.Equal(0, fx.StartBooks);
            Assert.Equal("有小说 - 全文搜索", fx.StartTitle);
            Assert.Equal(fx.WorkDir + "/", Utils.Path_base);
            Assert.True(File.Exists(Path.Combine(fx.WorkDir, "YouBook.ini")));
        }

        private List<DuiBaseControl> Cards()
        {
            return fx.OnUi(() => AppFixture.Field<LayeredListBox>(fx.Main.formSearch, "listBox1").Items.Cast<DuiBaseControl>().ToList());
        }

        [Fact]
        public void SearchListsEveryMatchingBookOfEveryPage()
        {
            List<string> expected = new List<string>();
            searchResult page = JsonConvert.DeserializeObject<searchResult>(fx.Fetch("search?keyword=山&page=1"));
            for (int p = 1; p <= page.pagetotal; p++)
            {
                expected.AddRange(JsonConvert.DeserializeObject<searchResult>(fx.Fetch("search?keyword=山&page=" + p)).list.Select(b => b.BookMd5));
            }
            Assert.True(page.pagetotal > 1);

            fx.Search("山");

            List<DuiBaseControl> cards = Cards();
            Assert.Equal(expected.OrderBy(s => s), cards.Select(c => ((Book)c.Tag).BookMd5).OrderBy(s => s));
            foreach (DuiBaseControl card in cards)
            {
                Book book = (Book)card.Tag;
                Assert.Equal(book.book, fx.OnUi(() => ((DuiLabel)card.Controls[2]).Text));
                string button = fx.OnUi(() => ((DuiLabel)card.Controls[6].Controls[1]).Text);
                Assert.Equal(BookList.isExists(book.BookMd5) ? "阅读" : "下载", button);
            }
            Assert.Contains("共找到" + expected.Count + "条", fx.OnUi(() => AppFixture.Field<Control>(fx.Main, "lblStatus").Text));
        }

        [Fact]
        public void NoMatchShowsTheWarningAndABlankKeywordDoesNothing()
        {
            fx.Search("没有这样的书");
            Assert.Empty(Cards());
            Assert.True(fx.OnUi(() => AppFixture.Field<Control>(fx.Main.formSearch, "lab_search").Visible));

            fx.Search("山");
            int shown = Cards().Count;
            fx.Search("   ");
            Assert.Equal(shown, Cards().Count);
            Assert.False(fx.OnUi(() => fx.Main.formSearch.loading.Visible));
        }
    }
}
