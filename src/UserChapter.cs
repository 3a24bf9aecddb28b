using System.Drawing;
using System.Windows.Forms;
using LayeredSkin.DirectUI;

namespace YouBook
{
    /// <summary>
    /// 书籍的章节目录与阅读器
    /// </summary>
    public class UserChapter : UserControl
    {
        public string md;

        public CCWin.SkinControl.SkinPanel pnl_l;

        public FormReader formReader1;

        private LayeredSkin.Controls.LayeredListBox lstChapters;

        public UserChapter(FormBooks form)
        {
            lstChapters = new LayeredSkin.Controls.LayeredListBox();
            lstChapters.BackColor = Color.Transparent;
            lstChapters.Dock = DockStyle.Fill;
            lstChapters.EnabledMouseWheel = true;
            lstChapters.ItemSize = new Size(220, 28);
            lstChapters.Orientation = LayeredSkin.Controls.ListOrientation.Vertical;
            lstChapters.ShowScrollBar = true;

            pnl_l = new CCWin.SkinControl.SkinPanel();
            pnl_l.BackColor = Color.FromArgb(250, 250, 250);
            pnl_l.Dock = DockStyle.Left;
            pnl_l.Name = "pnl_l";
            pnl_l.Width = 220;
            pnl_l.Controls.Add(lstChapters);

            formReader1 = new FormReader();
            formReader1.Dock = DockStyle.Fill;

            Controls.Add(formReader1);
            Controls.Add(pnl_l);
        }

        public void OpenBook(string _md)
        {
            init(_md);
        }

        public void init(string _md)
        {
            md = _md;
            setList();
        }

        public void reload()
        {
            setList();
        }

        /// <summary>
        /// 按本地的书籍信息重绘章节目录
        /// </summary>
        public void setList()
        {
            lstChapters.Items.Clear();
            BookInfo info = new Novel(md).loadBookInfo();
            if (info.chapter != null)
            {
                int lastRead = info.book != null ? info.book.lastRead : 0;
                foreach (Chapter chapter in info.chapter)
                {
                    DuiLabel item = new DuiLabel();
                    item.Size = lstChapters.ItemSize;
                    item.Text = "  " + chapter.name;
                    item.Tag = chapter;
                    item.Cursor = Cursors.Hand;
                    item.TextAlign = ContentAlignment.MiddleLeft;
                    item.Font = new Font("微软雅黑", 10F, chapter.offset == lastRead ? FontStyle.Bold : FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
                    item.TextRenderMode = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
                    if (chapter.offset == lastRead)
                    {
                        item.ForeColor = Color.FromArgb(40, 97, 168);
                    }
                    else if (chapter.read > 0 || chapter.down <= 0)
                    {
                        item.ForeColor = Color.FromArgb(160, 160, 160);
                    }
                    else
                    {
                        item.ForeColor = Color.FromArgb(51, 51, 51);
                    }
                    item.MouseClick += chapter_MouseClick;
                    lstChapters.Items.Add(item);
                }
            }
            lstChapters.RefreshList();
        }

        private void chapter_MouseClick(object sender, MouseEventArgs e)
        {
            Chapter chapter = (Chapter)((DuiBaseControl)sender).Tag;
            Utils.form_main.showChapterMessage(chapter.name, formReader1.PointToScreen(Point.Empty), formReader1.Size);
            formReader1.loadChapter(chapter, md);
        }
    }
}
