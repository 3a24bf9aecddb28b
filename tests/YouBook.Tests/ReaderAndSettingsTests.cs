using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LayeredSkin.Controls;
using LayeredSkin.DirectUI;
using Newtonsoft.Json;
using Xunit;

namespace YouBook.Tests
{
    [Collection("app")]
    public class ReaderAndSettingsTests
    {
        private readonly AppFixture fx;

        public ReaderAndSettingsTests(AppFixture fx)
        {
            this.fx = fx;
        }

        [Fact]
        public void AChapterNotOnDiskIsFetchedByDownOne()
        {
            const string md = "f67d26b54f648d48";
            fx.Shelve(md);
            Novel novel = new Novel(md);
            BookInfo info = novel.loadBookInfo();
            Chapter chapter = info.chapter[2];
            File.Delete(string.Format(Utils.Path_chapter, novel.getBkey(), chapter.offset));

            DownResult result = novel.downOne(chapter, info);

            Assert.Single(result.chapters);
            Assert.Equal(fx.Fetch("chapter/" + md + "?url=" + chapter.url), novel.loadChapterContent(novel.getBkey(), chapter.offset.ToString()));
        }

        [Fact]
        public void ReloadTakesTheChapterFromTheOtherSiteThenBack()
        {
            const string md = "f43ccb309d4420ac";
            fx.Shelve(md);
            Novel novel = new Novel(md);
            BookInfo info = novel.loadBookInfo();
            Chapter chapter = info.chapter[1];
            string own = novel.loadChapterContent(novel.getBkey(), chapter.offset.ToString());
            similarChapter copy = JsonConvert.DeserializeObject<List<similarChapter>>(fx.Fetch("similar/" + md + "?cmd=" + chapter.cmd))[0];

            Assert.True(novel.getSimilarChapter(chapter, info));
            Assert.Equal(fx.Fetch("chapter/" + copy.ChapterMd5 + "?url=" + copy.urlExt), novel.loadChapterContent(novel.getBkey(), chapter.offset.ToString()));
            Assert.NotEqual(own, novel.loadChapterContent(novel.getBkey(), chapter.offset.ToString()));

            Assert.True(novel.getSimilarChapter(chapter, info));
            Assert.Equal(own, novel.loadChapterContent(novel.getBkey(), chapter.offset.ToString()));
        }

        [Fact]
        public void TheReaderOpensWhenTheSavedThemeIsAColour()
        {
            IniCfg cfg = Utils.loadCfg();
            string theme = cfg.Theme;
            try
            {
                cfg.Theme = "CCE8CF";
                Utils.saveCfg(cfg);
                fx.OnUi(() =>
                {
                    using (FormReader reader = new FormReader())
                    {
                        Assert.Equal(Color.FromArgb(0xFF, 0xFF, 0xFF).ToArgb(), reader.BackColor.ToArgb());
                    }
                });
            }
            finally
            {
                cfg.Theme = theme;
                Utils.saveCfg(cfg);
            }
        }

        [Fact]
        public void ReadFromTheSearchListShowsItsNoticeThenHidesIt()
        {
            const string md = "f67d26b54f648d48";
            fx.Shelve(md);
            fx.Search("山城夜话");
            try
            {
                fx.OnUi(() =>
                {
                    DuiBaseControl card = AppFixture.Field<LayeredListBox>(fx.Main.formSearch, "listBox1").Items.Cast<DuiBaseControl>().First(c => ((Book)c.Tag).BookMd5 == md);
                    typeof(FormSearch).GetMethod("btnRead_MouseClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(fx.Main.formSearch, new object[] { card.Controls[6], null });
                });
                Assert.True(fx.OnUi(() => fx.Main.actForm.Visible));
                AppFixture.WaitFor(() => !fx.OnUi(() => fx.Main.actForm.Visible), 5);
            }
            finally
            {
                fx.OnUi(() => fx.Main.tabSelect(Enum_tabs.search));
            }
        }

        private void LoadAutoUpdate()
        {
            typeof(FormMain).GetMethod("LoadAutoUpdate", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(fx.Main, null);
        }

        [Fact]
        public void SettingsAreSavedByOkOnlyAndShownAgainAndDriveTheTimer()
        {
            try
            {
                fx.OnUi(() =>
                {
                    Setting setting = new Setting();
                    setting.Show();
                    AppFixture.Field<ComboBox>(setting, "skinComboBoxKey").SelectedValue = (int)Keys.D5;
                    Assert.Matches("(^|\\+)5$", AppFixture.Field<Control>(setting, "labModifier").Text);
                    AppFixture.Field<CheckBox>(setting, "skinCheckBoxEnableKey").Checked = true;
                    AppFixture.Field<CheckBox>(setting, "skinCheckBoxCtrl").Checked = true;
                    AppFixture.Field<CheckBox>(setting, "skinCheckBoxShift").Checked = true;
                    AppFixture.Field<ComboBox>(setting, "skinComboBoxKey").SelectedValue = (int)Keys.B;
                    AppFixture.Field<CheckBox>(setting, "skinCheckBoxAutoUpdate").Checked = true;
                    AppFixture.Field<ComboBox>(setting, "skinComboBoxTime").SelectedValue = 60;
                    setting.btn_OK.PerformClick();
                    setting.Close();

                    Setting cancelled = new Setting();
                    cancelled.Show();
                    AppFixture.Field<ComboBox>(cancelled, "skinComboBoxTime").SelectedValue = 300;
                    cancelled.btn_cal.PerformClick();
                    cancelled.Close();
                });

                IniCfg cfg = Utils.loadCfg();
                Assert.True(cfg.EnableKeys);
                Assert.Equal((int)(KeyModifiers.Ctrl | KeyModifiers.Shift), cfg.Modifier);
                Assert.Equal((int)Keys.B, cfg.Key);
                Assert.True(cfg.AutoUpdate);
                Assert.Equal(60, cfg.Times);

                fx.OnUi(() =>
                {
                    Setting again = new Setting();
                    Assert.True(AppFixture.Field<CheckBox>(again, "skinCheckBoxCtrl").Checked);
                    Assert.False(AppFixture.Field<CheckBox>(again, "skinCheckBoxAlt").Checked);
                    Assert.Equal((int)Keys.B, AppFixture.Field<ComboBox>(again, "skinComboBoxKey").SelectedValue);
                    Assert.Equal(60, AppFixture.Field<ComboBox>(again, "skinComboBoxTime").SelectedValue);

                    LoadAutoUpdate();
                    Timer timer = AppFixture.Field<Timer>(fx.Main, "timerUpdate");
                    Assert.True(timer.Enabled);
                    Assert.Equal(60 * 1000, timer.Interval);
                });
            }
            finally
            {
                IniCfg cfg = Utils.loadCfg();
                cfg.AutoUpdate = false;
                Utils.saveCfg(cfg);
                fx.OnUi(LoadAutoUpdate);
            }
        }
    }
}
