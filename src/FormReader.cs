/*
 * Hosts a chapter reading view: a WebBrowser shows a page built from an embedded resource, and the
 * control sends chapter text and style settings to that page by invoking script functions whose
 * names come from StringHolder.StringTable. loadChapter finds a chapter by its cmd and gets its
 * content through Novel, calling downOne first when the chapter's down count is not above zero. It
 * then records reading progress in both the book info and the book list, and ShowContent resizes
 * the page, applies the style and injects the text. Theme, font family, font size and line height
 * live in the IniCfg that Utils loads and saves on each change, so menus, buttons and keys all
 * rewrite the config before ApplyStyle pushes it to the page. currentCmd, currentChapter, novel
 * and bookInfo describe the chapter last shown and are shared by navigation, reload and key
 * handling, which also toggle panels on Utils.form_main.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Text;
using System.Runtime.InteropServices;

using YouBook.Properties;
namespace YouBook
{
	 /// <summary>
	 /// COM visibility is required because InitReader sets this control as the browser's
	 /// ObjectForScripting. This exposes its public methods, such as gotopage, fontDX, setBg and
	 /// getWebHeight, to the page's script through window.external.
	 /// </summary>
	 [System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public class FormReader : UserControl
	{
		/// <summary>
		/// Chapter currently displayed. Its offset is used as a 1-based position in
		/// bookInfo.chapter by gotopage and btnReload_Click.
		/// </summary>
		private Chapter currentChapter;

		/// <summary>
		/// Stays null or empty until loadChapter first finds a chapter. That emptiness is how
		/// loadChapter tells the first load from later ones, and btnReload_Click does nothing while
		/// it is empty.
		/// </summary>
		private string currentCmd;
		private Novel novel;
		private BookInfo bookInfo;

		/// <summary>
		/// Chapter name and content, in that order, kept for the content script. It stays null
		/// until a chapter is loaded, which keeps webBrowser_DocumentCompleted from showing
		/// anything earlier.
		/// </summary>
		private object[] scriptArgs;

		// 各主题的背景色，序号与 YouBook.ini 的 Theme 及阅读页的主题相同
		private string[] themeColors = { "FFFFFF", "CCE8CF", "F5EBD2", "DCEBFA", "FBE4E8", "1E1E1E" };
		/// <summary>
		/// Time of the last key that was handled, not of the last key pressed.
		/// webBrowser_PreviewKeyDown uses it to ignore quick repeats.
		/// </summary>
		private DateTime lastKeyTime;

		private int lastKeyValue;
		private IContainer components;

		private CCWin.SkinControl.SkinPanel pnlMain;
	   private LayeredSkin.Controls.LayeredPanel layeredPanel;

		private WebBrowser webBrowser;
		private ToolTip toolTip;
		private CCWin.SkinControl.SkinButton btnFrame;
		private CCWin.SkinControl.SkinButton btnPrev;
		private CCWin.SkinControl.SkinButton btnNext;
		private CCWin.SkinControl.SkinButton btnTheme;
		private CCWin.SkinControl.SkinContextMenuStrip menuTheme;
		private ToolStripMenuItem menuTheme0;
		private ToolStripMenuItem menuTheme1;
		private ToolStripMenuItem menuTheme2;
		private ToolStripMenuItem menuTheme3;
		private ToolStripMenuItem menuTheme4;
		private ToolStripMenuItem menuTheme5;
		private CCWin.SkinControl.SkinButton btnFontLarger;
		private CCWin.SkinControl.SkinButton btnFontSmaller;
		private CCWin.SkinControl.SkinButton btnFont;
		private CCWin.SkinControl.SkinContextMenuStrip menuFont;
		private ToolStripMenuItem menuFont0;
		private ToolStripMenuItem menuFont1;
		private ToolStripMenuItem menuFont2;
		private ToolStripMenuItem menuFont3;
		private CCWin.SkinControl.SkinButton btnReload;

		public FormReader()
		{
			this.InitializeComponent();
			this.InitReader();
		}

		private void InitReader()
		{
			// The reader page is the read1 resource encoded as UTF-8. Assigning DocumentStream
			// loads it asynchronously, so its scripts can be invoked only after DocumentCompleted.
			byte[] array = Encoding.UTF8.GetBytes(Resources.read1);

			MemoryStream documentStream = new MemoryStream(array);
			this.webBrowser.DocumentStream = documentStream;
			this.webBrowser.ObjectForScripting = this;

			 // btnFrame.Tag must be set here before ToggleFrame runs, because ToggleFrame calls
			 // Tag.ToString() and compares the result.
			 this.btnFrame.Tag = StringHolder.StringTable.GetString(4214);
			this.btnFrame.DownBack = Resources.Frame_Show_2;
			this.btnFrame.MouseBack = Resources.Frame_Show_2;
			this.btnFrame.NormlBack = Resources.Frame_Show_1;
			this.toolTip.SetToolTip(btnFrame, StringHolder.StringTable.GetString(4226));

			IniCfg iniCfg = Utils.loadCfg();
			// num stays 0 when Theme is not an integer. The finally block then clamps anything
			// above 6 to 5 and anything below 0 to 0 before num indexes themeColors.
			int num = 0;
			try
			{
				num = int.Parse(iniCfg.Theme);
			}
			catch (FormatException)
			{
			}
			finally
			{
				if (num > 6)
				{
					num = 5;
				}
				if (num < 0)
				{
					num = 0;
				}
			}
			// The background is painted only when the stored Theme string is six characters long.
			// Each hex pair is parsed separately, so "CCE8CF" gives red 204, green 232 and blue
			// 207.
			if (iniCfg.Theme.Length == 6)
			{
				int red = Convert.ToInt32(this.themeColors[num].Substring(0, 2), 16);
				int green = Convert.ToInt32(this.themeColors[num].Substring(2, 2), 16);
				int blue = Convert.ToInt32(this.themeColors[num].Substring(4, 2), 16);
				this.BackColor = (this.pnlMain.BackColor = Color.FromArgb(red, green, blue));

			}
			this.UpdateMenuMarks();
		}

		 public void loadChapter(Chapter ch, string md)
		{
			 // The first-load flag is captured before currentCmd is overwritten below. It decides
			 // whether to wait for DocumentCompleted or to show the content at once.
			 bool firstChapter = string.IsNullOrEmpty(this.currentCmd);
			 // Asking for the chapter already shown skips all reloading and only refocuses the
			 // browser.
			 if (this.currentCmd != ch.cmd)
			 {
				this.novel = new Novel(md);
				this.bookInfo = this.novel.loadBookInfo();
				this.currentChapter = new Chapter();
				// The chapter is looked up by cmd, not by offset. If no entry matches,
				// currentChapter stays a new empty Chapter, currentCmd is unchanged and nothing is
				// shown.
				int num = this.bookInfo.chapter.FindIndex((Chapter c) => c.cmd == ch.cmd);
				if (num >= 0)
				{
					this.currentChapter = this.bookInfo.chapter[num];
					List<Book> list = BookList.loadBookList();
					Book book = new Book();
					// A book is matched in the book list by its MD5. If it is not there yet, the
					// book from bookInfo is appended, so the list saved below contains it.
					if (list.Exists((Book b) => b.BookMd5 == md))
					{
						book = list.Find((Book b) => b.BookMd5 == md);
					}
					else
					{
						book = this.bookInfo.book;
						list.Add(book);
					}
					this.webBrowser.Document.InvokeScript(StringHolder.StringTable.GetString(4256));
					string bkey = this.novel.getBkey();
					string content = StringHolder.StringTable.GetString(4270);
					// When down is above zero the content is loaded straight away. Otherwise
					// downOne runs first, and progress is saved only if it returned at least one
					// chapter. When neither load runs, the placeholder text from the string table
					// is shown.
					if (this.currentChapter.down > 0L)
					{
						content = this.novel.loadChapterContent(bkey, ch.offset.ToString());
						this.currentChapter.read = DateTime.Now.Ticks;
						// The chained assignment writes the same last-read offset and time into
						// both the list entry and bookInfo.book, so the two saved files agree.
						book.lastRead = this.bookInfo.book.lastRead = this.currentChapter.offset;
						book.lastReadTime = this.bookInfo.book.lastReadTime = DateTime.Now.Ticks;
						this.novel.saveBookInfo(this.bookInfo);
						BookList.saveBookList(list);
					}
					else
					{
						DownResult downResult = this.novel.downOne(this.currentChapter, this.novel.loadBookInfo());
						if (downResult.chapters.Count > 0)
						{
							content = this.novel.loadChapterContent(bkey, ch.offset.ToString());
							this.currentChapter.read = DateTime.Now.Ticks;
							book.lastRead = this.bookInfo.book.lastRead = this.currentChapter.offset;
							book.lastReadTime = this.bookInfo.book.lastReadTime = DateTime.Now.Ticks;
							this.novel.saveBookInfo(this.bookInfo);
							BookList.saveBookList(list);
						}
					}
					this.currentCmd = this.currentChapter.cmd;
					this.scriptArgs = new object[]
					{
						ch.name,
						content
					};
					// Later loads refresh the chapter list and book items, detach the
					// DocumentCompleted handler and show the content directly. The first load
					// attaches the handler instead, because the page may still be loading.
					if (!firstChapter)
					{
						Utils.form_main.formBooks.userChapter1.setList();
						Utils.form_main.formBooks.checkAllItem(list);
						this.webBrowser.DocumentCompleted -= new WebBrowserDocumentCompletedEventHandler(this.webBrowser_DocumentCompleted);
						this.ShowContent();
					}
					else
					{
						this.webBrowser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(this.webBrowser_DocumentCompleted);
					}
					Utils.form_main.actFormHide();
					this.webBrowser.Focus();
					return;
				}
			 }
			 this.webBrowser.Focus();
		 }
		/// <summary>
		/// Order matters here. The page is sized and styled first, then the content script receives
		/// scriptArgs, so the text is laid out with the current width and font.
		/// </summary>
		private void ShowContent()
		{
			this.ResizeBrowser();
			this.ApplyStyle();
			this.webBrowser.Document.InvokeScript(StringHolder.StringTable.GetString(4284), this.scriptArgs);
			this.webBrowser.Focus();
		}

		 /// <summary>
		 /// The config is reloaded on each call, so the latest saved settings are used. Theme, font
		 /// family, font size and line height are joined with table separators and passed to the
		 /// page as a single string argument.
		 /// </summary>
		 private void ApplyStyle()
		{
			 IniCfg iniCfg = Utils.loadCfg();
			 string arg = string.Concat(new string[]
			 {
				iniCfg.Theme,
				StringHolder.StringTable.GetString(4310),
				iniCfg.Fontfamily,
				StringHolder.StringTable.GetString(4316),
				iniCfg.Fontsize,
				StringHolder.StringTable.GetString(4322),
				iniCfg.Lineheight
			 });
			 object[] args = new object[]
			 {
				arg
			 };
			 this.webBrowser.Document.InvokeScript(StringHolder.StringTable.GetString(4328), args);
		}

		 private void ResizeBrowser()
		{
			 // The method does nothing while the panel has zero width or height or no document
			 // exists yet. pnlMain_Resize and ShowContent can therefore both call it at any time.
			 if (this.pnlMain.Width != 0 && this.pnlMain.Height != 0 && this.webBrowser.Document != null)
			 {
				this.webBrowser.Width = this.pnlMain.Width + 3;
				this.webBrowser.Height = this.pnlMain.Height + 4;
				this.webBrowser.Left = -2;
				this.webBrowser.Top = -2;
				// This picks a content width from the panel width. Widths up to 640 give 320, up
				// to 960 give 640, up to 1440 give 960, and anything wider gives 1280. For
				// example, a panel 1000 wide gives 960.
				int num = 960;
				if (this.pnlMain.Width > 640)
				{
					if (this.pnlMain.Width > 960)
					{
						if (this.pnlMain.Width > 1440)
						{
							num = 1280;
						}
						else
						{
							num = 960;
						}
					}
					else
					{
						num = 640;
					}
				}
				else
				{
					num = 320;
				}
				object[] args = new object[]
				{
					num
				};
				this.webBrowser.Document.InvokeScript(StringHolder.StringTable.GetString(4352), args);
				this.webBrowser.Focus();
				this.webBrowser.Document.InvokeScript(StringHolder.StringTable.GetString(4372));
			 }
		}

		/// <summary>
		/// Each theme and font menu item first has a table string removed from its text. Then the
		/// item matching the config gets a table string appended. A null or unmatched Theme or
		/// Fontfamily leaves those items without the addition.
		/// </summary>
		private void UpdateMenuMarks()
		{
			 this.menuTheme0.Text = this.menuTheme0.Text.Replace(StringHolder.StringTable.GetString(4386), "");
			 this.menuTheme1.Text = this.menuTheme1.Text.Replace(StringHolder.StringTable.GetString(4392), "");
			 this.menuTheme2.Text = this.menuTheme2.Text.Replace(StringHolder.StringTable.GetString(4398), "");
			 this.menuTheme3.Text = this.menuTheme3.Text.Replace(StringHolder.StringTable.GetString(4404), "");
			 this.menuTheme4.Text = this.menuTheme4.Text.Replace(StringHolder.StringTable.GetString(4410), "");
			 this.menuTheme5.Text = this.menuTheme5.Text.Replace(StringHolder.StringTable.GetString(4416), "");
			 IniCfg iniCfg = Utils.loadCfg();
			 string theme = iniCfg.Theme;
			 if (theme != null)
			 {
				int num;
				// The name-to-index map for themes is built only the first time, while
				// NameIndex.ThemeIndex is null, and is reused afterwards.
				if (NameIndex.ThemeIndex == null)
				{
				   Dictionary<string, int> dictionary = new Dictionary<string, int>(6);
				   dictionary.Add(StringHolder.StringTable.GetString(4422), 0);
				   dictionary.Add(StringHolder.StringTable.GetString(4428), 1);
				   dictionary.Add(StringHolder.StringTable.GetString(4434), 2);
				   dictionary.Add(StringHolder.StringTable.GetString(4440), 3);
				   dictionary.Add(StringHolder.StringTable.GetString(4446), 4);
				   dictionary.Add(StringHolder.StringTable.GetString(4452), 5);
				   NameIndex.ThemeIndex = dictionary;
				}
				if (NameIndex.ThemeIndex.TryGetValue(theme, out num))
				{
				   switch (num)
				   {
				   case 0:
					  this.menuTheme0.Text += StringHolder.StringTable.GetString(4458);
					  break;
				   case 1:
					  this.menuTheme1.Text += StringHolder.StringTable.GetString(4464);
					  break;
				   case 2:
					  this.menuTheme2.Text += StringHolder.StringTable.GetString(4470);
					  break;
				   case 3:
					  this.menuTheme3.Text += StringHolder.StringTable.GetString(4476);
					  break;
				   case 4:
					  this.menuTheme4.Text += StringHolder.StringTable.GetString(4482);
					  break;
				   case 5:
					  this.menuTheme5.Text += StringHolder.StringTable.GetString(4488);
					  break;
				   }
				}
			 }
			 this.menuFont0.Text = this.menuFont0.Text.Replace(StringHolder.StringTable.GetString(4494), "");
			 this.menuFont1.Text = this.menuFont1.Text.Replace(StringHolder.StringTable.GetString(4500), "");
			 this.menuFont2.Text = this.menuFont2.Text.Replace(StringHolder.StringTable.GetString(4506), "");
			 this.menuFont3.Text = this.menuFont3.Text.Replace(StringHolder.StringTable.GetString(4512), "");
			 // Fontfamily is compared against four table strings in turn. The early returns mean
			 // at most one font item is changed.
			 string font = iniCfg.Fontfamily;
			if (font != null)
			{
			   if (font == StringHolder.StringTable.GetString(4518))
			   {
				  this.menuFont0.Text += StringHolder.StringTable.GetString(4554);
				  return;
			   }
			   if (font != StringHolder.StringTable.GetString(4526))
			   {
				  if (font != StringHolder.StringTable.GetString(4534))
				  {
					 if (font == StringHolder.StringTable.GetString(4546))
					 {
						this.menuFont3.Text += StringHolder.StringTable.GetString(4572);
					 }

					 return;
				  }

				  this.menuFont2.Text += StringHolder.StringTable.GetString(4566);
				  return;
			   }

			   this.menuFont1.Text += StringHolder.StringTable.GetString(4560);
			}
		}

		 /// <summary>
		 /// Only six-character colours are applied. Non-hex characters make Convert.ToInt32 throw a
		 /// FormatException, and a null col throws on Length. A successful call also makes every
		 /// toolbar button visible.
		 /// </summary>
		 public void setBg(string col)
		{
			 if (col.Length == 6)
			 {
				int red = Convert.ToInt32(col.Substring(0, 2), 16);
				int green = Convert.ToInt32(col.Substring(2, 2), 16);
				int blue = Convert.ToInt32(col.Substring(4, 2), 16);
				this.BackColor = (this.pnlMain.BackColor = Color.FromArgb(red, green, blue));
				this.btnFont.Visible = true;
				this.btnFontLarger.Visible = true;
				this.btnFontSmaller.Visible = true;
				this.btnFrame.Visible = true;
				this.btnNext.Visible = true;
				this.btnPrev.Visible = true;
				this.btnTheme.Visible = true;
				   this.btnReload.Visible = true;

			 }
		}

		 /// <summary>
		 /// Returns the browser height, which ResizeBrowser sets to the panel height plus 4.
		 /// </summary>
		 public int getWebHeight()
		{
		   return this.webBrowser.Height;
		}

		 /// <summary>
		 /// bookInfo is reloaded from Novel, and chapter[k] is treated as the chapter with offset
		 /// k+1. From offset 5, the first branch loads index 3 (offset 4) and the second loads
		 /// index 5 (offset 6). Any other value of i does nothing.
		 /// </summary>
		 public void gotopage(string i)
		{
			 BookInfo info = this.novel.loadBookInfo();
			 if (i == StringHolder.StringTable.GetString(4578))
			 {
				 // At offset 1 there is no earlier entry, so a message is shown instead of
				 // loading.
				 if (this.currentChapter.offset == 1)
				 {
					Utils.form_main.showMessage(StringHolder.StringTable.GetString(4584));
				 }
				 else
				 {
					this.loadChapter(info.chapter[this.currentChapter.offset - 2], info.book.BookMd5);
				 }
			 }
			 else if (i == StringHolder.StringTable.GetString(4604))
			 {
				 // On the last chapter a message is shown, and BookList.Add is called with the
				 // book's MD5 and false.
				 if (this.currentChapter.offset == info.book.chapterNum)
				 {
					Utils.form_main.showMessage(StringHolder.StringTable.GetString(4610));
					BookList.Add(info.book.BookMd5, false);
				 }
				 else
				 {
					this.loadChapter(info.chapter[this.currentChapter.offset], info.book.BookMd5);
				 }
			 }
		}

		private void pnlMain_Resize(object sender, EventArgs e)
		{
			this.ResizeBrowser();

		}

		private void webBrowser_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			 DateTime now = DateTime.Now;
			 TimeSpan timeSpan = now - this.lastKeyTime;
			 int keyValue = e.KeyValue;
			 // The same key arriving less than 100 ms after the last handled key is ignored.
			 // Because lastKeyTime moves only when a key is handled, a key auto-repeating every 30
			 // ms is handled at 0, 120 and 240 ms.
			 bool repeatedKey = timeSpan.Hours == 0 && timeSpan.Minutes == 0 && timeSpan.Seconds == 0 && timeSpan.Milliseconds < 100 && keyValue == this.lastKeyValue;
			 if (!repeatedKey)
			 {
				this.lastKeyValue = e.KeyValue;
				this.lastKeyTime = now;

				switch (e.KeyCode)
				{
				case Keys.Left:
					this.gotopage(StringHolder.StringTable.GetString(4632));
					break;
				// Escape always restores the framed layout with the same Tag, images and tooltip
				// as InitReader. The reader is hidden while the left panels are shown and then
				// made visible again.
				case Keys.Escape:
					this.btnFrame.Tag = StringHolder.StringTable.GetString(4638);
					this.btnFrame.DownBack = Resources.Frame_Show_2;
					this.btnFrame.MouseBack = Resources.Frame_Show_2;
					this.btnFrame.NormlBack = Resources.Frame_Show_1;
					this.toolTip.SetToolTip(btnFrame, StringHolder.StringTable.GetString(4650));
					Utils.form_main.formBooks.userChapter1.formReader1.Visible = false;
					Utils.form_main.formBooks.leftPanel.Visible = true;
					Utils.form_main.formBooks.userChapter1.pnl_l.Visible = true;
					Utils.form_main.formBooks.userChapter1.formReader1.Visible = true;
					break;
				case Keys.Right:
					this.gotopage(StringHolder.StringTable.GetString(4680));
					break;
				}
				// This second switch runs after the first. Key values 107 and 187 call fontDX with
				// one table string, 109 and 189 with another, and 122 toggles the frame.
				switch (e.KeyValue)
				{
				case 107:
				case 187:
					this.fontDX(StringHolder.StringTable.GetString(4686));
					break;
				case 109:
				case 189:
					this.fontDX(StringHolder.StringTable.GetString(4692));
					break;
				case 122:
					this.ToggleFrame();
					break;
				}
			 }
		   // This script call runs on every key event, including ignored repeats.
		   this.webBrowser.Document.InvokeScript(StringHolder.StringTable.GetString(4698));
		}

		private void webBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
		{
			// The page can finish loading before any chapter is chosen. Content is shown only once
			// loadChapter has filled scriptArgs.
			if (this.scriptArgs != null)
			{
				this.ShowContent();
			}
		}

		/// <summary>
		/// Tag records the frame state. One matching string hides the left panel and pnl_l and
		/// switches to the hide images, the other restores them. A Tag matching neither string
		/// leaves everything unchanged.
		/// </summary>
		private void ToggleFrame()
		{
			 if (this.btnFrame.Tag.ToString() == StringHolder.StringTable.GetString(4712))
			 {
				this.btnFrame.Tag = StringHolder.StringTable.GetString(4724);
				this.btnFrame.DownBack = Resources.Frame_Hide_2;
				this.btnFrame.MouseBack = Resources.Frame_Hide_2;
				this.btnFrame.NormlBack = Resources.Frame_Hide_1;
				this.toolTip.SetToolTip(btnFrame, StringHolder.StringTable.GetString(4736));
				Utils.form_main.formBooks.userChapter1.formReader1.Visible = false;
				Utils.form_main.formBooks.leftPanel.Visible = false;
				Utils.form_main.formBooks.userChapter1.pnl_l.Visible = false;
				Utils.form_main.formBooks.userChapter1.formReader1.Visible = true;
			 }
			 else
			 {
				if (this.btnFrame.Tag.ToString() == StringHolder.StringTable.GetString(4768))
				{
				   this.btnFrame.Tag = StringHolder.StringTable.GetString(4780);
				   this.btnFrame.DownBack = Resources.Frame_Show_2;
				   this.btnFrame.MouseBack = Resources.Frame_Show_2;
				   this.btnFrame.NormlBack = Resources.Frame_Show_1;
				   this.toolTip.SetToolTip(btnFrame, StringHolder.StringTable.GetString(4792));
				   Utils.form_main.formBooks.userChapter1.formReader1.Visible = false;
				   Utils.form_main.formBooks.leftPanel.Visible = true;
				   Utils.form_main.formBooks.userChapter1.pnl_l.Visible = true;
				   Utils.form_main.formBooks.userChapter1.formReader1.Visible = true;
				}
			 }
		}

		private void btnFrame_Click(object sender, EventArgs e)
		{
			this.ToggleFrame();
		}

		private void btnPrev_Click(object sender, EventArgs e)
		{
			this.gotopage(StringHolder.StringTable.GetString(4822));

		}

		private void btnNext_Click(object sender, EventArgs e)
		{
			this.gotopage(StringHolder.StringTable.GetString(4828));
		}

		private void btnTheme_Click(object sender, EventArgs e)
		{
			// The menu opens relative to the button. With the 16-pixel button the offset is (16 -
			// 160, -10), that is (-144, -10), which places it to the button's left.
			this.menuTheme.Show(this.btnTheme, new Point(this.btnTheme.Size.Width - 160, -10));
		}

		/// <summary>
		/// Each theme item saves its own table string as Theme, then refreshes the menu marks and
		/// the page style. The control's own BackColor is not changed here, only in InitReader and
		/// setBg.
		/// </summary>
		private void menuTheme0_Click(object sender, EventArgs e)
		{
			IniCfg iniCfg = Utils.loadCfg();
			iniCfg.Theme = StringHolder.StringTable.GetString(4834);
			Utils.saveCfg(iniCfg);
			this.UpdateMenuMarks();
			this.ApplyStyle();
		}

		private void menuTheme1_Click(object sender, EventArgs e)
		{
			IniCfg iniCfg = Utils.loadCfg();
			iniCfg.Theme = StringHolder.StringTable.GetString(4840);
			Utils.saveCfg(iniCfg);
			this.UpdateMenuMarks();
			this.ApplyStyle();
		}

		private void menuTheme2_Click(object sender, EventArgs e)
		{
			IniCfg iniCfg = Utils.loadCfg();
			iniCfg.Theme = StringHolder.StringTable.GetString(4846);
			Utils.saveCfg(iniCfg);
			this.UpdateMenuMarks();
			this.ApplyStyle();
		}

		private void menuTheme3_Click(object sender, EventArgs e)
		{
			IniCfg iniCfg = Utils.loadCfg();
			iniCfg.Theme = StringHolder.StringTable.GetString(4852);
			Utils.saveCfg(iniCfg);
			this.UpdateMenuMarks();
			this.ApplyStyle();
		}

		private void menuTheme4_Click(object sender, EventArgs e)
		{
			IniCfg iniCfg = Utils.loadCfg();
			iniCfg.Theme = StringHolder.StringTable.GetString(4858);
			Utils.saveCfg(iniCfg);
			this.UpdateMenuMarks();
			this.ApplyStyle();
		}

		private void menuTheme5_Click(object sender, EventArgs e)
		{
			IniCfg iniCfg = Utils.loadCfg();
			iniCfg.Theme = StringHolder.StringTable.GetString(4864);
			Utils.saveCfg(iniCfg);
			this.UpdateMenuMarks();
			this.ApplyStyle();
		}

		 /// <summary>
		 /// Fontsize must parse as an integer, otherwise int.Parse throws. One dx string shrinks
		 /// the size by 2 while it is above 14, and the other grows it by 2 while it is below 30.
		 /// So 16 stops at 14 and 28 stops at 30, while 15 can reach 13 and 29 can reach 31. Any
		 /// other dx saves the size unchanged and still reapplies the style.
		 /// </summary>
		 public void fontDX(string dx)
		{
			 IniCfg iniCfg = Utils.loadCfg();
			 int num = int.Parse(iniCfg.Fontsize);
			 if (dx == StringHolder.StringTable.GetString(4870))
			 {
				if (num > 14)
				{
				   num -= 2;
				}
			 }
			 else
			 {
				if (dx == StringHolder.StringTable.GetString(4876))
				{
				   if (num < 30)
				   {
					  num += 2;
				   }
				}
			 }
			 iniCfg.Fontsize = num.ToString();
			 Utils.saveCfg(iniCfg);
			 this.ApplyStyle();
		}

		private void btnFontLarger_Click(object sender, EventArgs e)
		{
			this.fontDX(StringHolder.StringTable.GetString(4882));
		}

		private void btnFontSmaller_Click(object sender, EventArgs e)
		{
			this.fontDX(StringHolder.StringTable.GetString(4888));
		}

		private void btnFont_Click(object sender, EventArgs e)
		{
			// The same offset scheme as the theme menu is used. With the 16-pixel button the menu
			// opens at (-122, -20).
			this.menuFont.Show(this.btnFont, new Point(this.btnFont.Size.Width - 138, -20));
		}

		/// <summary>
		/// Each font item stores its own table string as Fontfamily, then refreshes the marks and
		/// restyles the page.
		/// </summary>
		private void menuFont0_Click(object sender, EventArgs e)
		{
			IniCfg iniCfg = Utils.loadCfg();
			iniCfg.Fontfamily = StringHolder.StringTable.GetString(4894);
			Utils.saveCfg(iniCfg);
			this.UpdateMenuMarks();
			this.ApplyStyle();
		}

		private void menuFont1_Click(object sender, EventArgs e)
		{
			IniCfg iniCfg = Utils.loadCfg();
			iniCfg.Fontfamily = StringHolder.StringTable.GetString(4902);
			Utils.saveCfg(iniCfg);
			this.UpdateMenuMarks();
			this.ApplyStyle();
		}

		private void menuFont2_Click(object sender, EventArgs e)
		{
			IniCfg iniCfg = Utils.loadCfg();
			iniCfg.Fontfamily = StringHolder.StringTable.GetString(4910);
			Utils.saveCfg(iniCfg);
			this.UpdateMenuMarks();
			this.ApplyStyle();
		}

		private void menuFont3_Click(object sender, EventArgs e)
		{
			IniCfg iniCfg = Utils.loadCfg();
			iniCfg.Fontfamily = StringHolder.StringTable.GetString(4922);
			Utils.saveCfg(iniCfg);
			this.UpdateMenuMarks();
			this.ApplyStyle();
		}

		private void btnReload_Click(object sender, EventArgs e)
		{
			 // Reload works only after a chapter has been shown, and only when getSimilarChapter
			 // returns true. It stores the new content in scriptArgs, so a later DocumentCompleted
			 // shows the refreshed text.
			 if (!string.IsNullOrEmpty(this.currentCmd))
			 {
				if (this.novel.getSimilarChapter(this.currentChapter, this.bookInfo))
				{
				   string bkey = this.novel.getBkey();
				   string value = this.novel.loadChapterContent(bkey, this.currentChapter.offset.ToString());
				   this.scriptArgs = new object[]
				   {
					  this.currentChapter.name,
					  value
				   };
				   this.webBrowser.Document.InvokeScript(StringHolder.StringTable.GetString(4930), this.scriptArgs);
				}
			 }
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the panel, toolbar buttons, menus and browser. The browser starts at 1x1 and has
		/// navigation, drag and drop, its context menu and shortcuts disabled. ResizeBrowser gives
		/// it its real size, and PreviewKeyDown and pnlMain.Resize are wired here.
		/// </summary>
		private void InitializeComponent()
		{
			 this.components = new System.ComponentModel.Container();
			 System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(FormReader));
			 this.pnlMain = new CCWin.SkinControl.SkinPanel();
			 this.btnReload = new CCWin.SkinControl.SkinButton();
			 this.btnFont = new CCWin.SkinControl.SkinButton();
			 this.btnFontSmaller = new CCWin.SkinControl.SkinButton();
			 this.btnFontLarger = new CCWin.SkinControl.SkinButton();
			 this.btnTheme = new CCWin.SkinControl.SkinButton();
			 this.btnNext = new CCWin.SkinControl.SkinButton();
			 this.btnPrev = new CCWin.SkinControl.SkinButton();
			 this.btnFrame = new CCWin.SkinControl.SkinButton();
			 this.layeredPanel = new LayeredSkin.Controls.LayeredPanel();
			 this.webBrowser = new System.Windows.Forms.WebBrowser();
			 this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			 this.menuTheme = new CCWin.SkinControl.SkinContextMenuStrip();
			 this.menuTheme0 = new System.Windows.Forms.ToolStripMenuItem();
			 this.menuTheme1 = new System.Windows.Forms.ToolStripMenuItem();
			 this.menuTheme2 = new System.Windows.Forms.ToolStripMenuItem();
			 this.menuTheme3 = new System.Windows.Forms.ToolStripMenuItem();
			 this.menuTheme4 = new System.Windows.Forms.ToolStripMenuItem();
			 this.menuTheme5 = new System.Windows.Forms.ToolStripMenuItem();
			 this.menuFont = new CCWin.SkinControl.SkinContextMenuStrip();
			 this.menuFont0 = new System.Windows.Forms.ToolStripMenuItem();
			 this.menuFont1 = new System.Windows.Forms.ToolStripMenuItem();
			 this.menuFont2 = new System.Windows.Forms.ToolStripMenuItem();
			 this.menuFont3 = new System.Windows.Forms.ToolStripMenuItem();
			 this.pnlMain.SuspendLayout();
			 this.menuTheme.SuspendLayout();
			 this.menuFont.SuspendLayout();
			 base.SuspendLayout();
			 this.pnlMain.BackColor = System.Drawing.Color.Transparent;
			 this.pnlMain.Controls.Add(this.btnReload);
			 this.pnlMain.Controls.Add(this.btnFont);
			 this.pnlMain.Controls.Add(this.btnFontSmaller);
			 this.pnlMain.Controls.Add(this.btnFontLarger);
			 this.pnlMain.Controls.Add(this.btnTheme);
			 this.pnlMain.Controls.Add(this.btnNext);
			 this.pnlMain.Controls.Add(this.btnPrev);
			 this.pnlMain.Controls.Add(this.btnFrame);
			 this.pnlMain.Controls.Add(this.layeredPanel);
			 this.pnlMain.Controls.Add(this.webBrowser);
			 this.pnlMain.ControlState = CCWin.SkinClass.ControlState.Normal;
			 this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			 this.pnlMain.DownBack = null;
			 this.pnlMain.Location = new System.Drawing.Point(0, 0);
			 this.pnlMain.MouseBack = null;
			 this.pnlMain.Name = StringHolder.StringTable.GetString(4956);
			 this.pnlMain.NormlBack = null;
			 this.pnlMain.Size = new System.Drawing.Size(735, 558);
			 this.pnlMain.TabIndex = 7;
			 this.pnlMain.Resize += new System.EventHandler(this.pnlMain_Resize);
			 this.btnReload.BackColor = System.Drawing.Color.Transparent;
			 this.btnReload.ControlState = CCWin.SkinClass.ControlState.Normal;
			 this.btnReload.Cursor = System.Windows.Forms.Cursors.Hand;
			 this.btnReload.DownBack = Resources.Reload2;
			 this.btnReload.DrawType = CCWin.SkinControl.DrawStyle.Img;
			 this.btnReload.IsEnabledDraw = false;
			 this.btnReload.Location = new System.Drawing.Point(79, 9);
			 this.btnReload.MouseBack = Resources.Reload2;
			 this.btnReload.Name = StringHolder.StringTable.GetString(4972);
			 this.btnReload.NormlBack = Resources.Reload1;
			 this.btnReload.Size = new System.Drawing.Size(16, 16);
			 this.btnReload.TabIndex = 20;
			 this.toolTip.SetToolTip(this.btnReload, StringHolder.StringTable.GetString(4996));
			 this.btnReload.UseVisualStyleBackColor = false;
			 this.btnReload.Click += new System.EventHandler(this.btnReload_Click);
			 this.btnFont.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			 this.btnFont.BackColor = System.Drawing.Color.Transparent;
			 this.btnFont.ControlState = CCWin.SkinClass.ControlState.Normal;
			 this.btnFont.Cursor = System.Windows.Forms.Cursors.Hand;
			 this.btnFont.DownBack = Resources.font2;
			 this.btnFont.DrawType = CCWin.SkinControl.DrawStyle.Img;
			 this.btnFont.IsEnabledDraw = false;
			 this.btnFont.Location = new System.Drawing.Point(691, 79);
			 this.btnFont.MouseBack = Resources.font2;
			 this.btnFont.Name = StringHolder.StringTable.GetString(5008);
			 this.btnFont.NormlBack = Resources.font1;
			 this.btnFont.Size = new System.Drawing.Size(16, 16);
			 this.btnFont.TabIndex = 19;
			 this.toolTip.SetToolTip(this.btnFont, StringHolder.StringTable.GetString(5028));
			 this.btnFont.UseVisualStyleBackColor = false;
			 this.btnFont.Click += new System.EventHandler(this.btnFont_Click);
			 this.btnFontSmaller.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			 this.btnFontSmaller.BackColor = System.Drawing.Color.Transparent;
			 this.btnFontSmaller.ControlState = CCWin.SkinClass.ControlState.Normal;
			 this.btnFontSmaller.Cursor = System.Windows.Forms.Cursors.Hand;
			 this.btnFontSmaller.DownBack = Resources.fontx2;
			 this.btnFontSmaller.DrawType = CCWin.SkinControl.DrawStyle.Img;
			 this.btnFontSmaller.IsEnabledDraw = false;
			 this.btnFontSmaller.Location = new System.Drawing.Point(691, 151);
			 this.btnFontSmaller.MouseBack = Resources.fontx2;
			 this.btnFontSmaller.Name = StringHolder.StringTable.GetString(5040);
			 this.btnFontSmaller.NormlBack = Resources.fontx1;
			 this.btnFontSmaller.Size = new System.Drawing.Size(16, 16);
			 this.btnFontSmaller.TabIndex = 18;
			 this.toolTip.SetToolTip(this.btnFontSmaller, StringHolder.StringTable.GetString(5062));
			 this.btnFontSmaller.UseVisualStyleBackColor = false;
			 this.btnFontSmaller.Click += new System.EventHandler(this.btnFontSmaller_Click);
			 this.btnFontLarger.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			 this.btnFontLarger.BackColor = System.Drawing.Color.Transparent;
			 this.btnFontLarger.ControlState = CCWin.SkinClass.ControlState.Normal;
			 this.btnFontLarger.Cursor = System.Windows.Forms.Cursors.Hand;
			 this.btnFontLarger.DownBack = Resources.fontd2;
			 this.btnFontLarger.DrawType = CCWin.SkinControl.DrawStyle.Img;
			 this.btnFontLarger.IsEnabledDraw = false;
			 this.btnFontLarger.Location = new System.Drawing.Point(691, 115);
			 this.btnFontLarger.MouseBack = Resources.fontd2;
			 this.btnFontLarger.Name = StringHolder.StringTable.GetString(5086);
			 this.btnFontLarger.NormlBack = Resources.fontd1;
			 this.btnFontLarger.Size = new System.Drawing.Size(16, 16);
			 this.btnFontLarger.TabIndex = 17;
			 this.toolTip.SetToolTip(this.btnFontLarger, StringHolder.StringTable.GetString(5108));
			 this.btnFontLarger.UseVisualStyleBackColor = false;
			 this.btnFontLarger.Click += new System.EventHandler(this.btnFontLarger_Click);
			 this.btnTheme.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			 this.btnTheme.BackColor = System.Drawing.Color.Transparent;
			 this.btnTheme.ControlState = CCWin.SkinClass.ControlState.Normal;
			 this.btnTheme.Cursor = System.Windows.Forms.Cursors.Hand;
			 this.btnTheme.DownBack = Resources.zuti2;
			 this.btnTheme.DrawType = CCWin.SkinControl.DrawStyle.Img;
			 this.btnTheme.IsEnabledDraw = false;
			 this.btnTheme.Location = new System.Drawing.Point(691, 43);
			 this.btnTheme.MouseBack = Resources.zuti2;
			 this.btnTheme.Name = StringHolder.StringTable.GetString(5132);
			 this.btnTheme.NormlBack = Resources.zuti1;
			 this.btnTheme.Size = new System.Drawing.Size(16, 16);
			 this.btnTheme.TabIndex = 16;
			 this.toolTip.SetToolTip(this.btnTheme, StringHolder.StringTable.GetString(5152));
			 this.btnTheme.UseVisualStyleBackColor = false;
			 this.btnTheme.Click += new System.EventHandler(this.btnTheme_Click);
			 this.btnNext.BackColor = System.Drawing.Color.Transparent;
			 this.btnNext.ControlState = CCWin.SkinClass.ControlState.Normal;
			 this.btnNext.Cursor = System.Windows.Forms.Cursors.Hand;
			 this.btnNext.DownBack = Resources.next2;
			 this.btnNext.DrawType = CCWin.SkinControl.DrawStyle.Img;
			 this.btnNext.IsEnabledDraw = false;
			 this.btnNext.Location = new System.Drawing.Point(50, 9);
			 this.btnNext.MouseBack = Resources.next2;
			 this.btnNext.Name = StringHolder.StringTable.GetString(5164);
			 this.btnNext.NormlBack = Resources.next1;
			 this.btnNext.Size = new System.Drawing.Size(16, 16);
			 this.btnNext.TabIndex = 15;
			 this.toolTip.SetToolTip(this.btnNext, StringHolder.StringTable.GetString(5184));
			 this.btnNext.UseVisualStyleBackColor = false;
			 this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			 this.btnPrev.BackColor = System.Drawing.Color.Transparent;
			 this.btnPrev.ControlState = CCWin.SkinClass.ControlState.Normal;
			 this.btnPrev.Cursor = System.Windows.Forms.Cursors.Hand;
			 this.btnPrev.DownBack = Resources.prev2;
			 this.btnPrev.DrawType = CCWin.SkinControl.DrawStyle.Img;
			 this.btnPrev.IsEnabledDraw = false;
			 this.btnPrev.Location = new System.Drawing.Point(21, 9);
			 this.btnPrev.MouseBack = Resources.prev2;
			 this.btnPrev.Name = StringHolder.StringTable.GetString(5206);
			 this.btnPrev.NormlBack = Resources.prev1;
			 this.btnPrev.Size = new System.Drawing.Size(16, 16);
			 this.btnPrev.TabIndex = 14;
			 this.toolTip.SetToolTip(this.btnPrev, StringHolder.StringTable.GetString(5224));
			 this.btnPrev.UseVisualStyleBackColor = false;
			 this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
			 this.btnFrame.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			 this.btnFrame.BackColor = System.Drawing.Color.Transparent;
			 this.btnFrame.ControlState = CCWin.SkinClass.ControlState.Normal;
			 this.btnFrame.Cursor = System.Windows.Forms.Cursors.Hand;
			 this.btnFrame.DownBack = null;
			 this.btnFrame.DrawType = CCWin.SkinControl.DrawStyle.Img;
			 this.btnFrame.IsEnabledDraw = false;
			 this.btnFrame.Location = new System.Drawing.Point(692, 11);
			 this.btnFrame.MouseBack = null;
			 this.btnFrame.Name = StringHolder.StringTable.GetString(5246);
			 this.btnFrame.NormlBack = null;
			 this.btnFrame.Size = new System.Drawing.Size(15, 12);
			 this.btnFrame.TabIndex = 13;
			 this.btnFrame.UseVisualStyleBackColor = false;
			 this.btnFrame.Click += new System.EventHandler(this.btnFrame_Click);
			 this.layeredPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			 this.layeredPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			 this.layeredPanel.Borders.BottomColor = System.Drawing.Color.FromArgb(201, 221, 255);
			 this.layeredPanel.Borders.BottomWidth = 0;
			 this.layeredPanel.Borders.LeftColor = System.Drawing.Color.White;
			 this.layeredPanel.Borders.LeftWidth = 0;
			 this.layeredPanel.Borders.RightColor = System.Drawing.Color.White;
			 this.layeredPanel.Borders.RightWidth = 0;
			 this.layeredPanel.Borders.TopColor = System.Drawing.Color.Empty;
			 this.layeredPanel.Borders.TopWidth = 1;
			 this.layeredPanel.Canvas = (System.Drawing.Bitmap)componentResourceManager.GetObject(StringHolder.StringTable.GetString(5268));
			 this.layeredPanel.Location = new System.Drawing.Point(149, 467);
			 this.layeredPanel.Name = StringHolder.StringTable.GetString(5306);
			 this.layeredPanel.Size = new System.Drawing.Size(90, 40);
			 this.layeredPanel.TabIndex = 6;
			 this.layeredPanel.Visible = false;
			 this.webBrowser.AllowNavigation = false;
			 this.webBrowser.AllowWebBrowserDrop = false;
			 this.webBrowser.IsWebBrowserContextMenuEnabled = false;
			 this.webBrowser.Location = new System.Drawing.Point(123, 110);
			 this.webBrowser.MinimumSize = new System.Drawing.Size(1, 1);
			 this.webBrowser.Name = StringHolder.StringTable.GetString(5330);
			 this.webBrowser.Size = new System.Drawing.Size(1, 1);
			 this.webBrowser.TabIndex = 9;
			 this.webBrowser.WebBrowserShortcutsEnabled = false;
			 this.webBrowser.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.webBrowser_PreviewKeyDown);
			 this.menuTheme.AllowMerge = false;
			 this.menuTheme.Arrow = System.Drawing.Color.Transparent;
			 this.menuTheme.Back = System.Drawing.Color.FromArgb(250, 250, 250);
			 this.menuTheme.BackColor = System.Drawing.SystemColors.Control;
			 this.menuTheme.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			 this.menuTheme.BackRadius = 4;
			 this.menuTheme.Base = System.Drawing.Color.Transparent;
			 this.menuTheme.DropDownImageSeparator = System.Drawing.Color.FromArgb(193, 220, 255);
			 this.menuTheme.DropShadowEnabled = false;
			 this.menuTheme.Font = new System.Drawing.Font(StringHolder.StringTable.GetString(5356), 10f);
			 this.menuTheme.Fore = System.Drawing.SystemColors.MenuHighlight;
			 this.menuTheme.HoverFore = System.Drawing.Color.Black;
			 this.menuTheme.ImageScalingSize = new System.Drawing.Size(24, 24);
			 this.menuTheme.ItemAnamorphosis = false;
			 this.menuTheme.ItemBorder = System.Drawing.Color.FromArgb(193, 220, 255);
			 this.menuTheme.ItemBorderShow = false;
			 this.menuTheme.ItemHover = System.Drawing.Color.FromArgb(228, 240, 255);
			 this.menuTheme.ItemPressed = System.Drawing.Color.FromArgb(228, 240, 255);
			 this.menuTheme.ItemRadius = 4;
			 this.menuTheme.ItemRadiusStyle = CCWin.SkinClass.RoundStyle.None;
			 this.menuTheme.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
			 {
				this.menuTheme0,
				this.menuTheme1,
				this.menuTheme2,
				this.menuTheme3,
				this.menuTheme4,
				this.menuTheme5
			 });
			 this.menuTheme.ItemSplitter = System.Drawing.Color.FromArgb(193, 220, 255);
			 this.menuTheme.Name = StringHolder.StringTable.GetString(5364);
			 this.menuTheme.RadiusStyle = CCWin.SkinClass.RoundStyle.None;
			 this.menuTheme.ShowCheckMargin = true;
			 this.menuTheme.Size = new System.Drawing.Size(134, 184);
			 this.menuTheme.SkinAllColor = false;
			 this.menuTheme.TitleAnamorphosis = true;
			 this.menuTheme.TitleColor = System.Drawing.Color.FromArgb(250, 250, 250);
			 this.menuTheme.TitleRadius = 4;
			 this.menuTheme.TitleRadiusStyle = CCWin.SkinClass.RoundStyle.All;
			 this.menuTheme0.Font = new System.Drawing.Font(StringHolder.StringTable.GetString(5410), 10f);
			 this.menuTheme0.ForeColor = System.Drawing.Color.FromArgb(69, 69, 69);
			 this.menuTheme0.Image = Resources.theme0;
			 this.menuTheme0.Name = StringHolder.StringTable.GetString(5424);
			 this.menuTheme0.Size = new System.Drawing.Size(133, 30);
			 this.menuTheme0.Text = StringHolder.StringTable.GetString(5440);
			 this.menuTheme0.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
			 this.menuTheme0.Click += new System.EventHandler(this.menuTheme0_Click);
			 this.menuTheme1.Font = new System.Drawing.Font(StringHolder.StringTable.GetString(5448), 10f);
			 this.menuTheme1.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			 this.menuTheme1.Image = Resources.theme1;
			 this.menuTheme1.Name = StringHolder.StringTable.GetString(5462);
			 this.menuTheme1.Size = new System.Drawing.Size(133, 30);
			 this.menuTheme1.Text = StringHolder.StringTable.GetString(5478);
			 this.menuTheme1.Click += new System.EventHandler(this.menuTheme1_Click);
			 this.menuTheme2.Font = new System.Drawing.Font(StringHolder.StringTable.GetString(5486), 10f);
			 this.menuTheme2.ForeColor = System.Drawing.Color.FromArgb(75, 49, 24);
			 this.menuTheme2.Image = Resources.theme2;
			 this.menuTheme2.Name = StringHolder.StringTable.GetString(5500);
			 this.menuTheme2.Size = new System.Drawing.Size(133, 30);
			 this.menuTheme2.Text = StringHolder.StringTable.GetString(5516);
			 this.menuTheme2.Click += new System.EventHandler(this.menuTheme2_Click);
			 this.menuTheme3.Font = new System.Drawing.Font(StringHolder.StringTable.GetString(5524), 10f);
			 this.menuTheme3.ForeColor = System.Drawing.Color.FromArgb(35, 68, 47);
			 this.menuTheme3.Image = Resources.theme3;
			 this.menuTheme3.Name = StringHolder.StringTable.GetString(5538);
			 this.menuTheme3.Size = new System.Drawing.Size(133, 30);
			 this.menuTheme3.Text = StringHolder.StringTable.GetString(5554);
			 this.menuTheme3.Click += new System.EventHandler(this.menuTheme3_Click);
			 this.menuTheme4.Font = new System.Drawing.Font(StringHolder.StringTable.GetString(5562), 10f);
			 this.menuTheme4.ForeColor = System.Drawing.Color.FromArgb(53, 73, 97);
			 this.menuTheme4.Image = Resources.theme4;
			 this.menuTheme4.Name = StringHolder.StringTable.GetString(5576);
			 this.menuTheme4.Size = new System.Drawing.Size(133, 30);
			 this.menuTheme4.Text = StringHolder.StringTable.GetString(5592);
			 this.menuTheme4.Click += new System.EventHandler(this.menuTheme4_Click);
			 this.menuTheme5.Font = new System.Drawing.Font(StringHolder.StringTable.GetString(5600), 10f);
			 this.menuTheme5.ForeColor = System.Drawing.Color.FromArgb(154, 154, 154);
			 this.menuTheme5.Image = Resources.theme5;
			 this.menuTheme5.Name = StringHolder.StringTable.GetString(5614);
			 this.menuTheme5.Size = new System.Drawing.Size(133, 30);
			 this.menuTheme5.Text = StringHolder.StringTable.GetString(5630);
			 this.menuTheme5.Click += new System.EventHandler(this.menuTheme5_Click);
			 this.menuFont.AllowMerge = false;
			 this.menuFont.Arrow = System.Drawing.Color.Transparent;
			 this.menuFont.Back = System.Drawing.Color.FromArgb(250, 250, 250);
			 this.menuFont.BackColor = System.Drawing.SystemColors.Control;
			 this.menuFont.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			 this.menuFont.BackRadius = 4;
			 this.menuFont.Base = System.Drawing.Color.Transparent;
			 this.menuFont.DropDownImageSeparator = System.Drawing.Color.FromArgb(193, 220, 255);
			 this.menuFont.DropShadowEnabled = false;
			 this.menuFont.Font = new System.Drawing.Font(StringHolder.StringTable.GetString(5638), 10f);
			 this.menuFont.Fore = System.Drawing.SystemColors.MenuHighlight;
			 this.menuFont.HoverFore = System.Drawing.Color.Black;
			 this.menuFont.ImageScalingSize = new System.Drawing.Size(24, 24);
			 this.menuFont.ItemAnamorphosis = false;
			 this.menuFont.ItemBorder = System.Drawing.Color.FromArgb(193, 220, 255);
			 this.menuFont.ItemBorderShow = false;
			 this.menuFont.ItemHover = System.Drawing.Color.FromArgb(228, 240, 255);
			 this.menuFont.ItemPressed = System.Drawing.Color.FromArgb(228, 240, 255);
			 this.menuFont.ItemRadius = 4;
			 this.menuFont.ItemRadiusStyle = CCWin.SkinClass.RoundStyle.None;
			 this.menuFont.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
			 {
				this.menuFont0,
				this.menuFont1,
				this.menuFont2,
				this.menuFont3
			 });
			 this.menuFont.ItemSplitter = System.Drawing.Color.FromArgb(193, 220, 255);
			 this.menuFont.Name = StringHolder.StringTable.GetString(5646);
			 this.menuFont.RadiusStyle = CCWin.SkinClass.RoundStyle.None;
			 this.menuFont.ShowCheckMargin = true;
			 this.menuFont.ShowImageMargin = false;
			 this.menuFont.Size = new System.Drawing.Size(103, 92);
			 this.menuFont.SkinAllColor = false;
			 this.menuFont.TitleAnamorphosis = true;
			 this.menuFont.TitleColor = System.Drawing.Color.FromArgb(250, 250, 250);
			 this.menuFont.TitleRadius = 4;
			 this.menuFont.TitleRadiusStyle = CCWin.SkinClass.RoundStyle.All;
			 this.menuFont0.Name = StringHolder.StringTable.GetString(5692);
			 this.menuFont0.Size = new System.Drawing.Size(102, 22);
			 this.menuFont0.Text = StringHolder.StringTable.GetString(5706);
			 this.menuFont0.Click += new System.EventHandler(this.menuFont0_Click);
			 this.menuFont1.Name = StringHolder.StringTable.GetString(5714);
			 this.menuFont1.Size = new System.Drawing.Size(102, 22);
			 this.menuFont1.Text = StringHolder.StringTable.GetString(5728);
			 this.menuFont1.Click += new System.EventHandler(this.menuFont1_Click);
			 this.menuFont2.Name = StringHolder.StringTable.GetString(5736);
			 this.menuFont2.Size = new System.Drawing.Size(102, 22);
			 this.menuFont2.Text = StringHolder.StringTable.GetString(5750);
			 this.menuFont2.Click += new System.EventHandler(this.menuFont2_Click);
			 this.menuFont3.Name = StringHolder.StringTable.GetString(5758);
			 this.menuFont3.Size = new System.Drawing.Size(102, 22);
			 this.menuFont3.Text = StringHolder.StringTable.GetString(5772);
			 this.menuFont3.Click += new System.EventHandler(this.menuFont3_Click);
			 base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			 base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			 this.BackColor = System.Drawing.Color.White;
			 base.Controls.Add(this.pnlMain);
			 base.Name = StringHolder.StringTable.GetString(5780);
			 base.Size = new System.Drawing.Size(735, 558);
			 this.pnlMain.ResumeLayout(false);
			 this.menuTheme.ResumeLayout(false);
			 this.menuFont.ResumeLayout(false);
			 base.ResumeLayout(false);
		}
	}
}
