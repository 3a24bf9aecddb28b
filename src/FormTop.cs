/*
 * Shows a list of books as rows in a layered list box on the first tab, each row with cover, type,
 * title, author, chapter, status badge, a hidden description and a collect or read button. setList
 * rebuilds every row, queues a cover load per book on the shared thread helper and starts it once
 * all rows are added. The button, or a double-click on the row, either collects the book or opens
 * it in the main form's books tab, depending on whether BookList already held it when the row was
 * built. Hovering a cover shows that row's description label, which the cover keeps in its Tag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using YouBook;
using LayeredSkin.Controls;
using LayeredSkin;
using System.Threading;
using Amib.Threading;
using System.Text.RegularExpressions;
using LayeredSkin.DirectUI;

namespace YouBook
{
    public class FormTop : UserControl
    {
        /// <summary>
        /// Shared work queue for cover loads; setList adds one work item per book and starts the
        /// queue after the loop.
        /// </summary>
        private ThreadHelp stp = new ThreadHelp(null, null, null, 4);

        /// <summary>
        /// Placeholder cover, shown until a downloaded cover is set and kept when the download
        /// returns null.
        /// </summary>
        private Image coverImage;
        private Image ongoingImage;
        private Image finishedImage;
        private IContainer components;
        private CCWin.SkinControl.SkinTabControl skinTabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private TabPage tabPage3;
        private LayeredSkin.Controls.LayeredListBox layeredListBox1;

        public FormTop()
        {

            InitializeComponent();

            coverImage = YouBook.Properties.Resources.cover;
            ongoingImage = YouBook.Properties.Resources.lian;
            finishedImage = YouBook.Properties.Resources.end;
        }

        /// <summary>
        /// Clears and rebuilds all rows from books; books must not be null because Count is read
        /// before anything else, and an empty list only clears the box without starting the queue.
        /// </summary>
        public void setList(List<Book> books)
        {

            layeredListBox1.Items.Clear();
            // Overrides the designer item size of 290x180; each row control is given the same size
            // further down so rows and slots match.
            Size item_size = new Size(360, 130);
            this.layeredListBox1.ItemSize = item_size;
            if (books.Count > 0)
            {
                for (int i = 0; i < books.Count; i++)
                {
                    Book book = books[i];

                    // Checked once while building, so the row's button look and handler reflect
                    // BookList at this moment and do not follow later changes.
                    bool collected = BookList.isExists(book.BookMd5);

                    DuiBaseControl item = new DuiBaseControl();//item bg

                    DuiLabel lb_desc = new DuiLabel();
                    lb_desc.Size = new Size(260, 100);
                    String descText = book.desc;
                    // Example: a 150-character description shows its first 110 characters plus
                    // "...", while the full text stays in the label's Tag.
                    int len = 110;
                    if (descText.Length > len)
                    {
                        descText = descText.Substring(0, len) + "...";
                    }
                    lb_desc.Text = "简介  " + descText;
                    lb_desc.TextPadding = 2;
                    lb_desc.Location = new Point(90, 15);
                    lb_desc.BackColor = Color.FromArgb(245, 255, 255, 255);
                    lb_desc.ForeColor = Color.FromArgb(80, 80, 80);
                    lb_desc.TextAlign = ContentAlignment.TopLeft;
                    lb_desc.Font = new Font("微软雅黑", 9.3F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
                    lb_desc.TextRenderMode = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
                    lb_desc.Tag = book.desc;
                    // Starts hidden; onMouseEnter and onMouseLeave on the cover toggle it.
                    lb_desc.Visible = false;

                    var pic = new DuiPictureBox();
                    pic.SizeMode = PictureBoxSizeMode.StretchImage;
                    pic.Image = coverImage;
                    pic.MultiImageAnimation = false;
                    pic.Size = new Size(80, 100);
                    // The cover keeps its description label here so the hover handlers can reach
                    // it directly from the sender.
                    pic.Tag = lb_desc;
                    pic.Location = new Point(10, 15);
                    // Runs only after stp.Start is called; it receives the picture and cover URL
                    // as arguments, draws a 1px grey border and sets the fetched cover, or the
                    // placeholder when getBookCover returns null.
                    stp.QueueWorkItem(delegate (DuiPictureBox p, string u)
                    {
                        Image img = Utils.getBookCover(u, 10);
                        Color c = Color.FromArgb(210, 210, 210);
                        p.Borders.BottomColor = c;
                        p.Borders.BottomWidth = 1;
                        p.Borders.LeftColor = c;
                        p.Borders.LeftWidth = 1;
                        p.Borders.RightColor = c;
                        p.Borders.RightWidth = 1;
                        p.Borders.TopColor = c;
                        p.Borders.TopWidth = 1;

                        if (img != null)
                        {
                            p.Image = img;
                        }
                        else
                        {
                            p.Image = coverImage;
                        }

                    }, pic, book.picurl);

                    pic.MouseEnter += onMouseEnter;
                    pic.MouseLeave += onMouseLeave;


                    DuiLabel lb_type = new DuiLabel();
                    lb_type.Size = new Size(40, 24);
                    // Writes back into the caller's Book: each 【...】 segment is removed separately
                    // by the lazy match, so "【A】x【B】" becomes "x" and the label then shows "【x】".
                    book.type = Regex.Replace(book.type, @"【.*?】", "").Trim();
                    lb_type.Text = "【" + book.type.Trim() + "】";
                    lb_type.Location = new Point(100, 15);
                    lb_type.ForeColor = Color.FromArgb(30, 30, 30);
                    lb_type.TextAlign = ContentAlignment.MiddleLeft;
                    lb_type.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
                    lb_type.TextRenderMode = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;

                    DuiLabel lb_name = new DuiLabel();
                    lb_name.Size = new Size(240, 24);
                    lb_name.Text = book.book;
                    lb_name.Location = new Point(140, 15);
                    lb_name.ForeColor = Color.FromArgb(176, 31, 46);
                    lb_name.TextAlign = ContentAlignment.MiddleLeft;
                    lb_name.Font = new Font("微软雅黑", 11f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
                    lb_name.TextRenderMode = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;

                    DuiLabel lb_state = new DuiLabel();
                    lb_state.Size = new Size(35, 35);
                    // Sits at the same point as the cover, so the badge overlays the cover's
                    // top-left corner.
                    lb_state.Location = new Point(10, 15);
                    lb_state.BackgroundImageLayout = ImageLayout.Stretch;
                    // Any status other than these two strings leaves the badge without an image.
                    if (book.status == "连载中")
                    {
                        lb_state.BackgroundImage = ongoingImage;
                    }
                    else if (book.status == "完结")
                    {
                        lb_state.BackgroundImage = finishedImage;
                    }

                    DuiLabel lb_author = new DuiLabel();
                    lb_author.Size = new Size(240, 21);
                    lb_author.Text = "作者  " + book.author;
                    lb_author.Location = new Point(100, 40);
                    lb_author.ForeColor = Color.FromArgb(100, 100, 100);
                    lb_author.TextAlign = ContentAlignment.MiddleLeft;
                    lb_author.Font = new Font("微软雅黑", 10f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
                    lb_author.TextRenderMode = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;

                    DuiLabel lb_chapter = new DuiLabel();
                    lb_chapter.Size = new Size(240, 18);
                    lb_chapter.Text = book.chapter;
                    lb_chapter.Location = new Point(100, 63);
                    lb_chapter.ForeColor = Color.FromArgb(75, 123, 156);
                    lb_chapter.TextAlign = ContentAlignment.MiddleLeft;
                    lb_chapter.Font = new Font("微软雅黑", 10f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
                    lb_chapter.TextRenderMode = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;

                    DuiButton btn = new DuiButton();
                    // collect searches a row's children for this name when the event comes from a
                    // row double-click.
                    btn.Name = "btn";
                    btn.AdaptImage = false;
                    btn.Location = new Point(100, 90);
                    btn.Size = new Size(72, 25);
                    // Both the button and the row carry the same Book, so read and collect can
                    // cast the Tag whichever one raised the event.
                    btn.Tag = book;
                    btn.Cursor = Cursors.Hand;

                    DuiPictureBox blg = new DuiPictureBox();
                    blg.Name = "blg";
                    blg.SizeMode = PictureBoxSizeMode.StretchImage;
                    blg.MultiImageAnimation = false;
                    blg.Location = new Point(7, 3);
                    blg.Cursor = Cursors.Hand;

                    DuiLabel lb_btn = new DuiLabel();
                    lb_btn.Name = "lb_btn";
                    lb_btn.Size = new Size(45, 25);
                    lb_btn.Location = new Point(26, 1);
                    lb_btn.ForeColor = Color.White;
                    lb_btn.TextAlign = ContentAlignment.MiddleLeft;
                    lb_btn.Font = new Font("微软雅黑", 11f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
                    lb_btn.TextRenderMode = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;

                    lb_btn.Cursor = Cursors.Hand;

                    // Order matters: collect reads the icon as Controls[0] and the label as
                    // Controls[1].
                    btn.Controls.Add(blg);
                    btn.Controls.Add(lb_btn);

                    item.Controls.Add(pic);
                    item.Controls.Add(lb_type);
                    item.Controls.Add(lb_name);
                    item.Controls.Add(lb_author);
                    item.Controls.Add(lb_chapter);
                    item.Controls.Add(lb_state);
                    item.Controls.Add(btn);
                    item.Controls.Add(lb_desc);

                    item.Size = item_size;
                    item.Tag = book;

                    // Already-collected rows open the book; the others collect it, from both the
                    // button click and the row double-click.
                    if (collected)
                    {
                        lb_btn.Text = "已收藏";
                        blg.Location = new Point(7, 5);
                        blg.Size = new Size(16, 16);
                        blg.Image = YouBook.Properties.Resources.Read;
                        btn.NormalImage = YouBook.Properties.Resources.btn_green_1;
                        btn.HoverImage = YouBook.Properties.Resources.btn_green_2;
                        btn.PressedImage = YouBook.Properties.Resources.btn_green_3;
                        btn.MouseClick += read;
                        item.MouseDoubleClick += read;
                    }
                    else
                    {
                        lb_btn.Text = "  收藏";
                        blg.Location = new Point(7, 3);
                        blg.Size = new Size(18, 18);
                        blg.Image = YouBook.Properties.Resources.Download;
                        btn.NormalImage = YouBook.Properties.Resources.Btn_Hover;
                        btn.HoverImage = YouBook.Properties.Resources.Btn_Normal;
                        btn.PressedImage = YouBook.Properties.Resources.Btn_Press;
                        btn.MouseClick += collect;
                        item.MouseDoubleClick += collect;

                    }

                    layeredListBox1.Items.Add(item);
                }
                // Started after every row is queued, so cover loads begin once the list is filled.
                stp.Start();
            }

        }

        /// <summary>
        /// Finds the row's button from either sender: Clicks of two or more is taken as the row
        /// double-click and the row's children are searched by name, otherwise the sender itself is
        /// the button.
        /// </summary>
        private void collect(object sender, MouseEventArgs e)
        {
            DuiBaseControl control = (DuiBaseControl)sender;
            DuiButton btn = new DuiButton();

            if (e.Clicks >= 2)
            {
                foreach (DuiBaseControl child in control.Controls)
                {
                    if (child.Name == "btn")
                    {
                        btn = (DuiButton)child;
                        break;
                    }
                }
            }
            else
            {
                btn = (DuiButton)control;
            }

            DuiPictureBox blg = (DuiPictureBox)btn.Controls[0];
            DuiLabel lb_btn = (DuiLabel)btn.Controls[1];
            // The row is taken from the button's parent so its double-click handler can be
            // detached too.
            DuiBaseControl item = (DuiBaseControl)btn.Parent;

            lb_btn.Text = "已收藏";
            blg.Visible = false;
            lb_btn.Location = new Point(7, 1);
            lb_btn.Size = new Size(64, 25);
            // All three states get the same pressed-green image, so the button no longer reacts
            // visually.
            btn.NormalImage = YouBook.Properties.Resources.btn_green_3;
            btn.HoverImage = YouBook.Properties.Resources.btn_green_3;
            btn.PressedImage = YouBook.Properties.Resources.btn_green_3;
            // Detaches every collect and read handler from both the button and the row, so further
            // clicks do nothing until setList rebuilds the list.
            btn.MouseClick -= collect;
            item.MouseDoubleClick -= collect;
            btn.MouseClick -= read;
            item.MouseDoubleClick -= read;
            // The button changes first; the actual add runs on its own thread via addBook.
            addBook(btn.Tag);
        }

        private void addBook(object obj)
        {
            // A new thread is started for each collect, carrying the Book from the button's Tag.
            Thread thread = new Thread(new ParameterizedThreadStart(doAddBook));
            thread.Start(obj);
        }

        private void doAddBook(object obj)
        {
            Book book = (Book)obj;
            // Rechecks membership, so a book that entered BookList after its row was built is not
            // added again.
            if (!BookList.isExists(book.BookMd5))
            {
                Utils.setBar(true, "正在收藏《" + book.book + "》", false, 0);
                BookList.Add(book.BookMd5, true);
            }
        }

        /// <summary>
        /// The sender is either the button or the row; both hold the Book in Tag. The book is
        /// selected in the books view before the tab switch and message.
        /// </summary>
        private void read(object sender, MouseEventArgs e)
        {
            DuiBaseControl control = (DuiBaseControl)sender;
            Book book = (Book)control.Tag;
            Utils.form_main.formBooks.SelectBookByMd(book.BookMd5);
            Utils.form_main.showMessage("开始加载 >>>" + book.book + "...", true);
            Utils.form_main.tabSelect(Enum_tabs.books);

        }

        private void onMouseLeave(object sender, EventArgs e)
        {
            DuiPictureBox pic = (DuiPictureBox)sender;
            DuiLabel lb = (DuiLabel)pic.Tag;
            // Pauses the calling thread for 150 ms before hiding the description.
            System.Threading.Thread.Sleep(150);
            lb.Visible = false;
        }

        private void onMouseEnter(object sender, EventArgs e)
        {
            DuiPictureBox pic = (DuiPictureBox)sender;
            DuiLabel lb = (DuiLabel)pic.Tag;
            lb.Visible = true;
        }


        /// <summary>
        /// Disposes designer components before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 设计代码

        /// <summary>
        /// Designer layout: the tab control holds three pages, the first holding the horizontal
        /// list box; most sizes, text and images come from the resource file.
        /// </summary>
        private void InitializeComponent()
        {
            CCWin.SkinControl.Animation animation1 = new CCWin.SkinControl.Animation();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTop));
            this.skinTabControl1 = new CCWin.SkinControl.SkinTabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.layeredListBox1 = new LayeredSkin.Controls.LayeredListBox();
            this.skinTabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // animation1
            // 
            animation1.AnimateOnlyDifferences = false;
            animation1.BlindCoeff = ((System.Drawing.PointF)(resources.GetObject("animation1.BlindCoeff")));
            animation1.LeafCoeff = 0F;
            animation1.MaxTime = 1F;
            animation1.MinTime = 0F;
            animation1.MosaicCoeff = ((System.Drawing.PointF)(resources.GetObject("animation1.MosaicCoeff")));
            animation1.MosaicShift = ((System.Drawing.PointF)(resources.GetObject("animation1.MosaicShift")));
            animation1.MosaicSize = 0;
            animation1.Padding = new System.Windows.Forms.Padding(0);
            animation1.RotateCoeff = 0F;
            animation1.RotateLimit = 0F;
            animation1.ScaleCoeff = ((System.Drawing.PointF)(resources.GetObject("animation1.ScaleCoeff")));
            animation1.SlideCoeff = ((System.Drawing.PointF)(resources.GetObject("animation1.SlideCoeff")));
            animation1.TimeCoeff = 2F;
            animation1.TransparencyCoeff = 0F;
            // 
            // skinTabControl1
            // 
            this.skinTabControl1.Animation = animation1;
            this.skinTabControl1.AnimatorType = CCWin.SkinControl.AnimationType.HorizSlide;
            this.skinTabControl1.CloseRect = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.skinTabControl1.Controls.Add(this.tabPage1);
            this.skinTabControl1.Controls.Add(this.tabPage2);
            this.skinTabControl1.Controls.Add(this.tabPage3);
            resources.ApplyResources(this.skinTabControl1, "skinTabControl1");
            this.skinTabControl1.HeadBack = null;
            this.skinTabControl1.ImgTxtOffset = new System.Drawing.Point(0, 0);
            this.skinTabControl1.Name = "skinTabControl1";
            this.skinTabControl1.PageArrowDown = ((System.Drawing.Image)(resources.GetObject("skinTabControl1.PageArrowDown")));
            this.skinTabControl1.PageArrowHover = ((System.Drawing.Image)(resources.GetObject("skinTabControl1.PageArrowHover")));
            this.skinTabControl1.PageCloseHover = ((System.Drawing.Image)(resources.GetObject("skinTabControl1.PageCloseHover")));
            this.skinTabControl1.PageCloseNormal = ((System.Drawing.Image)(resources.GetObject("skinTabControl1.PageCloseNormal")));
            this.skinTabControl1.PageDown = ((System.Drawing.Image)(resources.GetObject("skinTabControl1.PageDown")));
            this.skinTabControl1.PageHover = ((System.Drawing.Image)(resources.GetObject("skinTabControl1.PageHover")));
            this.skinTabControl1.PageImagePosition = CCWin.SkinControl.SkinTabControl.ePageImagePosition.Left;
            this.skinTabControl1.PageNorml = null;
            this.skinTabControl1.SelectedIndex = 0;
            this.skinTabControl1.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.layeredListBox1);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // tabPage3
            // 
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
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
            resources.ApplyResources(this.layeredListBox1, "layeredListBox1");
            this.layeredListBox1.EnabledMouseWheel = true;
            this.layeredListBox1.ItemSize = new System.Drawing.Size(290, 180);
            this.layeredListBox1.ListTop = 0;
            this.layeredListBox1.Name = "layeredListBox1";
            this.layeredListBox1.Orientation = LayeredSkin.Controls.ListOrientation.Horizontal;
            this.layeredListBox1.RollSize = 80;
            this.layeredListBox1.ScrollBarBackColor = System.Drawing.Color.Transparent;
            this.layeredListBox1.ScrollBarColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(239)))), ((int)(((byte)(248)))));
            this.layeredListBox1.ScrollBarHoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(135)))), ((int)(((byte)(225)))));
            this.layeredListBox1.ScrollBarWidth = 8;
            this.layeredListBox1.ShowScrollBar = true;
            this.layeredListBox1.SmoothScroll = false;
            this.layeredListBox1.Ulmul = true;
            this.layeredListBox1.Value = 0D;
            // 
            // FormTop
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.skinTabControl1);
            this.Name = "FormTop";
            this.skinTabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
