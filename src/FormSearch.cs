/*
 * A keyword search panel that lists matching books and lets each result be read or added to the
 * shelf. Pressing Enter or the search button trims the keywords and starts a background thread
 * that hands them to a lazily created Search object. setList turns a list of books into rows in
 * listBox1 and queues one cover download per row on thr, which is started only after every row has
 * been queued. Each row's button is wired either to open the book (already on the shelf, per
 * BookList.isExists) or to download it. A download click switches the button to an inert "打开"
 * state and adds the book on another thread; RefreshList later rebuilds every button from
 * BookList.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using CCWin.SkinClass;
using CCWin.SkinControl;
using LayeredSkin.Controls;
using LayeredSkin.DirectUI;

namespace YouBook
{
    public class FormSearch : UserControl
    {


        /// <summary>
        /// Cover loader for the current result list; DoSearch replaces it on every search and
        /// setList depends on it being set.
        /// </summary>
        private ThreadHelp thr;


        /// <summary>
        /// Created on the first search and reused afterwards; its Workers state decides whether a
        /// new search may start.
        /// </summary>
        private Search search;

        /// <summary>
        /// Default cover, shown until a row's real cover arrives and kept when the download returns
        /// null.
        /// </summary>
        Image bookcover;


        /// <summary>
        /// Status badges chosen in setList by the book's status string; book_end is the second one.
        /// </summary>
        Image book_read;

        Image book_end;

        private IContainer components = null;

        private SkinPanel cpanel1;

        public SkinButton btn_search;

        public ProgressIndicator loading;

        public SkinAlphaWaterTextBox txt_keywords;

        private CCWin.SkinToolTip skinToolTip1;

        private SkinLabel lab_tip;

        private SkinLabel lab_search;

        /// <summary>
        /// Holds one DuiBaseControl per book; RefreshList relies on the child order that setList
        /// builds.
        /// </summary>
        private LayeredListBox listBox1;

        public FormSearch()
        {
            InitializeComponent();
           


            // The three images are loaded once here and shared by every row instead of being
            // fetched per book.
            bookcover = Properties.Resources.cover;
            book_read = YouBook.Properties.Resources.lian;
            book_end = YouBook.Properties.Resources.end;

        }
        #region 初始化

        /// <summary>
        /// The button and the Enter key both go through DoSearch, so they behave the same way.
        /// </summary>
        private void btn_search_Click(object sender, EventArgs e)
        {
            DoSearch();
        }

        private void txt_keywords_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                DoSearch();
            }
        }

        /// <summary>
        /// Hides the no-results label, then searches only when the trimmed text is non-empty. A
        /// blank or all-space entry does nothing beyond clearing that label.
        /// </summary>
        void DoSearch() {
            lab_search.Visible = false;
            // Writes the trimmed text back so the box shows exactly what is searched; "  abc "
            // becomes "abc".
            txt_keywords.Text = txt_keywords.Text.Trim();
            if (!string.IsNullOrEmpty(txt_keywords.Text))
            {
                loading.Visible = true;
                if (search == null)
                {
                    search = new Search(this);
                }
                else
                {
                    // While the previous search's workers are still running, the new request is
                    // dropped and the old results stay in the list.
                    if (search.Workers != null && !search.Workers.IsFinished())
                    {
                        return;
                    }
                }
                // The list is cleared only after the busy check, so a rejected search leaves the
                // earlier rows in place.
                listBox1.Items.Clear();
                // Stops the previous cover loader so its pending work items do not belong to a
                // list that has just been cleared.
                if (thr != null)
                {
                    thr.StopNoWait();
                }
                thr = new ThreadHelp(null, null, null, 4);

                // The search runs off the UI thread with the keyword string passed as the thread
                // argument, so the window stays responsive.
                Thread t = new Thread(runSearch);
                t.Start(txt_keywords.Text);

            }
        }

        /// <summary>
        /// Thread body for DoSearch; o is the trimmed keyword string.
        /// </summary>
        void runSearch(object o)
        {
            Utils.setBar(true, "搜索【", true);

            search.searchByKeyWords(o.ToString());

        }
        #endregion


        /// <summary>
        /// Fills listBox1 from books, assuming DoSearch has already created thr. An empty list
        /// shows lab_search, and a null list throws on Count.
        /// </summary>
        public void setList(List<Book> books)
        {

            {
                // Every row uses this fixed 360x130 size; it replaces the ItemSize set in
                // InitializeComponent.
                Size size = new Size(360, 130);

                listBox1.ItemSize = size;
               
                if (books.Count > 0)
                {

                    for (int i = 0; i < books.Count; i++)
                    {
                        Book book = books[i];
                       
                        // Decides once per row whether the button starts as "阅读" or "下载".
                        bool bRead = BookList.isExists(book.BookMd5);

                        DuiBaseControl control = new DuiBaseControl();
                        
                        DuiLabel ll = new DuiLabel();
                        ll.Size = new Size(260, 100);

                        string descStr = book.desc;
                        // Descriptions longer than 110 characters are cut. A 150-character text
                        // shows its first 110 characters plus "...", 113 in total, while Tag keeps
                        // the full text.
                        int maxLen = 110;
                        if (descStr.Length > maxLen)
                        {
                            descStr = descStr.Substring(0, maxLen) + "...";
                        }
                        ll.Text = "简介：" + descStr;
                        ll.TextPadding = 2;
                        ll.Location = new Point(90, 15);
                        ll.BackColor = Color.FromArgb(245, 255, 255, 255);
                        ll.ForeColor = Color.FromArgb(80, 80, 80);
                        ll.TextAlign = ContentAlignment.TopLeft;
                        ll.Font = new Font("Microsoft YaHei", 9.3f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
                        ll.TextRenderMode = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
                        ll.Tag = book.desc;
                        // Starts hidden and appears only while the mouse is over the cover (see
                        // picBox_MouseEnter).
                        ll.Visible = false;

                   
                        DuiPictureBox picBox = new DuiPictureBox();

                        picBox.SizeMode = PictureBoxSizeMode.StretchImage;
                        
                        picBox.Image = this.bookcover;
                        
                        picBox.MultiImageAnimation = false;
                        picBox.Size = new Size(80, 100);

                        // The cover's Tag carries the description label so the hover handlers can
                        // find it without searching the row.
                        picBox.Tag = ll;
                        picBox.Location = new Point(10, 15);

                        // Queues setPic for this cover; the placeholder set above stays until that
                        // work item replaces it.
                        thr.QueueWorkItem((Amib.Threading.Action<DuiPictureBox, string>)this.setPic, picBox, book.picurl);
                        picBox.MouseEnter += picBox_MouseEnter;
                        picBox.MouseLeave += picBox_MouseLeave;

                        DuiLabel l1 = new DuiLabel();
                        l1.Size = new Size(40, 24);
                        l1.Text = "类型【" + book.type + "】";
                        l1.Location = new Point(100, 15);
                        l1.ForeColor = Color.FromArgb(30, 30, 30);
                        l1.TextAlign = ContentAlignment.MiddleLeft;
                        l1.Font = new Font("Microsoft YaHei", 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
                        l1.TextRenderMode = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;

                        DuiLabel l2 = new DuiLabel();
                        l2.Size = new Size(240, 24);
                        l2.Text = book.book;
                        l2.Location = new Point(140, 15);
                        l2.ForeColor = Color.FromArgb(176, 31, 46);
                        l2.TextAlign = ContentAlignment.MiddleLeft;
                        l2.Font = new Font("Microsoft YaHei", 11f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
                        l2.TextRenderMode = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;

                        DuiLabel lstatus = new DuiLabel();
                        lstatus.Size = new Size(35, 35);
                        lstatus.Location = new Point(10, 15);
                        lstatus.BackgroundImageLayout = ImageLayout.Stretch;
                        // Exact string match on the status; any other value leaves the badge
                        // without an image.
                        if (book.status == "连载")
                        {
                            lstatus.BackgroundImage = book_read;
                        }
                        else if (book.status == "完结")
                        {
                            lstatus.BackgroundImage = book_end;
                        }

                        DuiLabel l3 = new DuiLabel();
                        l3.Size = new Size(240, 21);
                        l3.Text = "作者【" + book.author;
                        l3.Location = new Point(100, 40);
                        l3.ForeColor = Color.FromArgb(100, 100, 100);
                        l3.TextAlign = ContentAlignment.MiddleLeft;
                        l3.Font = new Font("Microsoft YaHei", 10f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
                        l3.TextRenderMode = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;

                    
                        DuiLabel l4 = new DuiLabel();
                        l4.Size = new Size(240, 18);
                        l4.Text = book.chapter ;
                        l4.Location = new Point(100, 63);
                        l4.ForeColor = Color.FromArgb(75, 123, 156);
                        l4.TextAlign = ContentAlignment.MiddleLeft;
                        l4.Font = new Font("Microsoft YaHei", 10f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
                        l4.TextRenderMode = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;

                        // Its Name is what btnDownload_MouseClick and RefreshList look for, and
                        // its Tag holds the Book used when adding or opening.
                        DuiButton btn_readOrDown = new DuiButton();
                        btn_readOrDown.Name = "btn_readOrDown";
                        btn_readOrDown.AdaptImage = false;
                        btn_readOrDown.Location = new Point(100, 90);
                        btn_readOrDown.Size = new Size(72, 25);
                        btn_readOrDown.Tag = book;
                        btn_readOrDown.Cursor = Cursors.Hand;

                        // picbtn and lname must stay children 0 and 1 of the button, because the
                        // click handlers and RefreshList read them by index.
                        DuiPictureBox picbtn = new DuiPictureBox();
                        picbtn.Name = "picbtn";
                        picbtn.SizeMode = PictureBoxSizeMode.StretchImage;
                        picbtn.MultiImageAnimation = false;
                        picbtn.Location = new Point(7, 3);
                        picbtn.Cursor = Cursors.Hand;


                        DuiLabel lname = new DuiLabel();
                        lname.Name = "lname";
                        lname.Size = new Size(45, 25);
                        lname.Location = new Point(26, 1);

                        lname.ForeColor = Color.White;
                        lname.TextAlign = ContentAlignment.MiddleLeft;
                        lname.Font = new Font("Microsoft YaHei", 11f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
                        lname.TextRenderMode = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
                        lname.Cursor = Cursors.Hand;

                        btn_readOrDown.Controls.Add(picbtn);
                        btn_readOrDown.Controls.Add(lname);

                        // The add order makes btn_readOrDown child 6 of the row, which RefreshList
                        // depends on.
                        control.Controls.Add(picBox);
                        control.Controls.Add(l1);
                        control.Controls.Add(l2);
                        control.Controls.Add(l3);
                        control.Controls.Add(l4);
                        control.Controls.Add(lstatus);
                        control.Controls.Add(btn_readOrDown);
                        control.Controls.Add(ll);

                        //设置控件固定大小

                        control.Size = size;

                        //设置Tag
                        control.Tag = book;

                        //判断书架是否已经存在
                        if (bRead)
                        {
                            // Already on the shelf, so both a button click and a row double-click
                            // open the book.
                            lname.Text = "阅读";
                            picbtn.Location = new Point(7, 5);
                            picbtn.Size = new Size(16, 16);
                            picbtn.Image = YouBook.Properties.Resources.Read;
                           
                            btn_readOrDown.NormalImage = YouBook.Properties.Resources.btn_green_1;
                            btn_readOrDown.HoverImage = YouBook.Properties.Resources.btn_green_2;
                            btn_readOrDown.PressedImage = YouBook.Properties.Resources.btn_green_3;
                            //添加阅读事件
                            btn_readOrDown.MouseClick += new EventHandler<MouseEventArgs>(btnRead_MouseClick);
                            // The row's Tag is also the Book, so btnRead_MouseClick works whether
                            // the sender is the row or the button.
                            control.MouseDoubleClick += new EventHandler<MouseEventArgs>(btnRead_MouseClick);

                        }
                        else
                        {
                            lname.Text = "下载";
                            picbtn.Location = new Point(7, 3);
                            picbtn.Size = new Size(18, 18);
                            picbtn.Image = YouBook.Properties.Resources.Download;

                            btn_readOrDown.NormalImage = YouBook.Properties.Resources.Btn_Hover;
                            btn_readOrDown.HoverImage = YouBook.Properties.Resources.Btn_Normal;
                            btn_readOrDown.PressedImage = YouBook.Properties.Resources.Btn_Press;
                            //添加下载事件
                            btn_readOrDown.MouseClick += new EventHandler<MouseEventArgs>(btnDownload_MouseClick);
                            control.MouseDoubleClick += new EventHandler<MouseEventArgs>(btnDownload_MouseClick);
                        }

                        // The row joins the list before its cover arrives; setPic later updates
                        // the picture box in place.
                        listBox1.Items.Add(control);
                    }

                    // Starts the cover downloads only after all rows exist, and only when at least
                    // one book was found.
                    thr.Start();
                }
                else {
                    // Nothing matched, so the warning label is shown instead of rows.
                    lab_search.Visible = true;
                
                }
            }

        }


        /// <summary>
        /// Handles both a single click on the button and a double-click on the row. It sets the
        /// button to a flat green "打开" look and unhooks every handler from both, so repeat clicks
        /// do nothing until RefreshList rewires them.
        /// </summary>
        private void btnDownload_MouseClick(object sender, MouseEventArgs e)
        {
            {
                DuiBaseControl control = (DuiBaseControl)sender;

                DuiButton btn = new DuiButton();
                // A double-click arrives from the row, so the button is found by name among the
                // row's children.
                if (e.Clicks >= 2)
                {
                    foreach (DuiBaseControl item in control.Controls)
                    {
                        if (item.Name == "btn_readOrDown")
                        {

                            btn = (DuiButton)item;
                            break;
                        }
                    }
                }
                else
                {
                    // A single click comes from the button itself.
                    btn = (DuiButton)control;
                }
               
              
                DuiPictureBox pic = (DuiPictureBox)btn.Controls[0];
                DuiLabel lname = (DuiLabel)btn.Controls[1];

                // The row that owns the button, needed to unhook its double-click handlers.
                DuiBaseControl parent = (DuiBaseControl)btn.Parent;
         
                lname.Text = "打开";
                pic.Visible = false;
                lname.Location = new Point(7, 1);
                lname.Size = new Size(64, 25);
                btn.NormalImage = YouBook.Properties.Resources.btn_green_3;
                btn.HoverImage = YouBook.Properties.Resources.btn_green_3;
                btn.PressedImage = YouBook.Properties.Resources.btn_green_3;

                // Both handler types are removed, whichever one is attached, so no duplicate or
                // stale subscription survives.
                btn.MouseClick-= btnDownload_MouseClick;
                parent.MouseDoubleClick -= btnDownload_MouseClick;

                btn.MouseClick -= btnRead_MouseClick;
                parent.MouseDoubleClick -= btnRead_MouseClick;
                // The shelf update runs on another thread via addBook and doAddBook.
                addBook(btn.Tag);

            }
        }

        void addBook(object o)
        {
            Thread t1 = new Thread(doAddBook);
            t1.Start(o);
        }
        /// <summary>
        /// Checks the shelf again before adding, so a book already present is not added twice.
        /// </summary>
        void doAddBook(object o)
        {
            Book book = (Book)o;
            if (!BookList.isExists(book.BookMd5))
            {
                Utils.setBar(true, "添加书架【" + book.book + "】", false);
                BookList.Add(book.BookMd5,true);
            }
        }

        /// <summary>
        /// Selects the book in the books tab by its BookMd5, shows a message and switches to that
        /// tab.
        /// </summary>
        private void btnRead_MouseClick(object sender, MouseEventArgs e)
        {
            DuiBaseControl sender1 = (DuiBaseControl)sender;
            Book book = (Book)sender1.Tag;

            Utils.form_main.formBooks.SelectBookByMd(book.BookMd5);

            Utils.form_main.showMessage("开始阅读【" + book.book + "】情小可待~！", true);
            Utils.form_main.tabSelect(Enum_tabs.books);

        }
        /// <summary>
        /// Hides the description label that the cover's Tag points to, after a 150 ms pause.
        /// </summary>
        private void picBox_MouseLeave(object sender, EventArgs e)
        {
            DuiPictureBox sender1 = (DuiPictureBox)sender;
            DuiLabel label = (DuiLabel)sender1.Tag;
            Thread.Sleep(150);
            label.Visible = false;
        }
        /// <summary>
        /// Shows the description label over the row while the cursor is on the cover.
        /// </summary>
        private void picBox_MouseEnter(object sender, EventArgs e)
        {
            DuiPictureBox sender1 = (DuiPictureBox)sender;
            DuiLabel label = (DuiLabel)sender1.Tag;

            label.Visible = true;
        }

        /// <summary>
        /// Lets the list recompute its layout when the panel is resized.
        /// </summary>
        private void FormSearch_Resize(object sender, EventArgs e)
        {
            this.listBox1.RefreshList();
        }

        /// <summary>
        /// Focusing the panel before the text box puts the caret in the keyword box.
        /// </summary>
        public void focus()
        {
            this.cpanel1.Focus();
            this.txt_keywords.Focus();
        }

        /// <summary>
        /// 刷新列表
        /// </summary>
        public void RefreshList()
        {
            {
                // Resyncs each row's button with the current shelf. Handlers are removed before
                // one is added, so repeated calls never stack subscriptions.
                for (int i = 0; i < listBox1.Items.Count; i++)
                {
                    DuiBaseControl control = listBox1.Items[i];

                    // Index 6 exists only in rows built by setList (eight children, button at 6);
                    // other items are skipped.
                    if (control.Controls.Count > 6)
                    {
                        DuiBaseControl thisButton = control.Controls[6];
                        if (thisButton.Name == "btn_readOrDown")
                        {

                            DuiButton btn = (DuiButton)thisButton;
                            DuiPictureBox pic = (DuiPictureBox)btn.Controls[0];
                            DuiLabel lname = (DuiLabel)btn.Controls[1];
                            Book book = (Book)btn.Tag;
                            bool bRead = BookList.isExists(book.BookMd5);
                            pic.Visible = true;
                            // Restores the icon-and-text layout that btnDownload_MouseClick
                            // changed for the "打开" state.
                            lname.Location = new Point(26, 1);
                            btn.MouseClick -= btnDownload_MouseClick;
                            control.MouseDoubleClick -= btnDownload_MouseClick;
                            btn.MouseClick -= btnRead_MouseClick;
                            control.MouseDoubleClick -= btnRead_MouseClick;
                            if (bRead)
                            {
                                lname.Text = "阅读";
                                pic.Location = new Point(7, 5);
                                pic.Size = new Size(16, 16);
                                pic.Image = YouBook.Properties.Resources.Read;
                                btn.NormalImage = YouBook.Properties.Resources.btn_green_1;
                                btn.HoverImage = YouBook.Properties.Resources.btn_green_2;
                                btn.PressedImage = YouBook.Properties.Resources.btn_green_3;

                                btn.MouseClick += new EventHandler<MouseEventArgs>(btnRead_MouseClick);
                                control.MouseDoubleClick += new EventHandler<MouseEventArgs>(btnRead_MouseClick);

                            }
                            else
                            {
                                lname.Text = "下载";
                                pic.Location = new Point(7, 3);
                                pic.Size = new Size(18, 18);
                                pic.Image = YouBook.Properties.Resources.Download;
                                btn.NormalImage = YouBook.Properties.Resources.Btn_Hover;
                                btn.HoverImage = YouBook.Properties.Resources.Btn_Normal;
                                btn.PressedImage = YouBook.Properties.Resources.Btn_Press;

                                btn.MouseClick += new EventHandler<MouseEventArgs>(btnDownload_MouseClick);
                                control.MouseDoubleClick += new EventHandler<MouseEventArgs>(btnDownload_MouseClick);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs as a queued work item. The cover is fetched off the UI thread, and Invoke blocks
        /// until the UI thread has applied it.
        /// </summary>
        void setPic(DuiPictureBox pic, string fullurl)
        {
            {
                Image a = Utils.getBookCover(fullurl, 10);
                // 封面在线程池中取得，控件只在界面线程上修改
                this.Invoke(new MethodInvoker(delegate
                {
                    // Gives every loaded cover a 1-pixel light-gray frame on all four sides.
                    Color color = Color.FromArgb(210, 210, 210);
                    pic.Borders.BottomColor = color;
                    pic.Borders.BottomWidth = 1;
                    pic.Borders.LeftColor = color;
                    pic.Borders.LeftWidth = 1;
                    pic.Borders.RightColor = color;
                    pic.Borders.RightWidth = 1;
                    pic.Borders.TopColor = color;
                    pic.Borders.TopWidth = 1;
                    // A failed download (null) falls back to the default cover.
                    if (a != null)
                    {
                        pic.Image = a;
                    }
                    else {
                        pic.Image = this.bookcover;
                    }
                }));
            }
        }

        /// <summary>
        /// Disposes the designer container when disposing is true, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. It wires btn_search Click and txt_keywords KeyDown to DoSearch and
        /// Resize to FormSearch_Resize, and hides loading and lab_search at start.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormSearch));
            this.loading = new ProgressIndicator();
            this.skinToolTip1 = new CCWin.SkinToolTip(this.components);
            this.lab_tip = new SkinLabel();
            this.lab_search = new SkinLabel();
            this.listBox1 = new LayeredListBox();
            this.cpanel1 = new SkinPanel();
            this.btn_search = new SkinButton();
            this.txt_keywords = new SkinAlphaWaterTextBox();
            this.cpanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // loading
            // 
            this.loading.AnimationSpeed = 70;
            this.loading.AutoStart = true;
            this.loading.BackColor = Color.Transparent;
            this.loading.CircleColor = Color.Silver;
            this.loading.CircleSize = 0.7F;
            this.loading.Font = new Font("Microsoft YaHei", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.loading.ForeColor = Color.Silver;
            this.loading.Location = new Point(506, 36);
            this.loading.Name = "loading";
            this.loading.NumberOfCircles = 10;
            this.loading.NumberOfVisibleCircles = 10;
            this.loading.Percentage = 0F;
            this.loading.Size = new Size(32, 32);
            this.loading.TabIndex = 12;
            this.loading.Text = "";
            this.loading.Visible = false;
            // 
            // skinToolTip1
            // 
            this.skinToolTip1.AutoPopDelay = 5000;
            this.skinToolTip1.InitialDelay = 500;
            this.skinToolTip1.OwnerDraw = true;
            this.skinToolTip1.ReshowDelay = 800;
            // 
            // lab_tip
            // 
            this.lab_tip.ArtTextStyle = CCWin.SkinControl.ArtTextStyle.None;
            this.lab_tip.AutoSize = true;
            this.lab_tip.BackColor = Color.Transparent;
            this.lab_tip.BorderColor = Color.White;
            this.lab_tip.Font = new Font("Microsoft YaHei", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lab_tip.ForeColor = Color.DarkGray;
            this.lab_tip.Location = new Point(114, 75);
            this.lab_tip.Name = "lab_tip";
            this.lab_tip.Size = new Size(248, 17);
            this.lab_tip.TabIndex = 13;
            this.lab_tip.Text = "";
            // 
            // lab_search
            // 
            this.lab_search.ArtTextStyle = CCWin.SkinControl.ArtTextStyle.None;
            this.lab_search.BackColor = Color.Transparent;
            this.lab_search.BorderColor = Color.White;
            this.lab_search.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lab_search.ForeColor = Color.MidnightBlue;
            this.lab_search.Image = YouBook.Properties.Resources.warning;
            this.lab_search.ImageAlign = ContentAlignment.MiddleLeft;
            this.lab_search.Location = new Point(506, 42);
            this.lab_search.Name = "lab_search";
            this.lab_search.Size = new Size(168, 21);
            this.lab_search.TabIndex = 15;
            this.lab_search.Text = "";
            this.lab_search.TextAlign = ContentAlignment.MiddleRight;
            this.lab_search.Visible = false;
            // 
            // listBox1
            // 
            this.listBox1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.listBox1.AutoFocus = true;
            this.listBox1.BackColor = Color.Transparent;
            this.listBox1.Borders.BottomColor = Color.Silver;
            this.listBox1.Borders.BottomWidth = 0;
            this.listBox1.Borders.LeftColor = Color.Silver;
            this.listBox1.Borders.LeftWidth = 0;
            this.listBox1.Borders.RightColor = Color.Silver;
            this.listBox1.Borders.RightWidth = 0;
            this.listBox1.Borders.TopColor = Color.Silver;
            this.listBox1.Borders.TopWidth = 0;
            this.listBox1.Canvas = ((Bitmap)(resources.GetObject("listBox1.Canvas")));
            this.listBox1.EnabledMouseWheel = true;
            this.listBox1.ItemSize = new Size(290, 180);
            this.listBox1.ListTop = 0;
            this.listBox1.Location = new Point(106, 115);
            this.listBox1.Name = "listBox1";
            this.listBox1.Orientation = ListOrientation.Vertical;
            this.listBox1.RollSize = 80;
            this.listBox1.ScrollBarBackColor = Color.Transparent;
            this.listBox1.ScrollBarColor = Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(239)))), ((int)(((byte)(248)))));
            this.listBox1.ScrollBarHoverColor = Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(135)))), ((int)(((byte)(225)))));
            this.listBox1.ScrollBarWidth = 8;
            this.listBox1.ShowScrollBar = true;
            this.listBox1.Size = new Size(565, 330);
            this.listBox1.SmoothScroll = false;
            this.listBox1.TabIndex = 11;
            this.listBox1.Ulmul = true;
            this.listBox1.Value = 0D;
            // 
            // cpanel1
            // 
            this.cpanel1.BackColor = Color.White;
            this.cpanel1.Controls.Add(this.btn_search);
            this.cpanel1.Controls.Add(this.txt_keywords);
            this.cpanel1.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.cpanel1.DownBack = YouBook.Properties.Resources.input_enter;
            this.cpanel1.Location = new Point(114, 36);
            this.cpanel1.MouseBack = YouBook.Properties.Resources.input_enter;
            this.cpanel1.Name = "cpanel1";
            this.cpanel1.NormlBack = YouBook.Properties.Resources.input_enter;
            this.cpanel1.Radius = 4;
            this.cpanel1.Size = new Size(386, 32);
            this.cpanel1.TabIndex = 4;
            // 
            // btn_search
            // 
            this.btn_search.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btn_search.BackColor = Color.Transparent;
            this.btn_search.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.btn_search.Cursor = Cursors.Hand;
            this.btn_search.DownBack = YouBook.Properties.Resources.Btn_Press;
            this.btn_search.DrawType = CCWin.SkinControl.DrawStyle.Img;
            this.btn_search.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btn_search.ForeColor = Color.White;
            this.btn_search.IsEnabledDraw = false;
            this.btn_search.Location = new Point(296, 0);
            this.btn_search.MouseBack = YouBook.Properties.Resources.Btn_Hover;
            this.btn_search.Name = "btn_search";
            this.btn_search.NormlBack = YouBook.Properties.Resources.Btn_Normal;
            this.btn_search.Radius = 6;
            this.btn_search.RoundStyle = CCWin.SkinClass.RoundStyle.Right;
            this.btn_search.Size = new Size(90, 32);
            this.btn_search.TabIndex = 9;
            this.btn_search.Text = "";
            this.btn_search.UseVisualStyleBackColor = false;
            this.btn_search.Click += new EventHandler(this.btn_search_Click);
            // 
            // txt_keywords
            // 
            this.txt_keywords.BackAlpha = 0;
            this.txt_keywords.BackColor = Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.txt_keywords.BorderStyle = BorderStyle.None;
            this.txt_keywords.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.txt_keywords.ForeColor = Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.txt_keywords.HideSelection = false;
            this.txt_keywords.ImeMode = ImeMode.On;
            this.txt_keywords.Location = new Point(7, 6);
            this.txt_keywords.Name = "txt_keywords";
            this.txt_keywords.Size = new Size(286, 22);
            this.txt_keywords.TabIndex = 1;
            this.txt_keywords.Text = "";
            this.txt_keywords.WaterColor = Color.FromArgb(((int)(((byte)(167)))), ((int)(((byte)(167)))), ((int)(((byte)(167)))));
            this.txt_keywords.WaterFont = new Font("Microsoft YaHei", 11F);
            this.txt_keywords.WaterText = "";
            this.txt_keywords.WordWrap = false;
            this.txt_keywords.KeyDown += new KeyEventHandler(this.txt_keywords_KeyDown);
            // 
            // FormSearch
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.lab_search);
            this.Controls.Add(this.lab_tip);
            this.Controls.Add(this.loading);
            this.Controls.Add(this.listBox1);
            this.Controls.Add(this.cpanel1);
            this.Name = "FormSearch";
            this.Size = new Size(777, 449);
            this.Resize += new EventHandler(this.FormSearch_Resize);
            this.cpanel1.ResumeLayout(false);
            this.cpanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
