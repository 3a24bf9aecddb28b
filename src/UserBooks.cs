/*
 * Shows a user's book shelf as a scrollable list of cards, one per book, filtered by update state.
 * The caller must run init first: it loads books for a type through the owning form and passes the
 * stored filter index to setSelectMenu, which copies a subset of m_books into m_books_sel and
 * gives it to setList to build the cards. Each card and its clickable parts carry the Book in Tag,
 * so the click handlers can read the book straight from the sender to open or delete it. The
 * filter button drops down a menu whose three items map to indexes 0, 1 and 2 of setSelectMenu.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LayeredSkin.DirectUI;

namespace YouBook
{
    public class UserBooks : UserControl
    {
        /// <summary>
        /// Loads the status badge images before the designer layout. m_select starts at 0, so the
        /// first init shows the full list.
        /// </summary>
        public UserBooks(FormBooks form)
        {
            m_type = "";
            m_select = 0;
            mp_Loading = YouBook.Properties.Resources.连;
            mp_Loaded = YouBook.Properties.Resources.完;
            mp_New = YouBook.Properties.Resources.新;

            m_form = form;
            InitializeComponent();
        }
        /// <summary>
        /// m_books holds every book the form loaded for m_type; m_books_sel is the filtered subset
        /// now on screen, and it is rebuilt on every filter change.
        /// </summary>
        List<Book> m_books;
        List<Book> m_books_sel;

        FormBooks m_form;

        string m_type;
        int m_select;
        Image mp_Loading;
        Image mp_Loaded;
        Image mp_New;

        private System.ComponentModel.IContainer components = null;
        private LayeredSkin.Controls.LayeredPanel layeredPanel1;
        private CCWin.SkinControl.SkinButton skinButton1;
        private CCWin.SkinControl.SkinContextMenuStrip skinContextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem sortByHot;
        private System.Windows.Forms.ToolStripMenuItem sortByUpdate;
        private System.Windows.Forms.ToolStripMenuItem sortByV;
        private LayeredSkin.Controls.LayeredListBox layeredListBox1;

        /// <summary>
        /// Reloads from the form on every call, even when the type is unchanged, so calling it
        /// again picks up fresh data. It keeps whichever filter was last chosen.
        /// </summary>
        public void init(string _md)
        {
            if (m_type != _md)
            {
                m_type = _md;
            }
            m_books = m_form.loadBooksByType(m_type);
            setSelectMenu(m_select);
        }

        /// <summary>
        /// Clears the list and rebuilds one card per book, so the cost grows with the list size. An
        /// empty list leaves the box empty.
        /// </summary>
        public void setList(List<Book> books)
        {

            this.layeredListBox1.Items.Clear();
            
            // Each card is 350x120, which replaces the 290x180 item size set in the designer.
            Size size = new Size(350, 120);
            this.layeredListBox1.ItemSize = size;
            if (books.Count > 0)
            {
                for (int i = 0; i < books.Count; i++)
                {
                    Book f = books[i];
                    bool isExists = BookList.isExists(f.BookMd5);
                   
                    DuiBaseControl dui = new DuiBaseControl();

                    DuiPictureBox logo = new DuiPictureBox();
                    logo.SizeMode = PictureBoxSizeMode.StretchImage;
                    logo.Image = Utils.ReadImageFile(string.Format(Utils.Path_book_logo, f.BookKey));
                    logo.MultiImageAnimation = false;
                    logo.Size = new System.Drawing.Size(80, 100);
                    logo.Tag = f;
                    logo.Location = new System.Drawing.Point(10, 10);
                    logo.MouseClick += button_click;

                    // The author strip runs from y 89 to 110 and lies over the bottom 21 pixels of
                    // the cover (y 10 to 110). Its alpha of 200 keeps the cover faintly visible
                    // behind the name.
                    DuiLabel lb_author = new DuiLabel();
                    lb_author.Size = new System.Drawing.Size(80, 21);
                    lb_author.Text = f.author;
                    lb_author.Location = new System.Drawing.Point(10, 89);
                    lb_author.ForeColor = System.Drawing.Color.Yellow;
                    lb_author.BackColor = System.Drawing.Color.FromArgb(200, 100, 100, 100);
                    lb_author.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    lb_author.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    lb_author.TextRenderMode = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;

                    DuiLabel lb_type = new DuiLabel();
                    lb_type.Size = new System.Drawing.Size(40, 24);
                    // Strips every square bracket from the Book's own type and trims it before
                    // wrapping it in one pair. For example, " [Fantasy] " becomes "Fantasy" and is
                    // shown as "[Fantasy]". Because the Book itself is changed, later rebuilds
                    // don't stack more brackets.
                    f.type = System.Text.RegularExpressions.Regex.Replace(f.type, "[\\[\\]]", "").Trim();
                    lb_type.Text = "["  + f.type.Trim() +  "]";
                    lb_type.Location = new System.Drawing.Point(100, 10);
                    lb_type.ForeColor = System.Drawing.Color.FromArgb(30, 30, 30);
                    lb_type.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                    lb_type.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    lb_type.TextRenderMode = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;

                    DuiLabel lb_book = new DuiLabel();
                    lb_book.Size = new System.Drawing.Size(180, 24);
                    lb_book.Text = f.book;
                    lb_book.Location = new System.Drawing.Point(140, 10);
                    lb_book.ForeColor = System.Drawing.Color.FromArgb(176, 31, 46);
                    lb_book.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                    lb_book.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    lb_book.TextRenderMode = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;

                    DuiLabel lb_status = new DuiLabel();
                    // The badge at (64,13) is 24x24 and sits over the top-right corner of the
                    // cover, which spans x 10 to 90.
                    lb_status.Size = new System.Drawing.Size(24, 24);
                    lb_status.Location = new System.Drawing.Point(64, 13);
                    lb_status.BackgroundImageLayout = ImageLayout.Center;

                    

                    // Only these two exact status strings get a badge image. Any other status
                    // leaves the label blank.
                    if (f.status == "连载")
                    {
                        lb_status.BackgroundImage = mp_Loading;
                    }
                    else if (f.status == "完本")
                    {
                        lb_status.BackgroundImage = mp_Loaded;
                    }


                    DuiLabel lb_last = new DuiLabel();
                    lb_last.Size = new System.Drawing.Size(230, 18);
                    lb_last.Text = "最近更新章节: " + f.chapter;
                    lb_last.Location = new System.Drawing.Point(100, 35);
                    lb_last.ForeColor = System.Drawing.Color.FromArgb(75, 123, 156);
                    lb_last.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                    lb_last.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    lb_last.TextRenderMode = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;

                    DuiLabel lb_read = new DuiLabel();
                    lb_read.Size = new System.Drawing.Size(240, 21);
                    lb_read.Location = new System.Drawing.Point(100, 58);
                    lb_read.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                    lb_read.TextRenderMode = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
                    
                    // The count of new chapters is chaptercid minus lastRead. For example, 120 and
                    // 115 give 5, shown in red. Zero or a negative value shows the grey "no
                    // update" text. The test matches the filters in setSelectMenu, so index 1
                    // lists only red cards and index 2 only grey ones.
                    int num = f.chaptercid - f.lastRead;
                    if (num > 0)
                    {
                        lb_read.Text = "距离上次阅读新增章节: " + (f.chaptercid - f.lastRead).ToString() + "章";
                        lb_read.ForeColor = System.Drawing.Color.FromArgb(255, 46, 26);
                        lb_read.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    }
                    else
                    {
                        lb_read.Text = "暂无更新";
                        lb_read.ForeColor = System.Drawing.Color.FromArgb(100, 100, 100);
                        lb_read.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    }
                    DuiButton btn_read = new DuiButton();
                    btn_read.Name = "_btnRead";
                    btn_read.AdaptImage = false;
                    btn_read.Location = new System.Drawing.Point(100, 85);
                    btn_read.Size = new System.Drawing.Size(72, 25);
                    btn_read.Tag = f;
                    btn_read.Cursor = Cursors.Hand;


                    // The icon and caption are children of the read button, so clicks on them land
                    // inside the button's area. The icon's location is set again to (7,5) below,
                    // which overrides (7,3).
                    DuiPictureBox btn_read_logo = new DuiPictureBox();
                    btn_read_logo.Name = "_btnRead_Logo";
                    btn_read_logo.SizeMode = PictureBoxSizeMode.StretchImage;
                    btn_read_logo.MultiImageAnimation = false;
                    btn_read_logo.Location = new System.Drawing.Point(7, 3);
                    btn_read_logo.Cursor = Cursors.Hand;

                    DuiLabel lbl_title = new DuiLabel();
                    lbl_title.Name = "_btnRead_Title";
                    lbl_title.Size = new System.Drawing.Size(45, 25);
                    lbl_title.Location = new System.Drawing.Point(26, 1);
                    lbl_title.ForeColor = System.Drawing.Color.White;
                    lbl_title.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                    lbl_title.Font = new System.Drawing.Font("微软雅黑", 11F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
                    lbl_title.TextRenderMode = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
                    lbl_title.Cursor = Cursors.Hand;

                    btn_read.Controls.Add(btn_read_logo);
                    btn_read.Controls.Add(lbl_title);

                    lbl_title.Text = "阅读";
                    btn_read_logo.Location = new System.Drawing.Point(7, 5);
                    btn_read_logo.Size = new System.Drawing.Size(16, 16);
                    btn_read_logo.Image = global::YouBook.Properties.Resources.Read;

                    btn_read.NormalImage = global::YouBook.Properties.Resources.btn_green_1;
                    btn_read.HoverImage = global::YouBook.Properties.Resources.btn_green_2;
                    btn_read.PressedImage = global::YouBook.Properties.Resources.btn_green_3;

                    btn_read.MouseClick += button_click;
                    // A double click anywhere on the card opens the book as well. This works
                    // because the card's own Tag is set to the same Book further down.
                    dui.MouseDoubleClick += button_click;
                    //删除按钮
                    DuiButton btn_del = new DuiButton();
                    btn_del.Name = "_btnDel";
                    btn_del.AdaptImage = false;
                    btn_del.Location = new System.Drawing.Point(310, 10);
                    btn_del.Size = new System.Drawing.Size(16, 16);
                    btn_del.Tag = f;
                    btn_del.Cursor = Cursors.Hand;

                    btn_del.NormalImage = global::YouBook.Properties.Resources.del_1;
                    btn_del.HoverImage = global::YouBook.Properties.Resources.del_2;
                    btn_del.PressedImage = global::YouBook.Properties.Resources.del_2;
                    btn_del.MouseClick += button_del_click;

                    // The cover must be added first. The mouse enter and leave handlers take
                    // Controls[0] and cast it to DuiPictureBox, so any change to this order breaks
                    // them.
                    dui.Controls.Add(logo);
                    dui.Controls.Add(lb_type);
                    dui.Controls.Add(lb_book);
                    dui.Controls.Add(lb_author);
                    dui.Controls.Add(lb_last);
                    dui.Controls.Add(lb_status);
                    dui.Controls.Add(lb_read);
                    dui.Controls.Add(btn_read);
                    dui.Controls.Add(btn_del);
                    dui.MouseEnter += DuiControl_MouseEnter;
                    dui.MouseLeave += DuiControl_MouseLeave;
                    dui.Size = size;
                    dui.Tag = f;
                    
                    layeredListBox1.Items.Add(dui);
                }
            }
        }

        /// <summary>
        /// Shared by the cover, the read button and the card. The sender must be a DuiBaseControl;
        /// if its Tag is null, nothing happens. It first passes the book's Md5 to the form's
        /// chapter view, then shows the message, then selects the book on the form.
        /// </summary>
        void button_click(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            DuiBaseControl d = (DuiBaseControl)sender;
            if (d.Tag != null)
            {
                Book f =(Book)d.Tag;
                m_form.userChapter1.init(f.BookMd5);
                Utils.form_main.showMessage("打开书籍《"+f.book+"》",true);
                m_form.SelectBookByMd(f.BookMd5);
            }
        }


        /// <summary>
        /// Hands the Book to the main form's delBook. This handler doesn't rebuild the list or
        /// change m_books itself.
        /// </summary>
        void button_del_click(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            DuiBaseControl d = (DuiBaseControl)sender;
            if (d.Tag != null)
            {
                Book f = (Book)d.Tag;
                
                Utils.form_main.delBook(f);
                this.Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Undoes the hover effect: it restores the cover to 80x100 at (10,10) and clears its
        /// borders. This only runs when Utils.no_mouse_flash is true, so while that flag is false
        /// the cover stays in its enlarged state.
        /// </summary>
        void DuiControl_MouseLeave(object sender, EventArgs e)
        {
            if (Utils.no_mouse_flash == true)
            {
                DuiBaseControl ctr = (DuiBaseControl)sender;
                if (ctr.Controls.Count > 0)
                {
                    DuiPictureBox dui = (DuiPictureBox)ctr.Controls[0];
                    dui.Size = new System.Drawing.Size(80, 100);
                    dui.Location = new System.Drawing.Point(10, 10);
                    dui.Borders.LeftWidth = 0;
                    dui.Borders.RightWidth = 0;
                    dui.Borders.TopWidth = 0;
                    dui.Borders.BottomWidth = 0;
                }
            }
        }

        /// <summary>
        /// Grows the cover to 81x101 at (9,9). The bottom-right corner stays at (90,110), so the
        /// image gains one pixel at the top and one at the left.
        /// </summary>
        void DuiControl_MouseEnter(object sender, EventArgs e)
        {
            DuiBaseControl ctr = (DuiBaseControl)sender;
            if (ctr.Controls.Count > 0)
            {
                DuiPictureBox dui = (DuiPictureBox)ctr.Controls[0];
                dui.Size = new System.Drawing.Size(81, 101);
                dui.Location = new System.Drawing.Point(9, 9);
            }
        }

        /// <summary>
        /// Uses m_books, so init must have run before any menu click reaches this method. If
        /// Utils.app_is_exit is set, it returns at once and leaves the list and button caption
        /// unchanged.
        /// </summary>
        public void setSelectMenu(int index)
        {
            if (Utils.app_is_exit) return;
            m_select = index;
            // Clears all three marks so that only the chosen item gets the mark image below.
            this.sortByHot.Image = null;
            this.sortByUpdate.Image = null;
            this.sortByV.Image = null;

            string title = "";
            switch (index)
            {
                case 0:
                    title = this.sortByHot.Text;
                    this.sortByHot.Image = global::YouBook.Properties.Resources.Popoup_1;
                    // The predicate always returns true, so FindAll yields a new list holding
                    // every book, not the m_books list itself.
                    m_books_sel = m_books.FindAll(delegate(Book b) { return true; });
                    break;
                case 1:

                    title = this.sortByUpdate.Text;
                    this.sortByUpdate.Image = global::YouBook.Properties.Resources.Popoup_1;
                    // Keeps books with chapters newer than lastRead, the same test that turns a
                    // card's text red in setList.
                    m_books_sel = m_books.FindAll(delegate(Book b) { return b.chaptercid > b.lastRead; });
                    break;

                case 2:
                    title = this.sortByV.Text;
                    this.sortByV.Image = global::YouBook.Properties.Resources.Popoup_1;
                    // The exact complement of index 1, so indexes 1 and 2 together cover every
                    // book once.
                    m_books_sel = m_books.FindAll(delegate(Book b) { return b.chaptercid <= b.lastRead; });
                    break;

            }
            // The button caption is set after the list is rebuilt, taken from the chosen menu
            // item's text.
            this.setList(m_books_sel);
            this.skinButton1.Text = title;
        }


        private void skinButton1_MouseClick(object sender, EventArgs e)
        {
            // Opens the menu just under the filter button: x is 5 pixels left of the button's edge
            // and y is the button's height.
            this.skinContextMenuStrip1.Show(this.skinButton1, new System.Drawing.Point(-5, this.skinButton1.Size.Height));
        }

        private void sortByHot_Click(object sender, EventArgs e)
        {
            this.setSelectMenu(0);
        }

        private void sortByUpdate_Click(object sender, EventArgs e)
        {
            this.setSelectMenu(1);
        }

        private void sortByV_Click(object sender, EventArgs e)
        {
            this.setSelectMenu(2);
        }

        /// <summary>
        /// The list box redraws its items whenever the control's size changes.
        /// </summary>
        private void UserBooks_Resize(object sender, EventArgs e)
        {
            this.layeredListBox1.RefreshList();
        }

        /// <summary>
        /// InitializeComponent never assigns components, so in practice only the base disposal runs
        /// here.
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
        /// A 40-pixel header panel is docked to the top and holds the filter button. The list box
        /// fills the rest of the control. Each of the three menu items calls setSelectMenu with
        /// index 0, 1 or 2. Layout is suspended while the controls are configured and resumed at
        /// the end.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserBooks));
            this.skinContextMenuStrip1 = new CCWin.SkinControl.SkinContextMenuStrip();
            this.sortByHot = new System.Windows.Forms.ToolStripMenuItem();
            this.sortByUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.sortByV = new System.Windows.Forms.ToolStripMenuItem();
            this.layeredListBox1 = new LayeredSkin.Controls.LayeredListBox();
            this.layeredPanel1 = new LayeredSkin.Controls.LayeredPanel();
            this.skinButton1 = new CCWin.SkinControl.SkinButton();
            this.skinContextMenuStrip1.SuspendLayout();
            this.layeredPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // skinContextMenuStrip1
            // 
            this.skinContextMenuStrip1.AllowMerge = false;
            this.skinContextMenuStrip1.Arrow = System.Drawing.Color.Black;
            this.skinContextMenuStrip1.Back = System.Drawing.Color.White;
            this.skinContextMenuStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.skinContextMenuStrip1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.skinContextMenuStrip1.BackRadius = 4;
            this.skinContextMenuStrip1.Base = System.Drawing.Color.White;
            this.skinContextMenuStrip1.DropDownImageSeparator = System.Drawing.Color.FromArgb(193, 220, 255);
            this.skinContextMenuStrip1.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.skinContextMenuStrip1.Fore = System.Drawing.Color.Black;
            this.skinContextMenuStrip1.HoverFore = System.Drawing.Color.Black;
            this.skinContextMenuStrip1.ItemAnamorphosis = false;
            this.skinContextMenuStrip1.ItemBorder = System.Drawing.Color.FromArgb(193, 220, 255);
            this.skinContextMenuStrip1.ItemBorderShow = false;
            this.skinContextMenuStrip1.ItemHover = System.Drawing.Color.FromArgb(228, 240, 255);
            this.skinContextMenuStrip1.ItemPressed = System.Drawing.Color.FromArgb(228, 240, 255);
            this.skinContextMenuStrip1.ItemRadius = 4;
            this.skinContextMenuStrip1.ItemRadiusStyle = CCWin.SkinClass.RoundStyle.None;
            this.skinContextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sortByHot,
            this.sortByUpdate,
            this.sortByV});
            this.skinContextMenuStrip1.ItemSplitter = System.Drawing.Color.White;
            this.skinContextMenuStrip1.Name = "skinContextMenuStrip1";
            this.skinContextMenuStrip1.RadiusStyle = CCWin.SkinClass.RoundStyle.None;
            this.skinContextMenuStrip1.Size = new System.Drawing.Size(111, 70);
            this.skinContextMenuStrip1.SkinAllColor = true;
            this.skinContextMenuStrip1.TitleAnamorphosis = true;
            this.skinContextMenuStrip1.TitleColor = System.Drawing.Color.White;
            this.skinContextMenuStrip1.TitleRadius = 4;
            this.skinContextMenuStrip1.TitleRadiusStyle = CCWin.SkinClass.RoundStyle.All;
            // 
            // sortByHot
            // 
            this.sortByHot.Name = "sortByHot";
            this.sortByHot.Size = new System.Drawing.Size(110, 22);
            this.sortByHot.Text = "全部";
            this.sortByHot.Click += new System.EventHandler(this.sortByHot_Click);
            // 
            // sortByUpdate
            // 
            this.sortByUpdate.Name = "sortByUpdate";
            this.sortByUpdate.Size = new System.Drawing.Size(110, 22);
            this.sortByUpdate.Text = "有更新";
            this.sortByUpdate.Click += new System.EventHandler(this.sortByUpdate_Click);
            // 
            // sortByV
            // 
            this.sortByV.Name = "sortByV";
            this.sortByV.Size = new System.Drawing.Size(110, 22);
            this.sortByV.Text = "无更新";
            this.sortByV.Click += new System.EventHandler(this.sortByV_Click);
            // 
            // layeredListBox1
            // 
            this.layeredListBox1.AutoFocus = true;
            this.layeredListBox1.BackColor = System.Drawing.Color.Transparent;
            this.layeredListBox1.Borders.BottomColor = System.Drawing.Color.Silver;
            this.layeredListBox1.Borders.BottomWidth = 0;
            this.layeredListBox1.Borders.LeftColor = System.Drawing.Color.Silver;
            this.layeredListBox1.Borders.LeftWidth = 0;
            this.layeredListBox1.Borders.RightColor = System.Drawing.Color.Silver;
            this.layeredListBox1.Borders.RightWidth = 0;
            this.layeredListBox1.Borders.TopColor = System.Drawing.Color.Silver;
            this.layeredListBox1.Borders.TopWidth = 0;
            this.layeredListBox1.Canvas = ((System.Drawing.Bitmap)(resources.GetObject("layeredListBox1.Canvas")));
            this.layeredListBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layeredListBox1.EnabledMouseWheel = true;
            this.layeredListBox1.ItemSize = new System.Drawing.Size(290, 180);
            this.layeredListBox1.ListTop = 0;
            this.layeredListBox1.Location = new System.Drawing.Point(0, 40);
            this.layeredListBox1.Name = "layeredListBox1";
            this.layeredListBox1.Orientation = LayeredSkin.Controls.ListOrientation.Vertical;
            this.layeredListBox1.RollSize = 80;
            this.layeredListBox1.ScrollBarBackColor = System.Drawing.Color.Transparent;
            this.layeredListBox1.ScrollBarColor = System.Drawing.Color.FromArgb(231, 239, 248);
            this.layeredListBox1.ScrollBarHoverColor = System.Drawing.Color.FromArgb(83, 135, 225);
            this.layeredListBox1.ScrollBarWidth = 8;
            this.layeredListBox1.ShowScrollBar = true;
            this.layeredListBox1.Size = new System.Drawing.Size(265, 471);
            this.layeredListBox1.SmoothScroll = false;
            this.layeredListBox1.TabIndex = 12;
            this.layeredListBox1.Ulmul = true;
            this.layeredListBox1.Value = 0D;
            // 
            // layeredPanel1
            // 
            this.layeredPanel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.layeredPanel1.Borders.BottomColor = System.Drawing.Color.FromArgb(229, 229, 229);
            this.layeredPanel1.Borders.BottomWidth = 1;
            this.layeredPanel1.Borders.LeftColor = System.Drawing.Color.White;
            this.layeredPanel1.Borders.LeftWidth = 15;
            this.layeredPanel1.Borders.RightColor = System.Drawing.Color.White;
            this.layeredPanel1.Borders.RightWidth = 15;
            this.layeredPanel1.Borders.TopColor = System.Drawing.Color.Empty;
            this.layeredPanel1.Borders.TopWidth = 1;
            this.layeredPanel1.Canvas = ((System.Drawing.Bitmap)(resources.GetObject("layeredPanel1.Canvas")));
            this.layeredPanel1.Controls.Add(this.skinButton1);
            this.layeredPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.layeredPanel1.Location = new System.Drawing.Point(0, 0);
            this.layeredPanel1.Name = "layeredPanel1";
            this.layeredPanel1.Size = new System.Drawing.Size(265, 40);
            this.layeredPanel1.TabIndex = 6;
            // 
            // skinButton1
            // 
            this.skinButton1.BackColor = System.Drawing.Color.Transparent;
            this.skinButton1.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.skinButton1.DownBack = global::YouBook.Properties.Resources.Btn_filter_3;
            this.skinButton1.DrawType = CCWin.SkinControl.DrawStyle.Img;
            this.skinButton1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinButton1.IsEnabledDraw = false;
            this.skinButton1.Location = new System.Drawing.Point(15, 7);
            this.skinButton1.MouseBack = global::YouBook.Properties.Resources.Btn_filter_2;
            this.skinButton1.Name = "skinButton1";
            this.skinButton1.NormlBack = global::YouBook.Properties.Resources.Btn_filter_1;
            this.skinButton1.Size = new System.Drawing.Size(100, 30);
            this.skinButton1.TabIndex = 0;
            this.skinButton1.UseVisualStyleBackColor = false;
            this.skinButton1.Click += new System.EventHandler(this.skinButton1_MouseClick);
            // 
            // UserBooks
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layeredListBox1);
            this.Controls.Add(this.layeredPanel1);
            this.Name = "UserBooks";
            this.Size = new System.Drawing.Size(265, 511);
            this.Resize += new System.EventHandler(this.UserBooks_Resize);
            this.skinContextMenuStrip1.ResumeLayout(false);
            this.layeredPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }
}
