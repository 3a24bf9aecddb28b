/*
 * Main window of the reader: it hosts three tab panels, each filled by a child form for saved
 * books, rankings or search, and brings one to the front at a time. It also centres a shared
 * overlay form, actForm, over the window for messages and deletions, and drives the bottom status
 * bar. Settings from Utils.loadCfg control a global hot key that hides and restores the window and
 * a timer that periodically passes every saved book to BookList.Add. The constructor builds the
 * controls and applies the settings, then the Load event runs InitForm, which registers the form
 * in Utils and picks the first tab.
 */
using CCWin;
using CCWin.SkinClass;
using CCWin.SkinControl;
using LayeredSkin.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using YouBook.Properties;

namespace YouBook
{
	public class FormMain : CCSkinMain
	{
		private const string TitlePrefix = "有小说.";

		public FormBooks formBooks;

		public FormTop formTop;

		public FormSearch formSearch;

		public ActionForm actForm;

		/// <summary>
		/// Starts as none, so the first tabSelect has no previous tab to clear.
		/// </summary>
		private Enum_tabs currentTab;

		/// <summary>
		/// Saved when the hot key hides the window and restored when it shows it again.
		/// </summary>
		private Point hiddenLocation;

		private IContainer components = null;

		private SkinPictureBox picLogo;

		private SkinButton btnBooks;

		private SkinButton btnSearch;

		private SkinButton btnTop;

		private SkinPanel panelBooks;

		private SkinPictureBox picTitle;

		private HotKey hotKey;

		private SkinPanel panelTop;

		private SkinPanel panelSearch;

		private LayeredPanel panelStatus;

		private SkinProgressBar progressBar;

		private SkinLabel lblStatus;

		public SkinAnimator animator;

		private System.Windows.Forms.Timer timerUpdate;

		private SkinLabel lblHelp;

		public FormMain()
		{
			// Created before the controls, so the overlay already exists for any later message or
			// delete call.
			actForm = new ActionForm();
			InitializeComponent();
			LoadHotKey();
			LoadAutoUpdate();
		}

		/// <summary>
		/// Hides the window while it docks the panels and inserts the child forms. It opens on the
		/// books tab unless no books are saved, in which case it opens on search.
		/// </summary>
		private void InitForm()
		{
			base.Hide();
			Utils.form_main = this;
			base.Text = StringHolder.StringTable.GetString(7654);
			defaultBar();
			base.BackColor = Color.FromArgb(87, 137, 220);
			base.WindowState = FormWindowState.Maximized;
			currentTab = Enum_tabs.none;
			panelBooks.Visible = false;
			panelBooks.Dock = DockStyle.Fill;
			panelTop.Visible = false;
			panelTop.Dock = DockStyle.Fill;
			panelSearch.Visible = false;
			panelSearch.Dock = DockStyle.Fill;
			formBooks = new FormBooks();
			formBooks.Dock = DockStyle.Fill;
			panelBooks.Controls.Add(formBooks);
			formTop = new FormTop();
			formTop.Dock = DockStyle.Fill;
			panelTop.Controls.Add(formTop);
			formSearch = new FormSearch();
			formSearch.Dock = DockStyle.Fill;
			panelSearch.Controls.Add(formSearch);
			btnBooks.NormlBack = null;
			btnTop.NormlBack = null;
			btnSearch.NormlBack = null;
			Enum_tabs tab = Enum_tabs.books;
			if (BookList.loadBookList().Count < 1)
			{
				tab = Enum_tabs.search;
			}
			tabSelect(tab);
			base.Show();
		}

		/// <summary>
		/// Resets the status bar to a zero, hidden progress bar and an empty, hidden label.
		/// </summary>
		public void defaultBar()
		{
			progressBar.Update();
			progressBar.Value = 0;
			progressBar.Visible = false;
			lblStatus.Text = "";
			lblStatus.Visible = false;
		}

		/// <summary>
		/// A negative percent leaves the bar's value unchanged, and a value above 100 is capped, so
		/// 130 shows as 100. Empty info keeps the previous label text. Visibility always follows
		/// the show flags.
		/// </summary>
		public void setBar(statusBar bar)
		{
			if (bar.percent >= 0)
			{
				if (bar.percent > 100)
				{
					bar.percent = 100;
				}
				progressBar.Value = bar.percent;
			}
			if (bar.showPercent)
			{
				progressBar.Visible = true;
			}
			else
			{
				progressBar.Visible = false;
			}
			if (!string.IsNullOrEmpty(bar.info))
			{
				bar.info = bar.info.Trim();
				lblStatus.Text = bar.info;
			}
			if (bar.showInfo)
			{
				lblStatus.Visible = true;
			}
			else
			{
				lblStatus.Visible = false;
			}
		}

		/// <summary>
		/// Earlier panels stay visible, so only the z-order decides which one is seen. A tab that
		/// matches neither switch changes nothing on screen but is still stored as current.
		/// </summary>
		public void tabSelect(Enum_tabs tab)
		{
			switch (currentTab)
			{
				case Enum_tabs.books:
					btnBooks.NormlBack = null;
					panelBooks.SendToBack();
					break;
				case Enum_tabs.top:
					btnTop.NormlBack = null;
					panelTop.SendToBack();
					break;
				case Enum_tabs.search:
					btnSearch.NormlBack = null;
					panelSearch.SendToBack();
					break;
			}
			switch (tab)
			{
				case Enum_tabs.books:
					btnBooks.NormlBack = Resources.btn_tab;
					panelBooks.Visible = true;
					panelBooks.BringToFront();
					base.Text = StringHolder.StringTable.GetString(7666);
					break;
				case Enum_tabs.top:
					btnTop.NormlBack = Resources.btn_tab;
					panelTop.Visible = true;
					panelTop.BringToFront();
					base.Text = StringHolder.StringTable.GetString(7686);
					break;
				case Enum_tabs.search:
					btnSearch.NormlBack = Resources.btn_tab;
					panelSearch.Visible = true;
					panelSearch.BringToFront();
					base.Text = StringHolder.StringTable.GetString(7706);
					break;
			}
			currentTab = tab;
		}

		private void btnBooks_Click(object sender, EventArgs e)
		{
			tabSelect(Enum_tabs.books);
		}

		private void btnTop_Click(object sender, EventArgs e)
		{
			tabSelect(Enum_tabs.top);
		}

		private void btnSearch_Click(object sender, EventArgs e)
		{
			tabSelect(Enum_tabs.search);
		}

		/// <summary>
		/// Centres the overlay on the window: at 952x600 with a 300x200 overlay, the offset is
		/// (326, 200). The main form stays disabled until actFormHide runs after the book list and
		/// search list are reloaded.
		/// </summary>
		public void delBook(Book book)
		{
			actForm.setTxt(StringHolder.StringTable.GetString(7726), StringHolder.StringTable.GetString(7738) + book.book + StringHolder.StringTable.GetString(7744));
			actForm.loading.Visible = true;
			base.Enabled = false;
			Size size = base.Size;
			Size size2 = actForm.Size;
			Point location = base.Location;
			Point point = new Point((size.Width - size2.Width) / 2, (size.Height - size2.Height) / 2);
			actForm.Location = new Point(location.X + point.X, location.Y + point.Y);
			actForm.TopLevel = true;
			actForm.Show();
			BookList.del(book.BookMd5);
			formBooks.loadBooks();
			formSearch.RefreshList();
			actFormHide();
		}

		/// <summary>
		/// Centres over the given reading area, whose screen origin is juedui, instead of the main
		/// window. It never hides itself, so the caller must call actFormHide to re-enable the main
		/// form.
		/// </summary>
		public void showChapterMessage(string msg, Point juedui, Size read_size)
		{
			actForm.setTxt(StringHolder.StringTable.GetString(7762), msg);
			actForm.loading.Visible = true;
			base.Enabled = false;
			Size size = actForm.Size;
			Point point = new Point((read_size.Width - size.Width) / 2, (read_size.Height - size.Height) / 2);
			actForm.Location = new Point(juedui.X + point.X, juedui.Y + point.Y);
			actForm.TopLevel = true;
			actForm.Show();
		}

		public void showMessage(string msg)
		{
			showMessage(msg, true);
		}

		/// <summary>
		/// Unlike the other overlay calls, this does not disable the main form. With autoHide
		/// false, the overlay stays until actFormHide is called.
		/// </summary>
		public void showMessage(string msg, bool autoHide)
		{
			actForm.loading.Visible = false;
			actForm.setTxt(StringHolder.StringTable.GetString(7794), msg);
			Size size = base.Size;
			Size size2 = actForm.Size;
			Point location = base.Location;
			Point point = new Point((size.Width - size2.Width) / 2, (size.Height - size2.Height) / 2);
			actForm.Location = new Point(location.X + point.X, location.Y + point.Y);
			actForm.TopLevel = true;
			actForm.Show();
			if (autoHide)
			{
				// 半秒后再隐藏，期间界面照常绘制、响应
				System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
				timer.Interval = 500;
				// The timer disposes itself on its first tick, so it fires only once.
				timer.Tick += delegate { timer.Dispose(); actFormHide(); };
				timer.Start();
			}
		}

		/// <summary>
		/// Re-enables the main form that delBook and showChapterMessage disabled.
		/// </summary>
		public void actFormHide()
		{
			base.Enabled = true;
			actForm.Hide();
		}

		private void hotKey_HotKeyTrigger(object sender, HotKeyEventArgs e)
		{
			if (base.Visible)
			{
				hiddenLocation = base.Location;
				base.Hide();
			}
			else
			{
				base.Show();
				base.Location = hiddenLocation;
			}
		}

		private void FormMain_Load(object sender, EventArgs e)
		{
			InitForm();
		}

		private void FormMain_SysBottomClick(object sender, SysButtonEventArgs e)
		{
			// The settings button is found by comparing its name with a string-table entry. The
			// hot key and the timer are reloaded only when the dialog returns OK.
			if (e.SysButton.Name == StringHolder.StringTable.GetString(7802))
			{
				Setting setting = new Setting();
				if (setting.ShowDialog() == DialogResult.OK)
				{
					LoadHotKey();
					LoadAutoUpdate();
				}
			}
		}

		private void LoadHotKey()
		{
			IniCfg iniCfg = Utils.loadCfg();
			if (iniCfg.EnableKeys)
			{
				hotKey.Enabled = true;
				// The modifier and key are stored in the config as integers and cast to the enums
				// here.
				hotKey.KeyModifier = (KeyModifiers)iniCfg.Modifier;
				hotKey.Key = (Keys)iniCfg.Key;
			}
			else
			{
				hotKey.Enabled = false;
			}
		}

		private void LoadAutoUpdate()
		{
			IniCfg iniCfg = Utils.loadCfg();
			if (iniCfg.AutoUpdate)
			{
				timerUpdate.Enabled = true;
				// Times is in seconds, so 60 gives 60000 ms. WinForms rejects an Interval below 1,
				// so Times must be at least 1.
				timerUpdate.Interval = iniCfg.Times * 1000;
			}
			else
			{
				timerUpdate.Enabled = false;
			}
		}

		private void timerUpdate_Tick(object sender, EventArgs e)
		{
			// Hands each saved book's key back to BookList.Add with false on every tick.
			List<Book> list = BookList.loadBookList();
			for (int i = 0; i < list.Count; i++)
			{
				BookList.Add(list[i].BookMd5, false);
			}
		}

		private void lblHelp_Click(object sender, EventArgs e)
		{
			// Uses the help file under the base path if it exists, and otherwise a fallback string
			// from the table. Either one is passed as the argument to the program that
			// Process.Start launches.
			string text = Utils.Path_base + StringHolder.StringTable.GetString(7826);
			FileInfo fileInfo = new FileInfo(text);
			if (!fileInfo.Exists)
			{
				text = StringHolder.StringTable.GetString(7848);
			}
			System.Diagnostics.Process.Start(StringHolder.StringTable.GetString(7944), text);
		}

		private void lblHelp_MouseEnter(object sender, EventArgs e)
		{
			lblHelp.ForeColor = Color.FromArgb(140, 189, 255);
		}

		private void lblHelp_MouseLeave(object sender, EventArgs e)
		{
			lblHelp.ForeColor = Color.White;
		}

		/// <summary>
		/// The components container owns the hot key, animator and update timer, so they are
		/// disposed here.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays the three tab panels out side by side at fixed sizes, and InitForm later docks each
		/// to fill the window. The rankings button starts hidden, so that tab opens only through
		/// code.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			CCWin.SkinControl.Animation defaultAnimation = new CCWin.SkinControl.Animation();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(FormMain));
			CmSysButton cmSysButton = new CmSysButton();
			picLogo = new SkinPictureBox();
			btnBooks = new SkinButton();
			btnSearch = new SkinButton();
			btnTop = new SkinButton();
			panelBooks = new SkinPanel();
			picTitle = new SkinPictureBox();
			hotKey = new HotKey(components);
			panelTop = new SkinPanel();
			panelSearch = new SkinPanel();
			panelStatus = new LayeredPanel();
			lblStatus = new SkinLabel();
			progressBar = new SkinProgressBar();
			animator = new SkinAnimator(components);
			lblHelp = new SkinLabel();
			timerUpdate = new System.Windows.Forms.Timer(components);
			((System.ComponentModel.ISupportInitialize)picLogo).BeginInit();
			((System.ComponentModel.ISupportInitialize)picTitle).BeginInit();
			panelStatus.SuspendLayout();
			SuspendLayout();
			picLogo.BackColor = System.Drawing.Color.Transparent;
			animator.SetDecoration(picLogo, DecorationType.None);
			picLogo.Image = YouBook.Properties.Resources.book_32;
			picLogo.Location = new System.Drawing.Point(6, 8);
			picLogo.Name = StringHolder.StringTable.GetString(7972);
			picLogo.Size = new System.Drawing.Size(40, 40);
			picLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			picLogo.TabIndex = 1;
			picLogo.TabStop = false;
			btnBooks.BackColor = System.Drawing.Color.Transparent;
			btnBooks.BackgroundImage = YouBook.Properties.Resources.T1;
			btnBooks.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			btnBooks.ControlState = ControlState.Normal;
			animator.SetDecoration(btnBooks, DecorationType.None);
			btnBooks.DownBack = YouBook.Properties.Resources.btn_tab;
			btnBooks.DrawType = DrawStyle.Img;
			btnBooks.FadeGlow = false;
			btnBooks.Font = new System.Drawing.Font(StringHolder.StringTable.GetString(8006), 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			btnBooks.ForeColor = System.Drawing.Color.White;
			btnBooks.Location = new System.Drawing.Point(210, 7);
			btnBooks.MouseBack = YouBook.Properties.Resources.btn_tab;
			btnBooks.Name = StringHolder.StringTable.GetString(8018);
			btnBooks.NormlBack = null;
			btnBooks.Size = new System.Drawing.Size(96, 41);
			btnBooks.TabIndex = 2;
			btnBooks.UseVisualStyleBackColor = false;
			btnBooks.Click += btnBooks_Click;
			btnSearch.BackColor = System.Drawing.Color.Transparent;
			btnSearch.BackgroundImage = YouBook.Properties.Resources.T3;
			btnSearch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			btnSearch.ControlState = ControlState.Normal;
			animator.SetDecoration(btnSearch, DecorationType.None);
			btnSearch.DownBack = YouBook.Properties.Resources.btn_tab;
			btnSearch.DrawType = DrawStyle.Img;
			btnSearch.Font = new System.Drawing.Font(StringHolder.StringTable.GetString(8040), 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			btnSearch.ForeColor = System.Drawing.Color.White;
			btnSearch.Location = new System.Drawing.Point(309, 7);
			btnSearch.MouseBack = YouBook.Properties.Resources.btn_tab;
			btnSearch.Name = StringHolder.StringTable.GetString(8052);
			btnSearch.NormlBack = null;
			btnSearch.Size = new System.Drawing.Size(96, 41);
			btnSearch.TabIndex = 5;
			btnSearch.UseVisualStyleBackColor = false;
			btnSearch.Click += btnSearch_Click;
			btnTop.BackColor = System.Drawing.Color.Transparent;
			btnTop.BackgroundImage = YouBook.Properties.Resources.T2;
			btnTop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			btnTop.ControlState = ControlState.Normal;
			animator.SetDecoration(btnTop, DecorationType.None);
			btnTop.DownBack = YouBook.Properties.Resources.btn_tab;
			btnTop.DrawType = DrawStyle.Img;
			btnTop.Font = new System.Drawing.Font(StringHolder.StringTable.GetString(8076), 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			btnTop.ForeColor = System.Drawing.Color.White;
			btnTop.Location = new System.Drawing.Point(408, 7);
			btnTop.MouseBack = YouBook.Properties.Resources.btn_tab;
			btnTop.Name = StringHolder.StringTable.GetString(8088);
			btnTop.NormlBack = null;
			btnTop.Size = new System.Drawing.Size(96, 41);
			btnTop.TabIndex = 7;
			btnTop.UseVisualStyleBackColor = false;
			btnTop.Visible = false;
			btnTop.Click += btnTop_Click;
			panelBooks.BackColor = System.Drawing.Color.White;
			panelBooks.ControlState = ControlState.Normal;
			animator.SetDecoration(panelBooks, DecorationType.None);
			panelBooks.DownBack = null;
			panelBooks.Location = new System.Drawing.Point(13, 67);
			panelBooks.MouseBack = null;
			panelBooks.Name = StringHolder.StringTable.GetString(8106);
			panelBooks.NormlBack = null;
			panelBooks.Size = new System.Drawing.Size(261, 236);
			panelBooks.TabIndex = 8;
			panelBooks.Tag = "";
			panelBooks.Visible = false;
			picTitle.BackColor = System.Drawing.Color.Transparent;
			animator.SetDecoration(picTitle, DecorationType.None);
			picTitle.Image = YouBook.Properties.Resources.T4;
			picTitle.Location = new System.Drawing.Point(54, 18);
			picTitle.Name = StringHolder.StringTable.GetString(8128);
			picTitle.Size = new System.Drawing.Size(64, 22);
			picTitle.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			picTitle.TabIndex = 10;
			picTitle.TabStop = false;
			hotKey.Enabled = false;
			hotKey.Key = System.Windows.Forms.Keys.None;
			hotKey.KeyModifier = KeyModifiers.None;
			hotKey.Tag = null;
			hotKey.HotKeyTrigger += hotKey_HotKeyTrigger;
			panelTop.BackColor = System.Drawing.Color.White;
			panelTop.ControlState = ControlState.Normal;
			animator.SetDecoration(panelTop, DecorationType.None);
			panelTop.DownBack = null;
			panelTop.Location = new System.Drawing.Point(280, 67);
			panelTop.MouseBack = null;
			panelTop.Name = StringHolder.StringTable.GetString(8162);
			panelTop.NormlBack = null;
			panelTop.Size = new System.Drawing.Size(255, 236);
			panelTop.TabIndex = 9;
			panelTop.Tag = "";
			panelTop.Visible = false;
			panelSearch.BackColor = System.Drawing.Color.White;
			panelSearch.ControlState = ControlState.Normal;
			animator.SetDecoration(panelSearch, DecorationType.None);
			panelSearch.DownBack = null;
			panelSearch.Location = new System.Drawing.Point(541, 67);
			panelSearch.MouseBack = null;
			panelSearch.Name = StringHolder.StringTable.GetString(8180);
			panelSearch.NormlBack = null;
			panelSearch.Size = new System.Drawing.Size(255, 236);
			panelSearch.TabIndex = 9;
			panelSearch.Tag = "";
			panelSearch.Visible = false;
			panelStatus.BackgroundImage = YouBook.Properties.Resources.bottom;
			panelStatus.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			panelStatus.Borders.BottomColor = System.Drawing.Color.Empty;
			panelStatus.Borders.BottomWidth = 1;
			panelStatus.Borders.LeftColor = System.Drawing.Color.Empty;
			panelStatus.Borders.LeftWidth = 1;
			panelStatus.Borders.RightColor = System.Drawing.Color.Empty;
			panelStatus.Borders.RightWidth = 1;
			panelStatus.Borders.TopColor = System.Drawing.Color.FromArgb(224, 224, 224);
			panelStatus.Borders.TopWidth = 1;
			panelStatus.Canvas = (System.Drawing.Bitmap)componentResourceManager.GetObject(StringHolder.StringTable.GetString(8204));
			panelStatus.Controls.Add(lblStatus);
			panelStatus.Controls.Add(progressBar);
			animator.SetDecoration(panelStatus, DecorationType.None);
			panelStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
			panelStatus.Location = new System.Drawing.Point(1, 567);
			panelStatus.Margin = new System.Windows.Forms.Padding(0);
			panelStatus.Name = StringHolder.StringTable.GetString(8248);
			panelStatus.Size = new System.Drawing.Size(950, 32);
			panelStatus.TabIndex = 11;
			lblStatus.ArtTextStyle = ArtTextStyle.None;
			lblStatus.AutoSize = true;
			lblStatus.BackColor = System.Drawing.Color.Transparent;
			lblStatus.BorderColor = System.Drawing.Color.White;
			animator.SetDecoration(lblStatus, DecorationType.None);
			lblStatus.Font = new System.Drawing.Font(StringHolder.StringTable.GetString(8278), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			lblStatus.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
			lblStatus.Location = new System.Drawing.Point(5, 8);
			lblStatus.Name = StringHolder.StringTable.GetString(8290);
			lblStatus.Size = new System.Drawing.Size(0, 17);
			lblStatus.TabIndex = 16;
			lblStatus.Visible = false;
			progressBar.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			progressBar.Back = null;
			progressBar.BackColor = System.Drawing.Color.Transparent;
			progressBar.BarBack = null;
			progressBar.BarGlass = false;
			progressBar.BarRadius = 1;
			progressBar.BarRadiusStyle = RoundStyle.None;
			progressBar.Border = System.Drawing.Color.White;
			animator.SetDecoration(progressBar, DecorationType.None);
			progressBar.Font = new System.Drawing.Font(StringHolder.StringTable.GetString(8314), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			progressBar.ForeColor = System.Drawing.Color.FromArgb(25, 60, 121);
			progressBar.FormatString = StringHolder.StringTable.GetString(8330);
			progressBar.Location = new System.Drawing.Point(847, 7);
			progressBar.Name = StringHolder.StringTable.GetString(8346);
			progressBar.RadiusStyle = RoundStyle.None;
			progressBar.Size = new System.Drawing.Size(100, 18);
			progressBar.TabIndex = 15;
			progressBar.TrackBack = System.Drawing.Color.White;
			progressBar.Visible = false;
			animator.AnimationType = AnimationType.HorizBlind;
			animator.Cursor = null;
			defaultAnimation.AnimateOnlyDifferences = true;
			defaultAnimation.BlindCoeff = (System.Drawing.PointF)componentResourceManager.GetObject(StringHolder.StringTable.GetString(8370));
			defaultAnimation.LeafCoeff = 0f;
			defaultAnimation.MaxTime = 1f;
			defaultAnimation.MinTime = 0f;
			defaultAnimation.MosaicCoeff = (System.Drawing.PointF)componentResourceManager.GetObject(StringHolder.StringTable.GetString(8416));
			defaultAnimation.MosaicShift = (System.Drawing.PointF)componentResourceManager.GetObject(StringHolder.StringTable.GetString(8464));
			defaultAnimation.MosaicSize = 0;
			defaultAnimation.Padding = new System.Windows.Forms.Padding(0);
			defaultAnimation.RotateCoeff = 0f;
			defaultAnimation.RotateLimit = 0f;
			defaultAnimation.ScaleCoeff = (System.Drawing.PointF)componentResourceManager.GetObject(StringHolder.StringTable.GetString(8512));
			defaultAnimation.SlideCoeff = (System.Drawing.PointF)componentResourceManager.GetObject(StringHolder.StringTable.GetString(8558));
			defaultAnimation.TimeCoeff = 0f;
			defaultAnimation.TransparencyCoeff = 0f;
			animator.DefaultAnimation = defaultAnimation;
			lblHelp.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			lblHelp.ArtTextStyle = ArtTextStyle.None;
			lblHelp.AutoSize = true;
			lblHelp.BackColor = System.Drawing.Color.Transparent;
			lblHelp.BorderColor = System.Drawing.Color.White;
			lblHelp.Cursor = System.Windows.Forms.Cursors.Help;
			animator.SetDecoration(lblHelp, DecorationType.None);
			lblHelp.Font = new System.Drawing.Font(StringHolder.StringTable.GetString(8604), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			lblHelp.ForeColor = System.Drawing.Color.White;
			lblHelp.Location = new System.Drawing.Point(821, 18);
			lblHelp.Name = StringHolder.StringTable.GetString(8612);
			lblHelp.Size = new System.Drawing.Size(29, 12);
			lblHelp.TabIndex = 12;
			lblHelp.Text = StringHolder.StringTable.GetString(8636);
			lblHelp.Click += lblHelp_Click;
			lblHelp.MouseEnter += lblHelp_MouseEnter;
			lblHelp.MouseLeave += lblHelp_MouseLeave;
			timerUpdate.Tick += timerUpdate_Tick;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			Back = YouBook.Properties.Resources.caption;
			BackColor = System.Drawing.Color.FromArgb(77, 145, 223);
			BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			BackLayout = false;
			BackShade = false;
			CaptionFont = new System.Drawing.Font(StringHolder.StringTable.GetString(8644), 14f);
			CaptionHeight = 47;
			ClientSize = new System.Drawing.Size(952, 600);
			CloseBoxSize = new System.Drawing.Size(16, 16);
			CloseDownBack = YouBook.Properties.Resources.Btn_Close_3;
			CloseMouseBack = YouBook.Properties.Resources.Btn_Close_2;
			CloseNormlBack = YouBook.Properties.Resources.Btn_Close_1;
			ControlBoxOffset = new System.Drawing.Point(14, 16);
			ControlBoxSpace = 7;
			Controls.Add(lblHelp);
			Controls.Add(panelSearch);
			Controls.Add(panelTop);
			Controls.Add(panelBooks);
			Controls.Add(panelStatus);
			Controls.Add(picTitle);
			Controls.Add(btnTop);
			Controls.Add(btnSearch);
			Controls.Add(btnBooks);
			Controls.Add(picLogo);
			animator.SetDecoration(this, DecorationType.None);
			DropBack = false;
			EffectCaption = TitleType.None;
			EffectWidth = 0;
			Icon = (System.Drawing.Icon)componentResourceManager.GetObject(StringHolder.StringTable.GetString(8684));
			MaxDownBack = YouBook.Properties.Resources.Btn_Restore_3;
			MaxMouseBack = YouBook.Properties.Resources.Btn_Restore_2;
			MaxNormlBack = YouBook.Properties.Resources.Btn_Restore_1;
			MaxSize = new System.Drawing.Size(16, 16);
			MiniDownBack = YouBook.Properties.Resources.Btn_Min_3;
			MiniMouseBack = YouBook.Properties.Resources.Btn_Min_2;
			MinimumSize = new System.Drawing.Size(952, 600);
			MiniNormlBack = YouBook.Properties.Resources.Btn_Min_1;
			MiniSize = new System.Drawing.Size(16, 16);
			Name = StringHolder.StringTable.GetString(8708);
			Padding = new System.Windows.Forms.Padding(-3);
			Radius = 1;
			RestoreDownBack = YouBook.Properties.Resources.Btn_Max_3;
			RestoreMouseBack = YouBook.Properties.Resources.Btn_Max_2;
			RestoreNormlBack = YouBook.Properties.Resources.Btn_Max_1;
			RoundStyle = RoundStyle.None;
			Shadow = false;
			ShadowWidth = 2;
			ShowDrawIcon = false;
			StartPosition = FormStartPosition.CenterScreen;
			cmSysButton.Bounds = new System.Drawing.Rectangle(853, 16, 16, 16);
			cmSysButton.BoxState = ControlBoxState.Normal;
			cmSysButton.Location = new System.Drawing.Point(853, 16);
			cmSysButton.Name = StringHolder.StringTable.GetString(8728);
			cmSysButton.OwnerForm = this;
			cmSysButton.Size = new System.Drawing.Size(16, 16);
			cmSysButton.SysButtonDown = YouBook.Properties.Resources.SysSetting_3;
			cmSysButton.SysButtonMouse = YouBook.Properties.Resources.SysSetting_2;
			cmSysButton.SysButtonNorml = YouBook.Properties.Resources.SysSetting_1;
			cmSysButton.ToolTip = StringHolder.StringTable.GetString(8752);
			SysButtonItems.AddRange(new CmSysButton[1] { cmSysButton });
			base.Text = "";
			TitleColor = System.Drawing.Color.White;
			TitleOffset = new System.Drawing.Point(42, 4);
			SysBottomClick += FormMain_SysBottomClick;
			base.Load += FormMain_Load;
			((System.ComponentModel.ISupportInitialize)picLogo).EndInit();
			((System.ComponentModel.ISupportInitialize)picTitle).EndInit();
			panelStatus.ResumeLayout(false);
			panelStatus.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
