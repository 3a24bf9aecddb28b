/*
 * A settings dialog that edits and saves the hotkey and auto-update options. On construction it
 * fills the key list (A–Z, 0–9, F1–F12) and the interval list, then copies the stored
 * configuration into the controls and maps the modifier bits onto four checkboxes. Every checkbox
 * or key change rebuilds a preview label. OK rereads the configuration, adds up the checked boxes'
 * Tag values into a modifier mask, copies the key, auto-update flag and interval, and saves it.
 * The combo boxes must be bound before stored values are applied, because SelectedValue can only
 * select an item already in the data source.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LayeredSkin.Controls;

namespace YouBook
{
    public class Setting : CCWin.CCSkinMain
    {
        private System.ComponentModel.IContainer components = null;
        private CCWin.SkinControl.SkinPanel skinPanelMain;
        public CCWin.SkinControl.SkinButton btn_cal;
        public CCWin.SkinControl.SkinButton btn_OK;
        private CCWin.SkinControl.SkinCheckBox skinCheckBoxEnableKey;
        private CCWin.SkinControl.SkinGroupBox skinGroupBoxEnableKey;
        private CCWin.SkinControl.SkinComboBox skinComboBoxKey;
        private CCWin.SkinControl.SkinCheckBox skinCheckBoxAlt;
        private CCWin.SkinControl.SkinCheckBox skinCheckBoxWindows;
        private CCWin.SkinControl.SkinCheckBox skinCheckBoxShift;
        private CCWin.SkinControl.SkinCheckBox skinCheckBoxCtrl;
        private CCWin.SkinControl.SkinLabel skinLabelShortCut;
        private CCWin.SkinControl.SkinLabel labModifier;
        private CCWin.SkinControl.SkinCheckBox skinCheckBoxAutoUpdate;
        private CCWin.SkinControl.SkinGroupBox skinGroupBoxAutoUpdate;
        private CCWin.SkinControl.SkinLabel skinLabelTime;
        private CCWin.SkinControl.SkinComboBox skinComboBoxTime;

        public Setting()
        {
            // Any exception from building or loading the form is written to trace output and
            // swallowed, so the dialog still opens.
            try
            {
                InitializeComponent();

                InitConfig();
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.ToString());
            }
        }

        private void InitConfig()
        {
            // Binding comes first so the SelectedValue assignments below have items to match.
            LoadComboBox();
            LoadComboBoxTime();

            IniCfg config = Utils.loadCfg();

            int modifier = config.Modifier;
            int key = config.Key;
            int times = config.Times;

            skinCheckBoxAutoUpdate.Checked = config.AutoUpdate;
            skinGroupBoxAutoUpdate.Enabled = config.AutoUpdate;
            skinCheckBoxEnableKey.Checked = config.EnableKeys;
            skinGroupBoxEnableKey.Enabled = config.EnableKeys;

            // A stored key that matches no list item leaves SelectedIndex at -1; for example, a
            // stored 0 falls back to A.
            skinComboBoxKey.SelectedValue = key;
            if (skinComboBoxKey.SelectedIndex < 0)
            {
                skinComboBoxKey.SelectedValue = (int)Keys.A;
            }

            // 120 is the "2 minutes" entry, used when the stored interval is not one of the nine
            // listed values.
            skinComboBoxTime.SelectedValue = times;
            if (skinComboBoxTime.SelectedIndex < 0)
            {
                skinComboBoxTime.SelectedValue = 120;
            }

            // Only 0..15 is accepted, the range of the four one-bit Tag values (1, 2, 4, 8) that
            // ChangeConfig adds up.
            if (modifier < 0 || modifier > 15)
            {
                modifier = 0;
            }

            // The enum's name text is split on commas, as ToString formats combined flag values,
            // and each part is matched by name to a checkbox.
            string key_m = ((KeyModifiers)modifier).ToString();

            if (key_m == "None")
            {
                skinCheckBoxShift.Checked = false;
                skinCheckBoxWindows.Checked = false;
                skinCheckBoxCtrl.Checked = false;
                skinCheckBoxAlt.Checked = false;
            }
            else
            {
                string[] k = key_m.Split(',');
                if (k.Length > 0)
                {
                    for (int i = 0; i < k.Length; i++)
                    {
                        string j = k[i].Trim();
                        if (j == "Shift")
                        {
                            skinCheckBoxShift.Checked = true;
                        }
                        if (j == "Ctrl")
                        {
                            skinCheckBoxCtrl.Checked = true;
                        }
                        if (j == "Windows")
                        {
                            skinCheckBoxWindows.Checked = true;
                        }
                        if (j == "Alt")
                        {
                            skinCheckBoxAlt.Checked = true;
                        }
                    }
                }
            }
            ViewShortCut();
        }

        private void LoadComboBox()
        {
            ArrayList list = new ArrayList();

            // The upper bound Z + 1 makes the range inclusive, so all 26 letters are added.
            for (int i = (int)Keys.A; i < (int)Keys.Z + 1; i++)
            {
                list.Add(new MyKey(System.Enum.GetName(typeof(Keys), i), i));
            }

            for (int i = (int)Keys.D0; i < (int)Keys.D9 + 1; i++)
            {
                // Digits show as "0".."9" rather than the enum names; for example, D5 minus D0
                // gives "5", while the stored value stays the Keys code.
                list.Add(new MyKey((i - (int)Keys.D0).ToString(), i));
            }

            for (int i = (int)Keys.F1; i < (int)Keys.F12 + 1; i++)
            {
                list.Add(new MyKey(System.Enum.GetName(typeof(Keys), i), i));
            }

            skinComboBoxKey.DataSource = list;
            skinComboBoxKey.DisplayMember = "Name";
            skinComboBoxKey.ValueMember = "Value";
        }

        private void LoadComboBoxTime()
        {
            ArrayList list = new ArrayList();
            // Values are seconds, matching the labels; the minute entries are 60 × minutes, so 5
            // minutes is 300.
            list.Add(new MyKey("10秒", 10));
            list.Add(new MyKey("20秒", 20));
            list.Add(new MyKey("30秒", 30));
            list.Add(new MyKey("1分钟", 60));
            list.Add(new MyKey("2分钟", 120));
            list.Add(new MyKey("3分钟", 180));
            list.Add(new MyKey("4分钟", 240));
            list.Add(new MyKey("5分钟", 300));
            list.Add(new MyKey("6分钟", 360));

            skinComboBoxTime.DataSource = list;
            skinComboBoxTime.DisplayMember = "Name";
            skinComboBoxTime.ValueMember = "Value";
        }

        /// <summary>
        /// Rebuilds the preview in a fixed order (Ctrl, Alt, Shift, Windows, then the key). For
        /// example, Ctrl and Shift with F5 shows "Control+Shift+F5".
        /// </summary>
        private void ViewShortCut()
        {
            List<string> list = new List<string>();
            if (skinCheckBoxCtrl.Checked)
            {
                list.Add(Keys.Control.ToString());
            }
            if (skinCheckBoxAlt.Checked)
            {
                list.Add(Keys.Alt.ToString());
            }
            if (skinCheckBoxShift.Checked)
            {
                list.Add(Keys.Shift.ToString());
            }
            if (skinCheckBoxWindows.Checked)
            {
                list.Add("Windows");
            }
            // SelectedIndex can be -1 while the list is being bound, so the key name is added only
            // when an item is selected.
            if (skinComboBoxKey.SelectedIndex >= 0)
            {
                list.Add(((MyKey)skinComboBoxKey.SelectedItem).Name);
            }

            labModifier.Text = string.Join("+", list.ToArray());
        }

        private void ChangeConfig()
        {
            //read
            IniCfg config = Utils.loadCfg();

            //set
            config.EnableKeys = skinCheckBoxEnableKey.Checked;

            // The mask is the sum of the checked boxes' Tag values (Alt 1, Ctrl 2, Shift 4, Win
            // 8). For example, Ctrl+Alt saves 3, which InitConfig reads back as those two boxes.
            int modifier = 0;

            if (skinCheckBoxWindows.Checked)
            {
                modifier += int.Parse(skinCheckBoxWindows.Tag.ToString());
            }
            if (skinCheckBoxAlt.Checked)
            {
                modifier += int.Parse(skinCheckBoxAlt.Tag.ToString());
            }
            if (skinCheckBoxCtrl.Checked)
            {
                modifier += int.Parse(skinCheckBoxCtrl.Tag.ToString());
            }
            if (skinCheckBoxShift.Checked)
            {
                modifier += int.Parse(skinCheckBoxShift.Tag.ToString());
            }

            config.Modifier = modifier;
            // Unboxes the MyKey Value, so an item must be selected.
            config.Key = (int)skinComboBoxKey.SelectedValue;
            config.AutoUpdate = skinCheckBoxAutoUpdate.Checked;
            config.Times = (int)skinComboBoxTime.SelectedValue;

            //save
            Utils.saveCfg(config);
        }

        /// <summary>
        /// Disabling the group box also disables every control inside it, so the user cannot edit
        /// its options.
        /// </summary>
        private void skinCheckBoxEnableKey_CheckedChanged(object sender, EventArgs e)
        {
            skinGroupBoxEnableKey.Enabled = skinCheckBoxEnableKey.Checked;
        }

        private void skinCheckBoxAutoUpdate_CheckedChanged(object sender, EventArgs e)
        {
            skinGroupBoxAutoUpdate.Enabled = skinCheckBoxAutoUpdate.Checked;
        }

        private void skinCheckBoxWindows_CheckedChanged(object sender, EventArgs e)
        {
            ViewShortCut();
        }

        private void skinCheckBoxCtrl_CheckedChanged(object sender, EventArgs e)
        {
            ViewShortCut();
        }

        private void skinCheckBoxAlt_CheckedChanged(object sender, EventArgs e)
        {
            ViewShortCut();
        }

        private void skinCheckBoxShift_CheckedChanged(object sender, EventArgs e)
        {
            ViewShortCut();
        }

        private void skinComboBoxKey_SelectedIndexChanged(object sender, EventArgs e)
        {
            ViewShortCut();
        }

        /// <summary>
        /// Saving happens only here; btn_OK's DialogResult then closes the dialog, and the cancel
        /// button closes it without saving.
        /// </summary>
        private void btn_OK_Click(object sender, EventArgs e)
        {
            ChangeConfig();
        }

        protected override void Dispose(bool disposing)
        {
            // Releases designer-owned components only when Dispose is called explicitly, not from
            // the finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides layout, this sets the modifier checkboxes' Tag strings that ChangeConfig parses
        /// as bit values, wires the change events to ViewShortCut, and maps Enter and Esc to the OK
        /// and cancel buttons.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Setting));
            this.skinPanelMain = new CCWin.SkinControl.SkinPanel();
            this.skinGroupBoxAutoUpdate = new CCWin.SkinControl.SkinGroupBox();
            this.skinLabelTime = new CCWin.SkinControl.SkinLabel();
            this.skinComboBoxTime = new CCWin.SkinControl.SkinComboBox();
            this.skinCheckBoxAutoUpdate = new CCWin.SkinControl.SkinCheckBox();
            this.skinGroupBoxEnableKey = new CCWin.SkinControl.SkinGroupBox();
            this.labModifier = new CCWin.SkinControl.SkinLabel();
            this.skinLabelShortCut = new CCWin.SkinControl.SkinLabel();
            this.skinComboBoxKey = new CCWin.SkinControl.SkinComboBox();
            this.skinCheckBoxAlt = new CCWin.SkinControl.SkinCheckBox();
            this.skinCheckBoxWindows = new CCWin.SkinControl.SkinCheckBox();
            this.skinCheckBoxShift = new CCWin.SkinControl.SkinCheckBox();
            this.skinCheckBoxCtrl = new CCWin.SkinControl.SkinCheckBox();
            this.skinCheckBoxEnableKey = new CCWin.SkinControl.SkinCheckBox();
            this.btn_cal = new CCWin.SkinControl.SkinButton();
            this.btn_OK = new CCWin.SkinControl.SkinButton();
            this.skinPanelMain.SuspendLayout();
            this.skinGroupBoxAutoUpdate.SuspendLayout();
            this.skinGroupBoxEnableKey.SuspendLayout();
            this.SuspendLayout();
            // 
            // skinPanelMain
            // 
            this.skinPanelMain.BackColor = Color.White;
            this.skinPanelMain.Controls.Add(this.skinGroupBoxAutoUpdate);
            this.skinPanelMain.Controls.Add(this.skinCheckBoxAutoUpdate);
            this.skinPanelMain.Controls.Add(this.skinGroupBoxEnableKey);
            this.skinPanelMain.Controls.Add(this.skinCheckBoxEnableKey);
            this.skinPanelMain.Controls.Add(this.btn_cal);
            this.skinPanelMain.Controls.Add(this.btn_OK);
            this.skinPanelMain.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.skinPanelMain.Dock = DockStyle.Fill;
            this.skinPanelMain.DownBack = null;
            this.skinPanelMain.Location = new Point(1, 31);
            this.skinPanelMain.MouseBack = null;
            this.skinPanelMain.Name = "skinPanelMain";
            this.skinPanelMain.NormlBack = null;
            this.skinPanelMain.Size = new Size(289, 330);
            this.skinPanelMain.TabIndex = 0;
            // 
            // skinGroupBoxAutoUpdate
            // 
            this.skinGroupBoxAutoUpdate.BackColor = Color.Transparent;
            this.skinGroupBoxAutoUpdate.BorderColor = Color.Gainsboro;
            this.skinGroupBoxAutoUpdate.Controls.Add(this.skinLabelTime);
            this.skinGroupBoxAutoUpdate.Controls.Add(this.skinComboBoxTime);
            this.skinGroupBoxAutoUpdate.ForeColor = SystemColors.ControlText;
            this.skinGroupBoxAutoUpdate.Location = new Point(12, 200);
            this.skinGroupBoxAutoUpdate.Name = "skinGroupBoxAutoUpdate";
            this.skinGroupBoxAutoUpdate.RectBackColor = Color.White;
            this.skinGroupBoxAutoUpdate.RoundStyle = CCWin.SkinClass.RoundStyle.None;
            this.skinGroupBoxAutoUpdate.Size = new Size(265, 71);
            this.skinGroupBoxAutoUpdate.TabIndex = 19;
            this.skinGroupBoxAutoUpdate.TabStop = false;
            this.skinGroupBoxAutoUpdate.Text = "自动更新";
            this.skinGroupBoxAutoUpdate.TitleBorderColor = Color.Transparent;
            this.skinGroupBoxAutoUpdate.TitleRectBackColor = Color.White;
            this.skinGroupBoxAutoUpdate.TitleRoundStyle = CCWin.SkinClass.RoundStyle.None;
            // 
            // skinLabelTime
            // 
            this.skinLabelTime.ArtTextStyle = CCWin.SkinControl.ArtTextStyle.None;
            this.skinLabelTime.AutoSize = true;
            this.skinLabelTime.BackColor = Color.Transparent;
            this.skinLabelTime.BorderColor = Color.White;
            this.skinLabelTime.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.skinLabelTime.Location = new Point(8, 31);
            this.skinLabelTime.Name = "skinLabelTime";
            this.skinLabelTime.Size = new Size(92, 17);
            this.skinLabelTime.TabIndex = 23;
            this.skinLabelTime.Text = "更新间隔时间：";
            // 
            // skinComboBoxTime
            // 
            this.skinComboBoxTime.BaseColor = Color.White;
            this.skinComboBoxTime.DrawMode = DrawMode.OwnerDrawFixed;
            this.skinComboBoxTime.DropDownStyle = ComboBoxStyle.DropDownList;
            this.skinComboBoxTime.FormattingEnabled = true;
            this.skinComboBoxTime.Location = new Point(103, 28);
            this.skinComboBoxTime.Name = "skinComboBoxTime";
            this.skinComboBoxTime.Size = new Size(145, 22);
            this.skinComboBoxTime.TabIndex = 22;
            this.skinComboBoxTime.WaterText = "";
            // 
            // skinCheckBoxAutoUpdate
            // 
            this.skinCheckBoxAutoUpdate.AutoSize = true;
            this.skinCheckBoxAutoUpdate.BackColor = Color.Transparent;
            this.skinCheckBoxAutoUpdate.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.skinCheckBoxAutoUpdate.DownBack = null;
            this.skinCheckBoxAutoUpdate.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.skinCheckBoxAutoUpdate.LightEffect = false;
            this.skinCheckBoxAutoUpdate.Location = new Point(12, 173);
            this.skinCheckBoxAutoUpdate.MouseBack = null;
            this.skinCheckBoxAutoUpdate.Name = "skinCheckBoxAutoUpdate";
            this.skinCheckBoxAutoUpdate.NormlBack = null;
            this.skinCheckBoxAutoUpdate.SelectedDownBack = null;
            this.skinCheckBoxAutoUpdate.SelectedMouseBack = null;
            this.skinCheckBoxAutoUpdate.SelectedNormlBack = null;
            this.skinCheckBoxAutoUpdate.Size = new Size(99, 21);
            this.skinCheckBoxAutoUpdate.TabIndex = 18;
            this.skinCheckBoxAutoUpdate.Text = "开启自动更新";
            this.skinCheckBoxAutoUpdate.UseVisualStyleBackColor = false;
            this.skinCheckBoxAutoUpdate.CheckedChanged += new System.EventHandler(this.skinCheckBoxAutoUpdate_CheckedChanged);
            // 
            // skinGroupBoxEnableKey
            // 
            this.skinGroupBoxEnableKey.BackColor = Color.Transparent;
            this.skinGroupBoxEnableKey.BorderColor = Color.Gainsboro;
            this.skinGroupBoxEnableKey.Controls.Add(this.labModifier);
            this.skinGroupBoxEnableKey.Controls.Add(this.skinLabelShortCut);
            this.skinGroupBoxEnableKey.Controls.Add(this.skinComboBoxKey);
            this.skinGroupBoxEnableKey.Controls.Add(this.skinCheckBoxAlt);
            this.skinGroupBoxEnableKey.Controls.Add(this.skinCheckBoxWindows);
            this.skinGroupBoxEnableKey.Controls.Add(this.skinCheckBoxShift);
            this.skinGroupBoxEnableKey.Controls.Add(this.skinCheckBoxCtrl);
            this.skinGroupBoxEnableKey.ForeColor = SystemColors.ControlText;
            this.skinGroupBoxEnableKey.Location = new Point(12, 45);
            this.skinGroupBoxEnableKey.Name = "skinGroupBoxEnableKey";
            this.skinGroupBoxEnableKey.RectBackColor = Color.White;
            this.skinGroupBoxEnableKey.RoundStyle = CCWin.SkinClass.RoundStyle.None;
            this.skinGroupBoxEnableKey.Size = new Size(265, 110);
            this.skinGroupBoxEnableKey.TabIndex = 17;
            this.skinGroupBoxEnableKey.TabStop = false;
            this.skinGroupBoxEnableKey.Text = "快捷键";
            this.skinGroupBoxEnableKey.TitleBorderColor = Color.Transparent;
            this.skinGroupBoxEnableKey.TitleRectBackColor = Color.White;
            this.skinGroupBoxEnableKey.TitleRoundStyle = CCWin.SkinClass.RoundStyle.None;
            // 
            // labModifier
            // 
            this.labModifier.ArtTextStyle = CCWin.SkinControl.ArtTextStyle.None;
            this.labModifier.AutoSize = true;
            this.labModifier.BackColor = Color.Transparent;
            this.labModifier.BorderColor = Color.White;
            this.labModifier.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.labModifier.Location = new Point(71, 81);
            this.labModifier.Name = "labModifier";
            this.labModifier.Size = new Size(0, 17);
            this.labModifier.TabIndex = 24;
            // 
            // skinLabelShortCut
            // 
            this.skinLabelShortCut.ArtTextStyle = CCWin.SkinControl.ArtTextStyle.None;
            this.skinLabelShortCut.AutoSize = true;
            this.skinLabelShortCut.BackColor = Color.Transparent;
            this.skinLabelShortCut.BorderColor = Color.White;
            this.skinLabelShortCut.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.skinLabelShortCut.Location = new Point(8, 81);
            this.skinLabelShortCut.Name = "skinLabelShortCut";
            this.skinLabelShortCut.Size = new Size(56, 17);
            this.skinLabelShortCut.TabIndex = 23;
            this.skinLabelShortCut.Text = "快捷键：";
            // 
            // skinComboBoxKey
            // 
            this.skinComboBoxKey.BaseColor = Color.White;
            this.skinComboBoxKey.DrawMode = DrawMode.OwnerDrawFixed;
            this.skinComboBoxKey.DropDownStyle = ComboBoxStyle.DropDownList;
            this.skinComboBoxKey.FormattingEnabled = true;
            this.skinComboBoxKey.Location = new Point(8, 50);
            this.skinComboBoxKey.Name = "skinComboBoxKey";
            this.skinComboBoxKey.Size = new Size(240, 22);
            this.skinComboBoxKey.TabIndex = 22;
            this.skinComboBoxKey.WaterText = "";
            this.skinComboBoxKey.SelectedIndexChanged += new System.EventHandler(this.skinComboBoxKey_SelectedIndexChanged);
            // 
            // skinCheckBoxAlt
            // 
            this.skinCheckBoxAlt.AutoSize = true;
            this.skinCheckBoxAlt.BackColor = Color.Transparent;
            this.skinCheckBoxAlt.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.skinCheckBoxAlt.DownBack = null;
            this.skinCheckBoxAlt.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.skinCheckBoxAlt.LightEffect = false;
            this.skinCheckBoxAlt.Location = new Point(75, 20);
            this.skinCheckBoxAlt.MouseBack = null;
            this.skinCheckBoxAlt.Name = "skinCheckBoxAlt";
            this.skinCheckBoxAlt.NormlBack = null;
            this.skinCheckBoxAlt.SelectedDownBack = null;
            this.skinCheckBoxAlt.SelectedMouseBack = null;
            this.skinCheckBoxAlt.SelectedNormlBack = null;
            this.skinCheckBoxAlt.Size = new Size(42, 21);
            this.skinCheckBoxAlt.TabIndex = 21;
            this.skinCheckBoxAlt.Tag = "1";
            this.skinCheckBoxAlt.Text = "Alt";
            this.skinCheckBoxAlt.UseVisualStyleBackColor = false;
            this.skinCheckBoxAlt.CheckedChanged += new System.EventHandler(this.skinCheckBoxAlt_CheckedChanged);
            // 
            // skinCheckBoxWindows
            // 
            this.skinCheckBoxWindows.AutoSize = true;
            this.skinCheckBoxWindows.BackColor = Color.Transparent;
            this.skinCheckBoxWindows.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.skinCheckBoxWindows.DownBack = null;
            this.skinCheckBoxWindows.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.skinCheckBoxWindows.LightEffect = false;
            this.skinCheckBoxWindows.Location = new Point(209, 20);
            this.skinCheckBoxWindows.MouseBack = null;
            this.skinCheckBoxWindows.Name = "skinCheckBoxWindows";
            this.skinCheckBoxWindows.NormlBack = null;
            this.skinCheckBoxWindows.SelectedDownBack = null;
            this.skinCheckBoxWindows.SelectedMouseBack = null;
            this.skinCheckBoxWindows.SelectedNormlBack = null;
            this.skinCheckBoxWindows.Size = new Size(49, 21);
            this.skinCheckBoxWindows.TabIndex = 20;
            this.skinCheckBoxWindows.Tag = "8";
            this.skinCheckBoxWindows.Text = "Win";
            this.skinCheckBoxWindows.UseVisualStyleBackColor = false;
            this.skinCheckBoxWindows.CheckedChanged += new System.EventHandler(this.skinCheckBoxWindows_CheckedChanged);
            // 
            // skinCheckBoxShift
            // 
            this.skinCheckBoxShift.AutoSize = true;
            this.skinCheckBoxShift.BackColor = Color.Transparent;
            this.skinCheckBoxShift.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.skinCheckBoxShift.DownBack = null;
            this.skinCheckBoxShift.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.skinCheckBoxShift.LightEffect = false;
            this.skinCheckBoxShift.Location = new Point(137, 20);
            this.skinCheckBoxShift.MouseBack = null;
            this.skinCheckBoxShift.Name = "skinCheckBoxShift";
            this.skinCheckBoxShift.NormlBack = null;
            this.skinCheckBoxShift.SelectedDownBack = null;
            this.skinCheckBoxShift.SelectedMouseBack = null;
            this.skinCheckBoxShift.SelectedNormlBack = null;
            this.skinCheckBoxShift.Size = new Size(52, 21);
            this.skinCheckBoxShift.TabIndex = 19;
            this.skinCheckBoxShift.Tag = "4";
            this.skinCheckBoxShift.Text = "Shift";
            this.skinCheckBoxShift.UseVisualStyleBackColor = false;
            this.skinCheckBoxShift.CheckedChanged += new System.EventHandler(this.skinCheckBoxShift_CheckedChanged);
            // 
            // skinCheckBoxCtrl
            // 
            this.skinCheckBoxCtrl.AutoSize = true;
            this.skinCheckBoxCtrl.BackColor = Color.Transparent;
            this.skinCheckBoxCtrl.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.skinCheckBoxCtrl.DownBack = null;
            this.skinCheckBoxCtrl.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.skinCheckBoxCtrl.LightEffect = false;
            this.skinCheckBoxCtrl.Location = new Point(8, 20);
            this.skinCheckBoxCtrl.MouseBack = null;
            this.skinCheckBoxCtrl.Name = "skinCheckBoxCtrl";
            this.skinCheckBoxCtrl.NormlBack = null;
            this.skinCheckBoxCtrl.SelectedDownBack = null;
            this.skinCheckBoxCtrl.SelectedMouseBack = null;
            this.skinCheckBoxCtrl.SelectedNormlBack = null;
            this.skinCheckBoxCtrl.Size = new Size(47, 21);
            this.skinCheckBoxCtrl.TabIndex = 18;
            this.skinCheckBoxCtrl.Tag = "2";
            this.skinCheckBoxCtrl.Text = "Ctrl";
            this.skinCheckBoxCtrl.UseVisualStyleBackColor = false;
            this.skinCheckBoxCtrl.CheckedChanged += new System.EventHandler(this.skinCheckBoxCtrl_CheckedChanged);
            // 
            // skinCheckBoxEnableKey
            // 
            this.skinCheckBoxEnableKey.AutoSize = true;
            this.skinCheckBoxEnableKey.BackColor = Color.Transparent;
            this.skinCheckBoxEnableKey.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.skinCheckBoxEnableKey.DownBack = null;
            this.skinCheckBoxEnableKey.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.skinCheckBoxEnableKey.LightEffect = false;
            this.skinCheckBoxEnableKey.Location = new Point(12, 17);
            this.skinCheckBoxEnableKey.MouseBack = null;
            this.skinCheckBoxEnableKey.Name = "skinCheckBoxEnableKey";
            this.skinCheckBoxEnableKey.NormlBack = null;
            this.skinCheckBoxEnableKey.SelectedDownBack = null;
            this.skinCheckBoxEnableKey.SelectedMouseBack = null;
            this.skinCheckBoxEnableKey.SelectedNormlBack = null;
            this.skinCheckBoxEnableKey.Size = new Size(87, 21);
            this.skinCheckBoxEnableKey.TabIndex = 16;
            this.skinCheckBoxEnableKey.Text = "启用快捷键";
            this.skinCheckBoxEnableKey.UseVisualStyleBackColor = false;
            this.skinCheckBoxEnableKey.CheckedChanged += new System.EventHandler(this.skinCheckBoxEnableKey_CheckedChanged);
            // 
            // btn_cal
            // 
            this.btn_cal.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btn_cal.BackColor = Color.Transparent;
            this.btn_cal.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.btn_cal.Cursor = Cursors.Hand;
            this.btn_cal.DialogResult = DialogResult.Cancel;
            this.btn_cal.DownBack = global::YouBook.Properties.Resources.Bg_Btn_Gray_Press;
            this.btn_cal.DrawType = CCWin.SkinControl.DrawStyle.Img;
            this.btn_cal.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btn_cal.ForeColor = Color.FromArgb(79, 94, 118);
            this.btn_cal.Location = new Point(229, 294);
            this.btn_cal.MouseBack = ((Image)(resources.GetObject("btn_cal.MouseBack")));
            this.btn_cal.Name = "btn_cal";
            this.btn_cal.NormlBack = global::YouBook.Properties.Resources.Bg_Btn_Gray_Normal;
            this.btn_cal.Radius = 6;
            this.btn_cal.Size = new Size(48, 24);
            this.btn_cal.TabIndex = 15;
            this.btn_cal.Text = "取消";
            this.btn_cal.UseVisualStyleBackColor = false;
            // 
            // btn_OK
            // 
            this.btn_OK.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btn_OK.BackColor = Color.Transparent;
            this.btn_OK.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.btn_OK.Cursor = Cursors.Hand;
            this.btn_OK.DialogResult = DialogResult.OK;
            this.btn_OK.DownBack = global::YouBook.Properties.Resources.Btn_Press;
            this.btn_OK.DrawType = CCWin.SkinControl.DrawStyle.Img;
            this.btn_OK.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btn_OK.ForeColor = Color.White;
            this.btn_OK.Location = new Point(166, 294);
            this.btn_OK.MouseBack = global::YouBook.Properties.Resources.Btn_Hover;
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.NormlBack = global::YouBook.Properties.Resources.Btn_Normal;
            this.btn_OK.Radius = 6;
            this.btn_OK.Size = new Size(48, 24);
            this.btn_OK.TabIndex = 14;
            this.btn_OK.Text = "确定";
            this.btn_OK.UseVisualStyleBackColor = false;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // Setting
            // 
            this.AcceptButton = this.btn_OK;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(77, 145, 223);
            this.CancelButton = this.btn_cal;
            this.CaptionFont = new Font("微软雅黑", 10F);
            this.CaptionHeight = 30;
            this.ClientSize = new Size(291, 362);
            this.CloseBoxSize = new Size(16, 16);
            this.CloseDownBack = global::YouBook.Properties.Resources.Btn_Close_3;
            this.CloseMouseBack = global::YouBook.Properties.Resources.Btn_Close_2;
            this.CloseNormlBack = global::YouBook.Properties.Resources.Btn_Close_1;
            this.ControlBoxOffset = new Point(8, 8);
            this.Controls.Add(this.skinPanelMain);
            this.EffectCaption = CCWin.TitleType.Title;
            this.EffectWidth = 1;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Setting";
            this.Padding = new Padding(-3);
            this.RoundStyle = CCWin.SkinClass.RoundStyle.None;
            this.ShowDrawIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "设置";
            this.TitleColor = Color.White;
            this.TitleOffset = new Point(0, -1);
            this.skinPanelMain.ResumeLayout(false);
            this.skinPanelMain.PerformLayout();
            this.skinGroupBoxAutoUpdate.ResumeLayout(false);
            this.skinGroupBoxAutoUpdate.PerformLayout();
            this.skinGroupBoxEnableKey.ResumeLayout(false);
            this.skinGroupBoxEnableKey.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
