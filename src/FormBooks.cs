/*
 * Builds and keeps up the bookshelf page. On the left is a list that groups the stored books under
 * a fixed sequence of category headers. On the right is an area that shows either a category's
 * books or one book's chapters. loadBooks runs on Load: it reads BookList, has checkAllItem drop
 * rows whose category or book is gone, then inserts the missing header and book rows in category
 * order so each header is directly followed by its books. Each row is a DuiBaseControl with four
 * children, and its last, hidden label holds the category name or the book md5; findItem, expander
 * and the mouse handlers find and restyle rows through those child positions.
 */
using CCWin.SkinControl;
using LayeredSkin.DirectUI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using YouBook.Properties;

namespace YouBook
{
    /// <summary>
    /// Row layout that every method relies on: a header's children are [category label, "N 本"
    /// total, expander button, hidden label with the category]; a book's children are [name, unread
    /// count, icon, hidden label with the md5]. Child 2 is told apart by its Name, pic_type or
    /// btn_expander, and child 3 by its Tag, typeLabel or bookLabel.
    /// </summary>
    public class FormBooks : UserControl
    {
        /// <summary>
        /// Category names in display order. loadBooks walks them in this order, and loadBooksByType
        /// treats the last entry as the catch-all for books that match no other name.
        /// </summary>
        private List<string> TYPES = new List<string>();
        public UserBooks userBooks1;
        public UserChapter userChapter1;
        /// <summary>
        /// Category to select first when nothing is selected yet; while it is empty, loadBooks
        /// selects row 0.
        /// </summary>
        private string initType = "";
        /// <summary>
        /// The row that is highlighted now. Select restyles it as unselected before moving the
        /// highlight, and loadBooks falls back to row 0 once this row has been removed from the
        /// list.
        /// </summary>
        private DuiBaseControl cur_item;
        /// <summary>
        /// Set to the expander button that was clicked last.
        /// </summary>
        private DuiButton preExpander;
        private System.ComponentModel.IContainer components = null;
        private CCWin.SkinControl.SkinPanel skinPanel1;
        private CCWin.SkinControl.SkinPanel rightPanel;
        private LayeredSkin.Controls.LayeredListBox lstBooks;
        /// <summary>
        /// Animated image that serves as the update button; StartAni and StopAni switch its
        /// animation.
        /// </summary>
        private CCWin.SkinControl.SkinAnimatorImg updateBtn;
        // 类别总数在悬停、选中时切换的两种字体，建一次后共用
        private static readonly Font totalFont = new System.Drawing.Font("微软雅黑", 9.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
        private static readonly Font totalFontBold = new System.Drawing.Font("微软雅黑", 9.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
        private CCWin.SkinControl.SkinButton addBookBtn;
        private LayeredSkin.Controls.LayeredLabel shelfLabel;
        private CCWin.SkinControl.SkinButton btnEmpty;
        public CCWin.SkinControl.SkinPanel leftPanel;

        public FormBooks()
        {
            InitializeComponent();
            // Adds its views to rightPanel, so it has to run after InitializeComponent has created
            // that panel.
            InnerUserControl();
            // Filled after the UI is built; it is first read when the Load event calls loadBooks.
            TYPES.AddRange(new string[] { "玄幻奇幻", "武侠仙侠", "都市言情", "历史军事", "游戏竞技", "科幻灵异", "其他" });
        }

        private int findItem(string _md)
        {
            // Returns the index of the first four-child row whose hidden label contains _md as a
            // substring, or -1 when none does. Category names and md5 values are both looked up
            // through it, so headers and books are found the same way.
            int ret = -1;
            for (int j = 0; j < lstBooks.Items.Count; j++)
            {
                DuiBaseControl item = lstBooks.Items[j];
                // Rows that don't have exactly four children are skipped.
                if (item.Controls.Count == 4)
                {
                    DuiLabel titleLabel = (DuiLabel)item.Controls[3];
                    if (titleLabel.Text.IndexOf(_md) >= 0)
                    {
                        ret = j;
                        break;
                    }
                }
            }
            return ret;
        }
        /// <summary>
        /// 加载书籍列表
        /// </summary>
        /// <returns></returns>
        public void loadBooks()
        {
            // Updates the list in place instead of rebuilding it, so rows that already exist keep
            // their selection and their expand state.
            List<Book> bookInfoLt = BookList.loadBookList();
            // Runs first so stale rows are removed and the insert positions computed below line up
            // with the current data.
            checkAllItem(bookInfoLt);//加载前先检查

            if (bookInfoLt.Count > 0)
            {
                // hideAll(false) shows both panels and hides the empty-shelf button.
                hideAll(false);
                // Index where the next row belongs. It moves up by one for each non-empty category
                // and for each of its books, whether or not that row already exists. Example:
                // category A with 2 books and B with 1 put header A at 0, its books at 1 and 2,
                // header B at 3 and its book at 4.
                int startPos = -1;//开始添加的位置
                for (int i = 0; i < TYPES.Count; i++)
                {
                    string type = TYPES[i];
                    List<Book> books = loadBooksByType(type);
                    if (books.Count > 0)
                    {
                        startPos++;
                        // Placeholders. When the header already exists, both are replaced by the
                        // row and button found in the list, so later code reads the real expander
                        // state.
                        DuiBaseControl item = new DuiBaseControl();
                        DuiButton btnExpander = new DuiButton();
                        int pos = findItem(type);//没有则是-1
                        if (pos < 0)
                        {
                            item = new DuiBaseControl();
                            item.BackgroundImageLayout = ImageLayout.None;
                            item.BackgroundImage = null;
                            item.Width = lstBooks.Width;
                            item.Height = 30;
                            item.Name = type;
                            // Tag holds the bool selection flag that the hover handlers and
                            // setUpdateIcon read.
                            item.Tag = false;
                            //分类标题
                            DuiLabel typeLabel = new DuiLabel();
                            typeLabel.Name = "lbl_type";
                            typeLabel.Text = type;
                            typeLabel.Font = new System.Drawing.Font("微软雅黑", 10.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
                            typeLabel.TextRenderMode = System.Drawing.Text.TextRenderingHint.AntiAlias;
                            typeLabel.ForeColor = Color.FromArgb(51, 51, 51);
                            typeLabel.Width = lstBooks.Width - 80;
                            typeLabel.Height = 22;
                            typeLabel.Location = new Point(30, 5);
                            typeLabel.TextAlign = ContentAlignment.MiddleLeft;
                            //分类总数
                            DuiLabel typeTotalLabel = new DuiLabel();
                            typeTotalLabel.Name = "lbl_total";
                            typeTotalLabel.Text = books.Count.ToString() + " 本";
                            typeTotalLabel.Font = new System.Drawing.Font("微软雅黑", 9.5f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
                            typeTotalLabel.TextRenderMode = System.Drawing.Text.TextRenderingHint.AntiAlias;
                            typeTotalLabel.ForeColor = Color.FromArgb(140, 140, 140);
                            typeTotalLabel.Width = 40;
                            typeTotalLabel.Height = 22;
                            typeTotalLabel.Location = new Point(lstBooks.Width - 50, 5);
                            typeTotalLabel.TextAlign = ContentAlignment.MiddleRight;
                            

                            btnExpander.Name = "btn_expander";
                            btnExpander.AdaptImage = false;
                            btnExpander.Location = new System.Drawing.Point(6, 0);
                            btnExpander.Size = new System.Drawing.Size(27, 30);
                            // Expander Tag "0" means the category's books are shown and "1" means
                            // collapsed; expander switches between the two.
                            btnExpander.Tag = "0";
                            btnExpander.NormalImage = Resources.arror_right_1;
                            btnExpander.HoverImage = Resources.arror_right_2;
                            btnExpander.PressedImage = Resources.arror_right_3;
                            btnExpander.MouseClick += new EventHandler<MouseEventArgs>(expanderBtn_MouseClick);

                            DuiLabel labelTypeEx = new DuiLabel();
                            labelTypeEx.Name = "lbl_extra";
                            labelTypeEx.Text = type;
                            labelTypeEx.Tag = "typeLabel";
                            // Never drawn; only its Text and Tag are read, to identify the row.
                            labelTypeEx.Visible = false;

                            item.Controls.Add(typeLabel);
                            item.Controls.Add(typeTotalLabel);
                            item.Controls.Add(btnExpander);
                            item.Controls.Add(labelTypeEx);
                            // Detaching before attaching keeps each handler subscribed only once;
                            // on a new row the removal has no effect.
                            item.MouseEnter -= new EventHandler(item_MouseEnter);
                            item.MouseLeave -= new EventHandler(item_MouseLeave);
                            item.MouseClick -= new EventHandler<MouseEventArgs>(item_MouseClick);
                            item.MouseDoubleClick -= new EventHandler<MouseEventArgs>(item_MouseClick);

                            item.MouseEnter += new EventHandler(item_MouseEnter);
                            item.MouseLeave += new EventHandler(item_MouseLeave);
                            item.MouseClick += new EventHandler<MouseEventArgs>(item_MouseClick);
                            // Double clicks go to the same handler, which tells them apart by
                            // MouseEventArgs.Clicks.
                            item.MouseDoubleClick += new EventHandler<MouseEventArgs>(item_MouseClick);

                            lstBooks.Items.Insert(startPos, item);
                        }
                        else
                        {
                            item = lstBooks.Items[pos];
                            btnExpander = (DuiButton)item.Controls[2];
                            DuiLabel labelTotalEx = (DuiLabel)item.Controls[1];
                            // An existing header only gets its count refreshed; expander parses
                            // this text to know how many rows follow the header.
                            labelTotalEx.Text = books.Count.ToString() + " 本";
                        }
                        for (int j = 0; j < books.Count; j++)
                        {
                            startPos++;
                            Book bookInfo = books[j];
                            // Book rows are found by md5. An existing row is left alone, since
                            // checkAllItem has already refreshed its unread count.
                            int jpos = findItem(bookInfo.BookMd5);
                            if (jpos < 0)
                            {
                                item = new DuiBaseControl();
                                item.BackgroundImageLayout = ImageLayout.None;
                                item.BackgroundImage = null;
                                item.Width = lstBooks.Width;
                                item.Height = 30;
                                item.Name = type;
                                item.Tag = false;

                                //书籍名称
                                DuiLabel nameLabel = new DuiLabel();
                                nameLabel.Name = "lbl_name";
                                // Only the statuses done and cut set the name text; cut adds the
                                // prefix 腰斩·.
                                if (bookInfo.status == "done")
                                {
                                    nameLabel.Text = bookInfo.book;
                                }
                                else if (bookInfo.status == "cut")
                                {
                                    nameLabel.Text = "腰斩·" + bookInfo.book;
                                }
                                nameLabel.Font = new System.Drawing.Font("微软雅黑", 10F, FontStyle.Regular,GraphicsUnit.Point, ((byte)(134)));
                                nameLabel.TextRenderMode = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
                                nameLabel.ForeColor = Color.FromArgb(103, 103, 103);
                                nameLabel.Width = lstBooks.Width - 80;
                                nameLabel.Height = 18;
                                nameLabel.Location = new System.Drawing.Point(50, 8);
                                nameLabel.TextAlign = ContentAlignment.MiddleLeft;

                                //未读章节总数
                                DuiLabel overCountLabel = new DuiLabel();
                                overCountLabel.Name = "lbl_overcount";

                                // Example: 120 chapters with lastRead 100 shows 20. Once lastRead
                                // reaches or passes chapterNum, the label stays blank.
                                int overCnt = bookInfo.chapterNum - bookInfo.lastRead;
                                if (overCnt > 0)
                                {
                                    overCountLabel.Text = (bookInfo.chapterNum - bookInfo.lastRead).ToString();
                                }
                                else
                                {
                                    overCountLabel.Text = "";
                                }

                                overCountLabel.Font = new System.Drawing.Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
                                overCountLabel.TextRenderMode = System.Drawing.Text.TextRenderingHint.AntiAlias;
                                overCountLabel.ForeColor = Color.FromArgb(140, 140, 140);
                                overCountLabel.Width = 40;
                                overCountLabel.Height = 22;
                                overCountLabel.Location = new Point(lstBooks.Width - 50, 5);
                                overCountLabel.TextAlign = ContentAlignment.MiddleRight;

                                //分类图标
                                DuiPictureBox typePic = new DuiPictureBox();
                                typePic.Name = "pic_type";
                                typePic.Location = new Point(30, 6);
                                typePic.Size = new Size(18, 18);
                                typePic.Image = Resources.book0;
                                // Icon Tag states: 0 plain, 2 hovered, 3 selected or showing the
                                // update icon, 1 after being deselected. The hover and selection
                                // code checks these before swapping images.
                                typePic.Tag = "0";

                                DuiLabel labelNameEx = new DuiLabel();
                                labelNameEx.Name = "lbl_extra";
                                labelNameEx.Text = bookInfo.BookMd5;
                                labelNameEx.Visible = false;
                                labelNameEx.Tag = "bookLabel";

                                item.Controls.Add(nameLabel);
                                item.Controls.Add(overCountLabel);
                                item.Controls.Add(typePic);
                                item.Controls.Add(labelNameEx);

                                // New rows in an existing category follow its current expander
                                // state, so a collapsed category stays collapsed.
                                string expanderTag = btnExpander.Tag.ToString();
                                if (expanderTag == "1")
                                {
                                    item.Visible = false;
                                }
                                else if (expanderTag == "0")
                                {
                                    item.Visible = true;
                                }

                                item.MouseEnter -= new EventHandler(item_MouseEnter);
                                item.MouseLeave -= new EventHandler(item_MouseLeave);
                                item.MouseClick -= new EventHandler<MouseEventArgs>(item_MouseClick);
                                item.MouseDoubleClick -= new EventHandler<MouseEventArgs>(item_MouseClick);

                                item.MouseEnter += new EventHandler(item_MouseEnter);
                                item.MouseLeave += new EventHandler(item_MouseLeave);
                                item.MouseClick += new EventHandler<MouseEventArgs>(item_MouseClick);
                                item.MouseDoubleClick += new EventHandler<MouseEventArgs>(item_MouseClick);

                                lstBooks.Items.Insert(startPos, item);
                            }
                        }
                        // A header created in this pass starts with Tag "0" and its books visible.
                        // This call turns it to "1" and hides them, so a new category appears
                        // collapsed.
                        if (pos < 0)
                        {
                            expander(btnExpander);
                        }
                    }
                }
                // On the first load, the selection goes to the initType row, or to row 0 when that
                // is empty or not found.
                if (cur_item == null && lstBooks.Items.Count > 0)
                {
                    if (string.IsNullOrEmpty(initType))
                    {
                        cur_item = lstBooks.Items[0];
                    }
                    else
                    {
                        int initPos = findItem(initType);
                        if (initPos > -1)
                        {
                            cur_item = lstBooks.Items[initPos];
                        }
                        else
                        {
                            cur_item = lstBooks.Items[0];
                        }
                    }
                }
                else
                {
                    // If the previously selected row was removed, the selection falls back to row
                    // 0.
                    int pos = lstBooks.Items.IndexOf(cur_item);
                    if (pos < 0)
                    {
                        cur_item = lstBooks.Items[0];
                    }
                }
                // Refreshed before Select so the list draws the inserted and hidden rows.
                lstBooks.RefreshList();
                if (cur_item != null)
                {
                    // Select also loads the right-hand view that belongs to this row.
                    Select(cur_item);
                }
            }
            else
            {
                // The shelf is empty: both panels are hidden and the add-book button is shown
                // instead.
                hideAll(true);
            }
        }

        /// <summary>
        /// 如果书架有书籍，则需要检查所有类别、图书是否需要加载，添加、至少保留一项
        /// </summary>
        /// <param name="books"></param>
        public void checkAllItem(List<Book> books)
        {
            //记录要被删除的项
            List<DuiBaseControl> removeItems = new List<DuiBaseControl>(); 
            // Stale rows are collected first and removed after the loop, because removing while
            // indexing forward would skip the row after each removed one.
            for (int i = 0; i < lstBooks.Items.Count; i++)
            {
                DuiBaseControl item = lstBooks.Items[i];
                if (item.Controls.Count>3)
                {
                    DuiLabel extraLabel = (DuiLabel)item.Controls[3];
                    string md = extraLabel.Text;
                    string tag = extraLabel.Tag.ToString();
                    if (tag == "typeLabel")
                    {
                        // Headers are checked against a fresh loadBooksByType result, which reads
                        // BookList again, not against the books argument.
                        List<Book> books0 = loadBooksByType(md);
                        if (books0.Count <= 0)
                        {
                            //生成一个List，用于移除
                            removeItems.Add(item);
                        }
                    }
                    else if (tag == "bookLabel")
                    {

                        // A book row stays only if its md5 is still in books; rows that stay get
                        // their unread count recomputed the same way loadBooks builds it.
                        if (!BookList.isExists(md, books))
                        {
                            removeItems.Add(item);
                        }
                        else
                        {
                            DuiLabel lblOver = (DuiLabel)item.Controls[1];
                            Book book = books.Find(b => b.BookMd5 == md);
                            lblOver.Text = book.chapterNum > book.lastRead ? (book.chapterNum - book.lastRead).ToString() : "";
                        }
                    }
                }
            }
            foreach (var removeItem in removeItems)
            {
                DuiBaseControl item = removeItem;
                lstBooks.Items.Remove(item);
            }
        }
        //加载某分类下的书籍列表
        public List<Book> loadBooksByType(string type)
        {
            // Reads the whole book list on every call, so one loadBooks pass reads it once, plus
            // once per category here, plus once more per header in checkAllItem.
            List<Book> bookInfoLt = BookList.loadBookList();
            List<Book> lt;
            // The last category takes the rest. The other names are joined, such as
            // 玄幻奇幻,武侠仙侠,…,科幻灵异, and a book lands here only when its type is not a substring of
            // that joined string.
            if (type == TYPES.Last())//最后一个
            {
                string _type = string.Join(",", TYPES.FindAll(b=>b!="其他"));
                lt = bookInfoLt.FindAll(b=>_type.IndexOf(b.type)<0);
            }
            else
            {
                // The other categories match when the book's type is a substring of the category
                // name, so a type of 武侠 falls under 武侠仙侠.
                lt = bookInfoLt.FindAll(b => type.IndexOf(b.type) >= 0);
            }
            return lt;
        }
        /// <summary>
        /// 类别、书籍项的选择
        /// </summary>
        /// <param name="item"></param>
        /// <param name="isBook"></param>
        private void selectItem(DuiBaseControl item, bool isBook)
        {
            // The bool chooses selected (true) or unselected (false) styling. Headers are
            // recognised by having no icon and books by having no expander, and the Name of child
            // 2 decides which.
            if (item.Controls.Count != 4) return;
                DuiLabel typeLabel = (DuiLabel)item.Controls[0];
                DuiLabel labelTotal = (DuiLabel)item.Controls[1];
                DuiLabel labelExtra = (DuiLabel)item.Controls[3];
                DuiPictureBox typePic = null;
                DuiButton expanderBtn = null;
                if (item.Controls[2].Name == "pic_type")
                {
                    typePic = (DuiPictureBox)item.Controls[2];
                }
                else if (item.Controls[2].Name == "btn_expander")
                {
                    expanderBtn = (DuiButton)item.Controls[2];
                }
                if (isBook)
                {
                    if (typePic == null)
                    {
                        typeLabel.ForeColor = Color.FromArgb(40, 97, 168);
                        labelTotal.Font = totalFontBold;
                        // Selecting a header shows userBooks1 for that category name.
                        loadSubList(labelExtra.Text, true);
                    }
                    if (expanderBtn == null)
                    {
                        // The image is not reassigned when the selected icon is already shown.
                        if (typePic.Tag.ToString() != "3")
                        {
                            typePic.Image = Resources.book1;
                            typePic.Tag = "3";
                        }
                        typeLabel.ForeColor = Color.FromArgb(68, 108, 203);
                        // Selecting a book opens its chapters in userChapter1 by md5.
                        loadSubList(labelExtra.Text, false);
                    }
                    labelTotal.ForeColor = Color.FromArgb(68, 108, 203);
                    item.BackgroundImage = Resources.SelBk;
                    // While this flag is true, the hover handlers leave the row's styling alone.
                    item.Tag = true;
                }
                else
                {
                    if (typePic == null)
                    {
                        typeLabel.ForeColor = Color.FromArgb(51, 51, 51);
                        labelTotal.Font = totalFont;
                    }
                    if (expanderBtn == null)
                    {
                        // A deselected book goes back to the plain icon and is marked with Tag 1.
                        typeLabel.ForeColor = Color.FromArgb(103, 103, 103);
                        if (typePic.Tag.ToString() != "1")
                        {
                            typePic.Image = Resources.book0;
                            typePic.Tag = "1";
                        }
                    }
                    labelTotal.ForeColor = Color.FromArgb(140, 140, 140);
                    item.BackgroundImage = null;
                    item.Tag = false;
                }
        }

        /// <summary>
        /// Deselects the previous row, selects this one, then records it. Selecting the same row
        /// again runs both steps, so it ends up selected and its right-hand view is loaded again.
        /// </summary>
        public void Select(DuiBaseControl item)
        {
            if (cur_item != null)
            {
                selectItem(cur_item, false);
            }
            selectItem(item, true);
            cur_item = item;//记录当前选中项
        }

        private void item_MouseClick(object sender, MouseEventArgs e)
        {
                DuiBaseControl item = (DuiBaseControl)sender;
                // A single click selects. The second click of a double click passes md5 values to
                // BookList.Add with false: every book in the category for a header, or just the
                // one book for a book row.
                if (e.Clicks == 1)
                {
                    Select(item);
                }
                else if (e.Clicks == 2)
                {
                    if (item.Controls.Count != 4) return;
                    DuiLabel labelExtra = (DuiLabel)item.Controls[3];
                    DuiPictureBox typePic = null;
                    DuiButton expanderBtn = null;
                    if (item.Controls[2].Name == "pic_type")
                    {
                        typePic = (DuiPictureBox)item.Controls[2];
                    }
                    else if (item.Controls[2].Name == "btn_expander")
                    {
                        expanderBtn = (DuiButton)item.Controls[2];
                    }
                    if (typePic == null)
                    {
                        if (!string.IsNullOrEmpty(labelExtra.Text))
                        {
                            List<Book> books = loadBooksByType(labelExtra.Text);
                            for (int j = 0; j < books.Count; j++)
                            {
                                BookList.Add(books[j].BookMd5, false);
                            }
                        }
                    }
                    if (expanderBtn == null)
                    {
                        if (!string.IsNullOrEmpty(labelExtra.Text))
                        {
                            BookList.Add(labelExtra.Text, false);
                        }
                    }
                }
        }

        public void SelectBookByMd(string md)
        {
            // Does nothing when no row matches; because findItem matches substrings, a category
            // name also selects its header.
            int pos = findItem(md);
            if (pos > -1)
            {
                Select(lstBooks.Items[pos]);
            }
        }

        private void expanderBtn_MouseClick(object sender, MouseEventArgs e)
        {
                DuiButton expanderBtn = (DuiButton)sender;
                expander(expanderBtn);
                preExpander = expanderBtn;
        }
        /// <summary>
        /// 类别类目的展开和缩取
        /// </summary>
        /// <param name="expanderBtn"></param>
        private void expander(DuiButton expanderBtn)
        {
                // Relies on a category's books being the rows right after its header, and on the
                // header's count matching them. Example: a header at index 3 with "2 本" toggles
                // rows 4 and 5.
                DuiBaseControl parent = (DuiBaseControl)expanderBtn.Parent;
                if (parent.Controls.Count != 4) return;
                DuiLabel totalLabel = (DuiLabel)parent.Controls[1];
                int pos = lstBooks.Items.IndexOf(parent);
                // Takes the number out of the header's "N 本" text.
                int total = int.Parse(totalLabel.Text.Replace(" 本", ""));
                // A collapsed category shows a right arrow and an expanded one shows a down arrow.
                if (expanderBtn.Tag.ToString() == "0")
                {
                    expanderBtn.Tag = "1";
                    for (int i = pos + 1; i <= total + pos; i++)
                    {
                        lstBooks.Items[i].Visible = false;
                    }
                    expanderBtn.NormalImage = Resources.arror_right_1;
                    expanderBtn.HoverImage = Resources.arror_right_2;
                    expanderBtn.PressedImage = Resources.arror_right_3;
                    lstBooks.RefreshList();
                }
                else
                {
                    expanderBtn.Tag = "0";
                    for (int i = pos + 1; i <= total + pos; i++)
                    {
                        lstBooks.Items[i].Visible = true;
                    }
                    expanderBtn.NormalImage = Resources.arror_down_1;
                    expanderBtn.HoverImage = Resources.arror_down_2;
                    expanderBtn.PressedImage = Resources.arror_down_3;
                    lstBooks.RefreshList();
                }
        }

        private void item_MouseLeave(object sender, EventArgs e)
        {
                DuiBaseControl item = (DuiBaseControl)sender;
                if (item.Controls.Count != 4) return;
                // A selected row (Tag true) keeps its selected styling when the mouse leaves.
                if (!(bool)item.Tag)
                {
                    item.BackgroundImage = null;
                    DuiLabel typeLabel = (DuiLabel)item.Controls[0];
                    DuiLabel labelTotal = (DuiLabel)item.Controls[1];
                    DuiPictureBox typePic = null;
                    DuiButton expanderBtn = null;
                    if (item.Controls[2].Name == "pic_type")
                    {
                        typePic = (DuiPictureBox)item.Controls[2];
                    }
                    else if (item.Controls[2].Name == "btn_expander")
                    {
                        expanderBtn = (DuiButton)item.Controls[2];
                    }
                    if (typePic == null)
                    {
                        typeLabel.ForeColor = Color.FromArgb(51, 51, 51);
                        labelTotal.Font = totalFont;
                    }
                    if (expanderBtn == null)
                    {
                        typeLabel.ForeColor = Color.FromArgb(103, 103, 103);
                        // Only the hover icon (Tag 2) is put back to the plain icon (Tag 0).
                        if (typePic.Tag.ToString() == "2")
                        {
                            typePic.Image = Resources.book0;
                            typePic.Tag = "0";
                        }
                    }
                    labelTotal.ForeColor = Color.FromArgb(140, 140, 140);
                }
        }

        private void item_MouseEnter(object sender, EventArgs e)
        {
                DuiBaseControl item = (DuiBaseControl)sender;
                if (item.Controls.Count != 4) return;
                // Hover highlighting applies only to rows that are not selected.
                if (!(bool)item.Tag)
                {
                    item.BackgroundImage = Resources.HoverBk;
                    DuiLabel typeLabel = (DuiLabel)item.Controls[0];
                    DuiLabel labelTotal = (DuiLabel)item.Controls[1];
                    DuiPictureBox typePic = null;
                    DuiButton expanderBtn = null;
                    if (item.Controls[2].Name == "pic_type")
                    {
                        typePic = (DuiPictureBox)item.Controls[2];
                    }
                    else if (item.Controls[2].Name == "btn_expander")
                    {
                        expanderBtn = (DuiButton)item.Controls[2];
                    }
                    if (typePic == null)
                    {
                        typeLabel.ForeColor = Color.FromArgb(40, 97, 168);
                        labelTotal.Font = totalFontBold;
                    }
                    if (expanderBtn == null)
                    {
                        // Only the plain icon (Tag 0) switches to the hover icon, marked with Tag
                        // 2, which MouseLeave undoes.
                        if (typePic.Tag.ToString() == "0")
                        {
                            typePic.Image = Resources.book1;
                            typePic.Tag = "2";
                        }
                        typeLabel.ForeColor = Color.FromArgb(68, 108, 203);
                    }
                    labelTotal.ForeColor = Color.FromArgb(68, 108, 203);
                }
        }

        public void setUpdateIcon(string md, bool isUpdate)
        {
                // Headers are ignored, since only book rows have pic_type as child 2. Turning the
                // update icon off restores the selected or the plain icon according to the row's
                // bool Tag.
                int pos = findItem(md);
                if (pos < 0) return;
                DuiBaseControl item = lstBooks.Items[pos];
                if (item.Controls.Count >= 4)
                {
                    DuiBaseControl typePic = item.Controls[2];
                    if (typePic.Name == "pic_type")
                    {
                        DuiPictureBox picType = (DuiPictureBox)typePic;
                        if (isUpdate)
                        {
                            picType.Image = Resources.Btn_Syn_1;
                            // With Tag 3 the hover handlers leave this icon in place, because they
                            // only swap from Tag 0 or 2.
                            picType.Tag = "3";
                        }
                        else
                        {
                            if ((bool)item.Tag)
                            {
                                picType.Image = Resources.book1;
                                picType.Tag = "1";
                            }
                            else
                            {
                                picType.Image = Resources.book0;
                                picType.Tag = "0";
                            }
                        }
                    }
                }
        }

        #region 书籍更新操作
        public void StopAni()
        {
            // AnimatorStart is written only when its value changes.
            if (updateBtn.AnimatorStart)
            {
                updateBtn.AnimatorStart = false;
            }
        }
        public void StartAni()
        {
            if (!updateBtn.AnimatorStart)
            {
                updateBtn.AnimatorStart = true;
            }
        }
        private void updateBtn_MouseEnter(object sender, EventArgs e)
        {
            // Swaps the background while the pointer is over the button; MouseLeave puts the
            // original back.
            updateBtn.BackgroundImage = Resources.synBg1;
        }
        private void updateBtn_MouseLeave(object sender, EventArgs e)
        {
            updateBtn.BackgroundImage = Resources.synBg0;
        }

        private void updateBtn_Click(object sender, EventArgs e)
        {
                // Passes each book's md5 to BookList.Add with false, one category after another,
                // the way a header double click does for a single category.
                List<Book> bookInfoLt = BookList.loadBookList();
                if (bookInfoLt.Count > 0)
                {
                    for (int i = 0; i < TYPES.Count; i++)
                    {
                        string type = TYPES[i];
                        List<Book> books = loadBooksByType(type);
                        for (int j = 0; j < books.Count; j++)
                        {
                            BookList.Add(books[j].BookMd5, false);
                        }
                    }
                }
        }
        #endregion
        private void InnerUserControl()
        {
            // Both views are docked to fill rightPanel and lie on top of each other; loadSubList
            // decides which one is in front.
            userChapter1 = new UserChapter(this);
            userChapter1.Location = new System.Drawing.Point(16, 55);
            userChapter1.Name = "userChapter1";
            userChapter1.Size = new System.Drawing.Size(225, 202);
            userChapter1.TabIndex = 1;
            userChapter1.Dock = DockStyle.Fill;

            rightPanel.Controls.Add(userChapter1);
            // 
            // userBooks1
            // 
            userBooks1 = new UserBooks(this);
            userBooks1.Location = new System.Drawing.Point(16, 55);
            userBooks1.Name = "userBooks1";
            userBooks1.Size = new System.Drawing.Size(225, 202);
            userBooks1.TabIndex = 1;
            userBooks1.Dock = DockStyle.Fill;
            rightPanel.Controls.Add(userBooks1);
        }

        public void hideAll(bool IsHide)
        {
            // true shows only the empty-shelf button; false shows both panels and hides it.
            rightPanel.Visible = !IsHide;
            leftPanel.Visible = !IsHide;
            btnEmpty.Visible = IsHide;
        }

        public void loadSubList(string md, bool isBook)
        {
            // true brings userBooks1 to the front and calls init(md) with a category name; false
            // brings userChapter1 to the front and calls OpenBook(md) with a book md5.
            if (isBook)
            {
                userBooks1.Visible = true;
                userBooks1.BringToFront();
                userBooks1.init(md);
            }
            else
            {
                userChapter1.Visible = true;
                userChapter1.BringToFront();
                userChapter1.OpenBook(md);
            }
        }

        private void addBookBtn_Click(object sender, EventArgs e)
        {
            // Used by both the add button and the empty-shelf button; asks the main form to switch
            // to its search tab.
            Utils.form_main.tabSelect(Enum_tabs.search);
        }
        private void btnEmpty_SizeChanged(object sender, EventArgs e)
        {
            // Wired to this control's Resize and keeps btnEmpty centred. At 964 x 473 with a 137 x
            // 58 button, integer division places it at (413, 207).
            Size fSize = this.Size;
            Size btnSize = btnEmpty.Size;

            Point loc = new Point((fSize.Width - btnSize.Width) / 2, (fSize.Height - btnSize.Height) / 2);
            btnEmpty.Location = loc;
        }

        private void FormBooks_Load(object sender, EventArgs e)
        {
            // The list is first filled when the control loads.
            loadBooks();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components is not assigned in InitializeComponent, so here only base.Dispose does
            // any work.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBooks));
            this.leftPanel = new CCWin.SkinControl.SkinPanel();
            this.lstBooks = new LayeredSkin.Controls.LayeredListBox();
            this.skinPanel1 = new CCWin.SkinControl.SkinPanel();
            this.shelfLabel = new LayeredSkin.Controls.LayeredLabel();
            this.addBookBtn = new CCWin.SkinControl.SkinButton();
            this.updateBtn = new CCWin.SkinControl.SkinAnimatorImg();
            this.rightPanel = new CCWin.SkinControl.SkinPanel();
            this.btnEmpty = new CCWin.SkinControl.SkinButton();
            this.leftPanel.SuspendLayout();
            this.skinPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // leftPanel
            // 
            this.leftPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(246)))), ((int)(((byte)(246)))));
            this.leftPanel.Controls.Add(this.lstBooks);
            this.leftPanel.Controls.Add(this.skinPanel1);
            this.leftPanel.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.leftPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftPanel.DownBack = null;
            this.leftPanel.Location = new System.Drawing.Point(0, 0);
            this.leftPanel.MouseBack = null;
            this.leftPanel.Name = "pnl_l";
            this.leftPanel.NormlBack = null;
            this.leftPanel.Size = new System.Drawing.Size(240, 473);
            this.leftPanel.TabIndex = 1;
            // 
            // lstBooks
            // 
            this.lstBooks.AutoFocus = true;
            this.lstBooks.BackColor = System.Drawing.Color.Transparent;
            this.lstBooks.Borders.BottomColor = System.Drawing.Color.Empty;
            this.lstBooks.Borders.BottomWidth = 1;
            this.lstBooks.Borders.LeftColor = System.Drawing.Color.Empty;
            this.lstBooks.Borders.LeftWidth = 1;
            this.lstBooks.Borders.RightColor = System.Drawing.Color.Empty;
            this.lstBooks.Borders.RightWidth = 1;
            this.lstBooks.Borders.TopColor = System.Drawing.Color.Empty;
            this.lstBooks.Borders.TopWidth = 1;
            this.lstBooks.Canvas = ((System.Drawing.Bitmap)(resources.GetObject("lstBooks.Canvas")));
            this.lstBooks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstBooks.EnabledMouseWheel = true;
            this.lstBooks.ItemSize = new System.Drawing.Size(100, 100);
            this.lstBooks.ListTop = 0;
            this.lstBooks.Location = new System.Drawing.Point(0, 40);
            this.lstBooks.Name = "lstBooks";
            this.lstBooks.Orientation = LayeredSkin.Controls.ListOrientation.Vertical;
            this.lstBooks.RollSize = 20;
            this.lstBooks.ScrollBarBackColor = System.Drawing.Color.Transparent;
            this.lstBooks.ScrollBarColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(227)))), ((int)(((byte)(243)))));
            this.lstBooks.ScrollBarHoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(215)))), ((int)(((byte)(235)))));
            this.lstBooks.ScrollBarWidth = 5;
            this.lstBooks.ShowScrollBar = true;
            this.lstBooks.Size = new System.Drawing.Size(240, 433);
            this.lstBooks.SmoothScroll = false;
            this.lstBooks.TabIndex = 4;
            this.lstBooks.Text = "layeredListBox1";
            this.lstBooks.Ulmul = false;
            this.lstBooks.Value = 0D;
            // 
            // skinPanel1
            // 
            this.skinPanel1.BackColor = System.Drawing.Color.Transparent;
            this.skinPanel1.Controls.Add(this.shelfLabel);
            this.skinPanel1.Controls.Add(this.addBookBtn);
            this.skinPanel1.Controls.Add(this.updateBtn);
            this.skinPanel1.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.skinPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.skinPanel1.DownBack = null;
            this.skinPanel1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinPanel1.Location = new System.Drawing.Point(0, 0);
            this.skinPanel1.MouseBack = null;
            this.skinPanel1.Name = "skinPanel1";
            this.skinPanel1.NormlBack = null;
            this.skinPanel1.Size = new System.Drawing.Size(240, 40);
            this.skinPanel1.TabIndex = 1;
            // 
            // shelfLabel
            // 
            this.shelfLabel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.shelfLabel.Borders.BottomColor = System.Drawing.Color.Empty;
            this.shelfLabel.Borders.BottomWidth = 1;
            this.shelfLabel.Borders.LeftColor = System.Drawing.Color.Empty;
            this.shelfLabel.Borders.LeftWidth = 1;
            this.shelfLabel.Borders.RightColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.shelfLabel.Borders.RightWidth = 1;
            this.shelfLabel.Borders.TopColor = System.Drawing.Color.Empty;
            this.shelfLabel.Borders.TopWidth = 1;
            this.shelfLabel.Canvas = ((System.Drawing.Bitmap)(resources.GetObject("shelfLabel.Canvas")));
            this.shelfLabel.HaloSize = 5;
            this.shelfLabel.Location = new System.Drawing.Point(70, 8);
            this.shelfLabel.Name = "shelfLabel";
            this.shelfLabel.Size = new System.Drawing.Size(31, 25);
            this.shelfLabel.TabIndex = 11;
            // 
            // addBookBtn
            // 
            this.addBookBtn.BackColor = System.Drawing.Color.Transparent;
            this.addBookBtn.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.addBookBtn.DownBack = global::YouBook.Properties.Resources.addBtn2;
            this.addBookBtn.DrawType = CCWin.SkinControl.DrawStyle.Img;
            this.addBookBtn.IsEnabledDraw = false;
            this.addBookBtn.Location = new System.Drawing.Point(11, 13);
            this.addBookBtn.Margin = new System.Windows.Forms.Padding(0);
            this.addBookBtn.MouseBack = global::YouBook.Properties.Resources.addBtn2;
            this.addBookBtn.Name = "addBookBtn";
            this.addBookBtn.NormlBack = global::YouBook.Properties.Resources.addBtn1;
            this.addBookBtn.Size = new System.Drawing.Size(76, 18);
            this.addBookBtn.TabIndex = 10;
            this.addBookBtn.UseVisualStyleBackColor = false;
            this.addBookBtn.Click += new System.EventHandler(this.addBookBtn_Click);
            // 
            // updateBtn
            // 
            this.updateBtn.AnimatorStart = false;
            this.updateBtn.BackgroundImage = global::YouBook.Properties.Resources.synBg0;
            this.updateBtn.FrameNumber = 8;
            this.updateBtn.Image = global::YouBook.Properties.Resources.Syn;
            this.updateBtn.Location = new System.Drawing.Point(114, 13);
            this.updateBtn.Name = "updateBtn";
            this.updateBtn.OneFrame = 1;
            this.updateBtn.Size = new System.Drawing.Size(76, 18);
            this.updateBtn.StartTime = 16;
            this.updateBtn.TabIndex = 9;
            this.updateBtn.Click += new System.EventHandler(this.updateBtn_Click);
            this.updateBtn.MouseEnter += new System.EventHandler(this.updateBtn_MouseEnter);
            this.updateBtn.MouseLeave += new System.EventHandler(this.updateBtn_MouseLeave);
            // 
            // rightPanel
            // 
            this.rightPanel.BackColor = System.Drawing.Color.Transparent;
            this.rightPanel.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.rightPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rightPanel.DownBack = null;
            this.rightPanel.Location = new System.Drawing.Point(240, 0);
            this.rightPanel.MouseBack = null;
            this.rightPanel.Name = "rightPanel";
            this.rightPanel.NormlBack = null;
            this.rightPanel.Size = new System.Drawing.Size(724, 473);
            this.rightPanel.TabIndex = 2;
            // 
            // btnEmpty
            // 
            this.btnEmpty.BackColor = System.Drawing.Color.Transparent;
            this.btnEmpty.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.btnEmpty.DownBack = global::YouBook.Properties.Resources.btn_green_3;
            this.btnEmpty.DrawType = CCWin.SkinControl.DrawStyle.Img;
            this.btnEmpty.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnEmpty.ForeColor = System.Drawing.Color.White;
            this.btnEmpty.IsEnabledDraw = false;
            this.btnEmpty.Location = new System.Drawing.Point(385, 177);
            this.btnEmpty.MouseBack = global::YouBook.Properties.Resources.btn_green_2;
            this.btnEmpty.Name = "btnEmpty";
            this.btnEmpty.NormlBack = global::YouBook.Properties.Resources.btn_green_1;
            this.btnEmpty.Palace = true;
            this.btnEmpty.Radius = 4;
            this.btnEmpty.Size = new System.Drawing.Size(137, 58);
            this.btnEmpty.TabIndex = 3;
            this.btnEmpty.Text = "点此添加新藏书";
            this.btnEmpty.UseVisualStyleBackColor = false;
            this.btnEmpty.Click += new System.EventHandler(this.addBookBtn_Click);
            // 
            // FormBooks
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.btnEmpty);
            this.Controls.Add(this.rightPanel);
            this.Controls.Add(this.leftPanel);
            this.Name = "FormBooks";
            this.Size = new System.Drawing.Size(964, 473);
            this.Load += new System.EventHandler(this.FormBooks_Load);
            this.Resize += new System.EventHandler(this.btnEmpty_SizeChanged);
            this.leftPanel.ResumeLayout(false);
            this.skinPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        #endregion
    }
}
