namespace SolbeVik
{
    partial class MAIN_Form
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MAIN_Form));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.通讯设置ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.参数设置ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.协议设置ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ScpiStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HexStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.语言ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.EnglishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.简体中文ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.繁体中文ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.技术咨询ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btClsALRM = new System.Windows.Forms.Button();
            this.rBAll = new System.Windows.Forms.RadioButton();
            this.rBPar = new System.Windows.Forms.RadioButton();
            this.rBSer = new System.Windows.Forms.RadioButton();
            this.rBInde = new System.Windows.Forms.RadioButton();
            this.cbKeylock = new System.Windows.Forms.CheckBox();
            this.CmdTextBox = new System.Windows.Forms.TextBox();
            this.button3 = new System.Windows.Forms.Button();
            this.cbAutotest = new System.Windows.Forms.CheckBox();
            this.lbRvoltage = new System.Windows.Forms.Label();
            this.lbRcurrent = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.Tab1 = new System.Windows.Forms.TabControl();
            this.Main = new System.Windows.Forms.TabPage();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.VcomboBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.OutPutRb_OFF = new System.Windows.Forms.RadioButton();
            this.OutPutRb_ON = new System.Windows.Forms.RadioButton();
            this.label30 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.OCPcomboBox = new System.Windows.Forms.ComboBox();
            this.label26 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.OVPcomboBox = new System.Windows.Forms.ComboBox();
            this.label25 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.IcomboBox = new System.Windows.Forms.ComboBox();
            this.OCPtrackBar = new System.Windows.Forms.TrackBar();
            this.OVPtrackBar = new System.Windows.Forms.TrackBar();
            this.label24 = new System.Windows.Forms.Label();
            this.ItrackBar = new System.Windows.Forms.TrackBar();
            this.VtrackBar = new System.Windows.Forms.TrackBar();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.Prog = new System.Windows.Forms.TabPage();
            this.RunStop = new System.Windows.Forms.Button();
            this.RunStart = new System.Windows.Forms.Button();
            this.label32 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.button5 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.IcurveSelect = new System.Windows.Forms.CheckBox();
            this.VcurveSelect = new System.Windows.Forms.CheckBox();
            this.Lab1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.LabMode = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.LabVer = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.LabComStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.VuserChart = new CA19303D11.UserChart();
            this.menuStrip1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.Tab1.SuspendLayout();
            this.Main.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OCPtrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OVPtrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.VtrackBar)).BeginInit();
            this.groupBox4.SuspendLayout();
            this.Prog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.groupBox7.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.通讯设置ToolStripMenuItem,
            this.语言ToolStripMenuItem,
            this.技术咨询ToolStripMenuItem});
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Name = "menuStrip1";
            // 
            // 通讯设置ToolStripMenuItem
            // 
            this.通讯设置ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.参数设置ToolStripMenuItem,
            this.协议设置ToolStripMenuItem});
            this.通讯设置ToolStripMenuItem.Name = "通讯设置ToolStripMenuItem";
            resources.ApplyResources(this.通讯设置ToolStripMenuItem, "通讯设置ToolStripMenuItem");
            // 
            // 参数设置ToolStripMenuItem
            // 
            this.参数设置ToolStripMenuItem.Name = "参数设置ToolStripMenuItem";
            resources.ApplyResources(this.参数设置ToolStripMenuItem, "参数设置ToolStripMenuItem");
            this.参数设置ToolStripMenuItem.Click += new System.EventHandler(this.参数设置ToolStripMenuItem_Click);
            // 
            // 协议设置ToolStripMenuItem
            // 
            this.协议设置ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ScpiStripMenuItem,
            this.HexStripMenuItem});
            this.协议设置ToolStripMenuItem.Name = "协议设置ToolStripMenuItem";
            resources.ApplyResources(this.协议设置ToolStripMenuItem, "协议设置ToolStripMenuItem");
            // 
            // ScpiStripMenuItem
            // 
            this.ScpiStripMenuItem.Checked = true;
            this.ScpiStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.ScpiStripMenuItem, "ScpiStripMenuItem");
            this.ScpiStripMenuItem.Name = "ScpiStripMenuItem";
            this.ScpiStripMenuItem.Click += new System.EventHandler(this.ScpiStripMenuItem_Click);
            // 
            // HexStripMenuItem
            // 
            this.HexStripMenuItem.Name = "HexStripMenuItem";
            resources.ApplyResources(this.HexStripMenuItem, "HexStripMenuItem");
            this.HexStripMenuItem.Click += new System.EventHandler(this.HexStripMenuItem_Click);
            // 
            // 语言ToolStripMenuItem
            // 
            this.语言ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.EnglishToolStripMenuItem,
            this.简体中文ToolStripMenuItem,
            this.繁体中文ToolStripMenuItem});
            this.语言ToolStripMenuItem.Name = "语言ToolStripMenuItem";
            resources.ApplyResources(this.语言ToolStripMenuItem, "语言ToolStripMenuItem");
            // 
            // EnglishToolStripMenuItem
            // 
            this.EnglishToolStripMenuItem.Checked = true;
            this.EnglishToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.EnglishToolStripMenuItem.Name = "EnglishToolStripMenuItem";
            resources.ApplyResources(this.EnglishToolStripMenuItem, "EnglishToolStripMenuItem");
            this.EnglishToolStripMenuItem.Click += new System.EventHandler(this.EnglishToolStripMenuItem_Click);
            // 
            // 简体中文ToolStripMenuItem
            // 
            this.简体中文ToolStripMenuItem.Name = "简体中文ToolStripMenuItem";
            resources.ApplyResources(this.简体中文ToolStripMenuItem, "简体中文ToolStripMenuItem");
            this.简体中文ToolStripMenuItem.Click += new System.EventHandler(this.中文ToolStripMenuItem_Click);
            // 
            // 繁体中文ToolStripMenuItem
            // 
            this.繁体中文ToolStripMenuItem.Name = "繁体中文ToolStripMenuItem";
            resources.ApplyResources(this.繁体中文ToolStripMenuItem, "繁体中文ToolStripMenuItem");
            this.繁体中文ToolStripMenuItem.Click += new System.EventHandler(this.繁体中文ToolStripMenuItem_Click);
            // 
            // 技术咨询ToolStripMenuItem
            // 
            this.技术咨询ToolStripMenuItem.Name = "技术咨询ToolStripMenuItem";
            resources.ApplyResources(this.技术咨询ToolStripMenuItem, "技术咨询ToolStripMenuItem");
            this.技术咨询ToolStripMenuItem.Click += new System.EventHandler(this.技术咨询ToolStripMenuItem_Click);
            // 
            // btClsALRM
            // 
            resources.ApplyResources(this.btClsALRM, "btClsALRM");
            this.btClsALRM.Name = "btClsALRM";
            this.btClsALRM.UseVisualStyleBackColor = true;
            this.btClsALRM.Click += new System.EventHandler(this.btClsALRM_Click);
            // 
            // rBAll
            // 
            resources.ApplyResources(this.rBAll, "rBAll");
            this.rBAll.Name = "rBAll";
            this.rBAll.UseVisualStyleBackColor = true;
            this.rBAll.Click += new System.EventHandler(this.rBInde_CheckedChanged);
            // 
            // rBPar
            // 
            resources.ApplyResources(this.rBPar, "rBPar");
            this.rBPar.Name = "rBPar";
            this.rBPar.UseVisualStyleBackColor = true;
            this.rBPar.Click += new System.EventHandler(this.rBInde_CheckedChanged);
            // 
            // rBSer
            // 
            resources.ApplyResources(this.rBSer, "rBSer");
            this.rBSer.Name = "rBSer";
            this.rBSer.UseVisualStyleBackColor = true;
            this.rBSer.Click += new System.EventHandler(this.rBInde_CheckedChanged);
            // 
            // rBInde
            // 
            resources.ApplyResources(this.rBInde, "rBInde");
            this.rBInde.Checked = true;
            this.rBInde.Name = "rBInde";
            this.rBInde.TabStop = true;
            this.rBInde.UseVisualStyleBackColor = true;
            this.rBInde.Click += new System.EventHandler(this.rBInde_CheckedChanged);
            // 
            // cbKeylock
            // 
            resources.ApplyResources(this.cbKeylock, "cbKeylock");
            this.cbKeylock.Checked = true;
            this.cbKeylock.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbKeylock.Name = "cbKeylock";
            this.cbKeylock.UseVisualStyleBackColor = true;
            this.cbKeylock.Click += new System.EventHandler(this.cbKeylock_Click);
            // 
            // CmdTextBox
            // 
            resources.ApplyResources(this.CmdTextBox, "CmdTextBox");
            this.CmdTextBox.Name = "CmdTextBox";
            this.CmdTextBox.ReadOnly = true;
            this.CmdTextBox.TextChanged += new System.EventHandler(this.CmdTextBox_TextChanged);
            // 
            // button3
            // 
            resources.ApplyResources(this.button3, "button3");
            this.button3.Name = "button3";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // cbAutotest
            // 
            resources.ApplyResources(this.cbAutotest, "cbAutotest");
            this.cbAutotest.Checked = true;
            this.cbAutotest.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbAutotest.Name = "cbAutotest";
            this.cbAutotest.UseVisualStyleBackColor = true;
            this.cbAutotest.CheckedChanged += new System.EventHandler(this.cbAutotest_CheckedChanged);
            // 
            // lbRvoltage
            // 
            resources.ApplyResources(this.lbRvoltage, "lbRvoltage");
            this.lbRvoltage.ForeColor = System.Drawing.Color.Red;
            this.lbRvoltage.Name = "lbRvoltage";
            // 
            // lbRcurrent
            // 
            resources.ApplyResources(this.lbRcurrent, "lbRcurrent");
            this.lbRcurrent.ForeColor = System.Drawing.Color.Red;
            this.lbRcurrent.Name = "lbRcurrent";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.button1);
            this.groupBox3.Controls.Add(this.button3);
            this.groupBox3.Controls.Add(this.CmdTextBox);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // Tab1
            // 
            this.Tab1.Controls.Add(this.Main);
            this.Tab1.Controls.Add(this.Prog);
            resources.ApplyResources(this.Tab1, "Tab1");
            this.Tab1.Name = "Tab1";
            this.Tab1.SelectedIndex = 0;
            // 
            // Main
            // 
            this.Main.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Main.Controls.Add(this.groupBox6);
            this.Main.Controls.Add(this.groupBox5);
            this.Main.Controls.Add(this.groupBox4);
            resources.ApplyResources(this.Main, "Main");
            this.Main.Name = "Main";
            this.Main.UseVisualStyleBackColor = true;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.rBInde);
            this.groupBox6.Controls.Add(this.rBSer);
            this.groupBox6.Controls.Add(this.rBPar);
            this.groupBox6.Controls.Add(this.rBAll);
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.TabStop = false;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.VcomboBox);
            this.groupBox5.Controls.Add(this.label1);
            this.groupBox5.Controls.Add(this.OutPutRb_OFF);
            this.groupBox5.Controls.Add(this.OutPutRb_ON);
            this.groupBox5.Controls.Add(this.cbAutotest);
            this.groupBox5.Controls.Add(this.btClsALRM);
            this.groupBox5.Controls.Add(this.label30);
            this.groupBox5.Controls.Add(this.label31);
            this.groupBox5.Controls.Add(this.OCPcomboBox);
            this.groupBox5.Controls.Add(this.label26);
            this.groupBox5.Controls.Add(this.label27);
            this.groupBox5.Controls.Add(this.cbKeylock);
            this.groupBox5.Controls.Add(this.OVPcomboBox);
            this.groupBox5.Controls.Add(this.label25);
            this.groupBox5.Controls.Add(this.label29);
            this.groupBox5.Controls.Add(this.IcomboBox);
            this.groupBox5.Controls.Add(this.OCPtrackBar);
            this.groupBox5.Controls.Add(this.OVPtrackBar);
            this.groupBox5.Controls.Add(this.label24);
            this.groupBox5.Controls.Add(this.ItrackBar);
            this.groupBox5.Controls.Add(this.VtrackBar);
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // VcomboBox
            // 
            resources.ApplyResources(this.VcomboBox, "VcomboBox");
            this.VcomboBox.FormattingEnabled = true;
            this.VcomboBox.Name = "VcomboBox";
            this.VcomboBox.TextChanged += new System.EventHandler(this.ComboBox_TextChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // OutPutRb_OFF
            // 
            resources.ApplyResources(this.OutPutRb_OFF, "OutPutRb_OFF");
            this.OutPutRb_OFF.BackColor = System.Drawing.Color.Red;
            this.OutPutRb_OFF.Name = "OutPutRb_OFF";
            this.OutPutRb_OFF.TabStop = true;
            this.OutPutRb_OFF.UseVisualStyleBackColor = false;
            this.OutPutRb_OFF.Click += new System.EventHandler(this.OutPutRb_ON_CheckedChanged);
            // 
            // OutPutRb_ON
            // 
            resources.ApplyResources(this.OutPutRb_ON, "OutPutRb_ON");
            this.OutPutRb_ON.BackColor = System.Drawing.Color.Lime;
            this.OutPutRb_ON.ForeColor = System.Drawing.Color.Black;
            this.OutPutRb_ON.Name = "OutPutRb_ON";
            this.OutPutRb_ON.TabStop = true;
            this.OutPutRb_ON.UseVisualStyleBackColor = false;
            this.OutPutRb_ON.Click += new System.EventHandler(this.OutPutRb_ON_CheckedChanged);
            // 
            // label30
            // 
            resources.ApplyResources(this.label30, "label30");
            this.label30.Name = "label30";
            // 
            // label31
            // 
            resources.ApplyResources(this.label31, "label31");
            this.label31.Name = "label31";
            // 
            // OCPcomboBox
            // 
            resources.ApplyResources(this.OCPcomboBox, "OCPcomboBox");
            this.OCPcomboBox.FormattingEnabled = true;
            this.OCPcomboBox.Name = "OCPcomboBox";
            this.OCPcomboBox.TextChanged += new System.EventHandler(this.ComboBox_TextChanged);
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
            // 
            // OVPcomboBox
            // 
            resources.ApplyResources(this.OVPcomboBox, "OVPcomboBox");
            this.OVPcomboBox.FormattingEnabled = true;
            this.OVPcomboBox.Name = "OVPcomboBox";
            this.OVPcomboBox.TextChanged += new System.EventHandler(this.ComboBox_TextChanged);
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";
            // 
            // IcomboBox
            // 
            resources.ApplyResources(this.IcomboBox, "IcomboBox");
            this.IcomboBox.FormattingEnabled = true;
            this.IcomboBox.Name = "IcomboBox";
            this.IcomboBox.TextChanged += new System.EventHandler(this.ComboBox_TextChanged);
            // 
            // OCPtrackBar
            // 
            resources.ApplyResources(this.OCPtrackBar, "OCPtrackBar");
            this.OCPtrackBar.Maximum = 5150;
            this.OCPtrackBar.Name = "OCPtrackBar";
            this.OCPtrackBar.Scroll += new System.EventHandler(this.TrackBar_ValueChanged);
            // 
            // OVPtrackBar
            // 
            resources.ApplyResources(this.OVPtrackBar, "OVPtrackBar");
            this.OVPtrackBar.Maximum = 3300;
            this.OVPtrackBar.Name = "OVPtrackBar";
            this.OVPtrackBar.Scroll += new System.EventHandler(this.TrackBar_ValueChanged);
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // ItrackBar
            // 
            resources.ApplyResources(this.ItrackBar, "ItrackBar");
            this.ItrackBar.Maximum = 5100;
            this.ItrackBar.Name = "ItrackBar";
            this.ItrackBar.Scroll += new System.EventHandler(this.TrackBar_ValueChanged);
            // 
            // VtrackBar
            // 
            resources.ApplyResources(this.VtrackBar, "VtrackBar");
            this.VtrackBar.Maximum = 5000;
            this.VtrackBar.Name = "VtrackBar";
            this.VtrackBar.Scroll += new System.EventHandler(this.TrackBar_ValueChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label9);
            this.groupBox4.Controls.Add(this.label8);
            this.groupBox4.Controls.Add(this.lbRvoltage);
            this.groupBox4.Controls.Add(this.lbRcurrent);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // Prog
            // 
            this.Prog.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Prog.Controls.Add(this.RunStop);
            this.Prog.Controls.Add(this.RunStart);
            this.Prog.Controls.Add(this.label32);
            this.Prog.Controls.Add(this.comboBox1);
            this.Prog.Controls.Add(this.dataGridView1);
            resources.ApplyResources(this.Prog, "Prog");
            this.Prog.Name = "Prog";
            this.Prog.UseVisualStyleBackColor = true;
            // 
            // RunStop
            // 
            resources.ApplyResources(this.RunStop, "RunStop");
            this.RunStop.Name = "RunStop";
            this.RunStop.UseVisualStyleBackColor = true;
            this.RunStop.Click += new System.EventHandler(this.RunStop_Click);
            // 
            // RunStart
            // 
            resources.ApplyResources(this.RunStart, "RunStart");
            this.RunStart.Name = "RunStart";
            this.RunStart.UseVisualStyleBackColor = true;
            this.RunStart.Click += new System.EventHandler(this.RunStart_Click);
            // 
            // label32
            // 
            resources.ApplyResources(this.label32, "label32");
            this.label32.Name = "label32";
            // 
            // comboBox1
            // 
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            resources.GetString("comboBox1.Items"),
            resources.GetString("comboBox1.Items1"),
            resources.GetString("comboBox1.Items2"),
            resources.GetString("comboBox1.Items3"),
            resources.GetString("comboBox1.Items4"),
            resources.GetString("comboBox1.Items5"),
            resources.GetString("comboBox1.Items6"),
            resources.GetString("comboBox1.Items7"),
            resources.GetString("comboBox1.Items8"),
            resources.GetString("comboBox1.Items9"),
            resources.GetString("comboBox1.Items10")});
            this.comboBox1.Name = "comboBox1";
            // 
            // dataGridView1
            // 
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3});
            resources.ApplyResources(this.dataGridView1, "dataGridView1");
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 23;
            // 
            // Column1
            // 
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.Name = "Column1";
            // 
            // Column2
            // 
            resources.ApplyResources(this.Column2, "Column2");
            this.Column2.Name = "Column2";
            // 
            // Column3
            // 
            resources.ApplyResources(this.Column3, "Column3");
            this.Column3.Name = "Column3";
            this.Column3.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.button5);
            this.groupBox7.Controls.Add(this.button4);
            this.groupBox7.Controls.Add(this.button2);
            this.groupBox7.Controls.Add(this.IcurveSelect);
            this.groupBox7.Controls.Add(this.VcurveSelect);
            this.groupBox7.Controls.Add(this.VuserChart);
            resources.ApplyResources(this.groupBox7, "groupBox7");
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.TabStop = false;
            // 
            // button5
            // 
            resources.ApplyResources(this.button5, "button5");
            this.button5.Name = "button5";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // button4
            // 
            resources.ApplyResources(this.button4, "button4");
            this.button4.Name = "button4";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click_1);
            // 
            // IcurveSelect
            // 
            resources.ApplyResources(this.IcurveSelect, "IcurveSelect");
            this.IcurveSelect.Checked = true;
            this.IcurveSelect.CheckState = System.Windows.Forms.CheckState.Checked;
            this.IcurveSelect.ForeColor = System.Drawing.Color.Red;
            this.IcurveSelect.Name = "IcurveSelect";
            this.IcurveSelect.UseVisualStyleBackColor = true;
            this.IcurveSelect.Click += new System.EventHandler(this.IcurveSelect_CheckedChanged);
            // 
            // VcurveSelect
            // 
            resources.ApplyResources(this.VcurveSelect, "VcurveSelect");
            this.VcurveSelect.Checked = true;
            this.VcurveSelect.CheckState = System.Windows.Forms.CheckState.Checked;
            this.VcurveSelect.ForeColor = System.Drawing.Color.Blue;
            this.VcurveSelect.Name = "VcurveSelect";
            this.VcurveSelect.UseVisualStyleBackColor = true;
            this.VcurveSelect.Click += new System.EventHandler(this.VcurveSelect_CheckedChanged);
            // 
            // Lab1
            // 
            this.Lab1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.Lab1.Name = "Lab1";
            resources.ApplyResources(this.Lab1, "Lab1");
            // 
            // LabMode
            // 
            this.LabMode.Margin = new System.Windows.Forms.Padding(0);
            this.LabMode.Name = "LabMode";
            resources.ApplyResources(this.LabMode, "LabMode");
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Margin = new System.Windows.Forms.Padding(80, 0, 0, 0);
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            resources.ApplyResources(this.toolStripStatusLabel1, "toolStripStatusLabel1");
            // 
            // LabVer
            // 
            this.LabVer.Margin = new System.Windows.Forms.Padding(0);
            this.LabVer.Name = "LabVer";
            resources.ApplyResources(this.LabVer, "LabVer");
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.Margin = new System.Windows.Forms.Padding(80, 0, 0, 0);
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            resources.ApplyResources(this.toolStripStatusLabel3, "toolStripStatusLabel3");
            // 
            // LabComStatus
            // 
            this.LabComStatus.ForeColor = System.Drawing.Color.Black;
            this.LabComStatus.Margin = new System.Windows.Forms.Padding(0);
            this.LabComStatus.Name = "LabComStatus";
            resources.ApplyResources(this.LabComStatus, "LabComStatus");
            // 
            // statusStrip1
            // 
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Lab1,
            this.LabMode,
            this.toolStripStatusLabel1,
            this.LabVer,
            this.toolStripStatusLabel3,
            this.LabComStatus});
            this.statusStrip1.Name = "statusStrip1";
            // 
            // VuserChart
            // 
            this.VuserChart.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.VuserChart, "VuserChart");
            this.VuserChart.Name = "VuserChart";
            this.VuserChart.Text0 = "V";
            // 
            // MAIN_Form
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.Tab1);
            this.Controls.Add(this.groupBox3);
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "MAIN_Form";
            this.Load += new System.EventHandler(this.MAIN_Form_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MAIN_Form_FormClosing);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.Tab1.ResumeLayout(false);
            this.Main.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OCPtrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OVPtrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.VtrackBar)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.Prog.ResumeLayout(false);
            this.Prog.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 通讯设置ToolStripMenuItem;
        private System.Windows.Forms.RadioButton rBAll;
        private System.Windows.Forms.RadioButton rBPar;
        private System.Windows.Forms.RadioButton rBSer;
        private System.Windows.Forms.RadioButton rBInde;
        private System.Windows.Forms.TextBox CmdTextBox;
        private System.Windows.Forms.CheckBox cbKeylock;
        private System.Windows.Forms.Button btClsALRM;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.CheckBox cbAutotest;
        private System.Windows.Forms.Label lbRcurrent;
        private System.Windows.Forms.Label lbRvoltage;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ToolStripMenuItem 技术咨询ToolStripMenuItem;
        private System.Windows.Forms.TabControl Tab1;
        private System.Windows.Forms.TabPage Main;
        private System.Windows.Forms.TabPage Prog;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.TrackBar ItrackBar;
        private System.Windows.Forms.TrackBar VtrackBar;
        private System.Windows.Forms.ComboBox VcomboBox;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TrackBar OCPtrackBar;
        private System.Windows.Forms.TrackBar OVPtrackBar;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.ComboBox OCPcomboBox;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.ComboBox OVPcomboBox;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.ComboBox IcomboBox;
        private System.Windows.Forms.RadioButton OutPutRb_OFF;
        private System.Windows.Forms.RadioButton OutPutRb_ON;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Button RunStart;
        private System.Windows.Forms.ToolStripMenuItem 参数设置ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 协议设置ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 语言ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ScpiStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem HexStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem EnglishToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 简体中文ToolStripMenuItem;
        public CA19303D11.UserChart VuserChart;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button4;
        public System.Windows.Forms.CheckBox IcurveSelect;
        public System.Windows.Forms.CheckBox VcurveSelect;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Button RunStop;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolStripStatusLabel Lab1;
        private System.Windows.Forms.ToolStripStatusLabel LabMode;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel LabVer;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
        private System.Windows.Forms.ToolStripStatusLabel LabComStatus;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripMenuItem 繁体中文ToolStripMenuItem;
        private System.Windows.Forms.Button button1;
    }
}
