using System.Drawing;
using System.Windows.Forms;
using CCWin.SkinControl;

namespace YouBook
{
    /// <summary>
    /// 操作提示的小窗口
    /// </summary>
    public class ActionForm : Form
    {
        private Label lblTitle;

        private Label lblMsg;

        public ProgressIndicator loading;

        public ActionForm()
        {
            lblTitle = new Label();
            lblTitle.Location = new Point(10, 8);
            lblTitle.Size = new Size(280, 22);
            lblTitle.Font = new Font("微软雅黑", 10.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            lblTitle.ForeColor = Color.FromArgb(40, 97, 168);

            lblMsg = new Label();
            lblMsg.Location = new Point(50, 38);
            lblMsg.Size = new Size(240, 50);
            lblMsg.Font = new Font("微软雅黑", 9.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            lblMsg.ForeColor = Color.FromArgb(80, 80, 80);

            loading = new ProgressIndicator();
            loading.Location = new Point(12, 40);
            loading.Size = new Size(30, 30);
            loading.Visible = false;

            Controls.Add(loading);
            Controls.Add(lblMsg);
            Controls.Add(lblTitle);
            BackColor = Color.White;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            ClientSize = new Size(300, 96);
            TopMost = true;
        }

        public void setTxt(string title, string msg)
        {
            lblTitle.Text = title;
            lblMsg.Text = msg;
            Refresh();
        }
    }
}
