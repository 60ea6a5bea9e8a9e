/*
 * A dialog that picks the port name and baud rate for the shared MAIN_Form.serialPort1 and can
 * open or close that port directly. The nested IniFile wraps the Win32 private-profile calls. The
 * constructor loads the last saved port and baud from section ComSet of ./beldebex.ini, keyed by
 * each combo box's Name. The OK button writes them back and closes. Button captions come from the
 * form's resources under the keys Open and Close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.IO.Ports;

namespace SolbeVik
{
    public class ComSet : Form
    {

        /// <summary>
        /// Reads and writes single keys of the INI file at path through kernel32.
        /// </summary>
        public class IniFile
        {
            public string path;
            [DllImport("kernel32")]
            private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);
            [DllImport("kernel32")]
            private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

            /// <summary>
            /// INIFile常用控件类
            /// </summary>
            /// <param name="INIPath">文件路径</param>
            public IniFile(string INIPath)
            {
                path = INIPath;
            }

            /// <summary>
            /// 写INI文件
            /// </summary>
            /// <param name="Section">项目名称(如 [TypeName] )</param>
            /// <param name="Key">键</param>
            /// <param name="Value">值</param>
            public void IniWriteValue(string Section, string Key, string Value)
            {
                WritePrivateProfileString(Section, Key, Value, this.path);
            }

            /// <summary>
            /// 读取INI文件指定
            /// </summary>
            /// <param name="Section">项目名称(如 [TypeName] )</param>
            /// <param name="Key">键</param>
            /// <returns>返回值是读取到的值</returns>
            public string IniReadValue(string Section, string Key)
            {
                StringBuilder temp = new StringBuilder(500);
                // A missing key gives the default "", and values are cut to fit the 500-character
                // buffer.
                int i = GetPrivateProfileString(Section, Key, "", temp, 500, this.path);
                return temp.ToString();
            }
            
        }

        private System.ComponentModel.IContainer components = null;
        private Label label7;
        private ComboBox cbProt;
        private Button OpenBtn;
        private Label label1;
        private ComboBox cbBaud;
        private GroupBox groupBox1;
        private Button btnOK;
        
        private ComponentResourceManager res = new ComponentResourceManager(typeof(ComSet));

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ComSet));
            this.label7 = new System.Windows.Forms.Label();
            this.cbProt = new System.Windows.Forms.ComboBox();
            this.OpenBtn = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.cbBaud = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label7
            // 
            this.label7.AccessibleDescription = null;
            this.label7.AccessibleName = null;
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // cbProt
            // 
            this.cbProt.AccessibleDescription = null;
            this.cbProt.AccessibleName = null;
            resources.ApplyResources(this.cbProt, "cbProt");
            this.cbProt.BackgroundImage = null;
            this.cbProt.Font = null;
            this.cbProt.FormattingEnabled = true;
            this.cbProt.Name = "cbProt";
            this.cbProt.Click += new System.EventHandler(this.comboBox_TextChanged);
            // 
            // OpenBtn
            // 
            this.OpenBtn.AccessibleDescription = null;
            this.OpenBtn.AccessibleName = null;
            resources.ApplyResources(this.OpenBtn, "OpenBtn");
            this.OpenBtn.BackgroundImage = null;
            this.OpenBtn.Font = null;
            this.OpenBtn.Name = "OpenBtn";
            this.OpenBtn.UseVisualStyleBackColor = true;
            this.OpenBtn.Click += new System.EventHandler(this.OpenBtn_Click);
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cbBaud
            // 
            this.cbBaud.AccessibleDescription = null;
            this.cbBaud.AccessibleName = null;
            resources.ApplyResources(this.cbBaud, "cbBaud");
            this.cbBaud.BackgroundImage = null;
            this.cbBaud.Font = null;
            this.cbBaud.FormattingEnabled = true;
            this.cbBaud.Items.AddRange(new object[] {
            resources.GetString("cbBaud.Items"),
            resources.GetString("cbBaud.Items1"),
            resources.GetString("cbBaud.Items2"),
            resources.GetString("cbBaud.Items3")});
            this.cbBaud.Name = "cbBaud";
            // 
            // groupBox1
            // 
            this.groupBox1.AccessibleDescription = null;
            this.groupBox1.AccessibleName = null;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackgroundImage = null;
            this.groupBox1.Controls.Add(this.btnOK);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.OpenBtn);
            this.groupBox1.Controls.Add(this.cbBaud);
            this.groupBox1.Controls.Add(this.cbProt);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Font = null;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // btnOK
            // 
            this.btnOK.AccessibleDescription = null;
            this.btnOK.AccessibleName = null;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.BackgroundImage = null;
            this.btnOK.Font = null;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // ComSet
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.groupBox1);
            this.Font = null;
            this.Icon = null;
            this.Name = "ComSet";
            this.Load += new System.EventHandler(this.ComSet_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        public  ComSet()
        {
            this.InitializeComponent();

              this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
 
                this.StartPosition = FormStartPosition.CenterScreen;
 

                IniFile ini = new IniFile("./beldebex.ini");
                cbProt.Text = ini.IniReadValue("ComSet",cbProt.Name);
                cbBaud.Text = ini.IniReadValue("ComSet",cbBaud.Name);
                // Makes the button caption match a port that is already open when the dialog
                // appears.
                if (MAIN_Form.serialPort1.IsOpen)
                {
                    OpenBtn.Text = this.res.GetString("Close");
                }
        
        }

        private void OpenBtn_Click(object sender, EventArgs e)
        {
            try
            {
                if (MAIN_Form.serialPort1.IsOpen)
                {
                    MAIN_Form.serialPort1.Close();
                    OpenBtn.Text = this.res.GetString("Open");
                }
                else
                {
                    //设置Serialport属性
                    MAIN_Form.serialPort1.PortName = cbProt.Text;
                    // A non-numeric baud rate throws here, before Open, so the port stays closed
                    // and the message below is shown.
                    MAIN_Form.serialPort1.BaudRate = Convert.ToInt32(cbBaud.Text);
                    // In HEX mode DataReceived is raised once 18 bytes are buffered; otherwise it
                    // is raised for each byte.
                    if(MAIN_Form.convention == MAIN_Form.Convention.HEX)
                        MAIN_Form.serialPort1.ReceivedBytesThreshold = 18;  //设定收到18个字节时产生事件 
                    else
                        MAIN_Form.serialPort1.ReceivedBytesThreshold = 1 ;
                    //打开并初始化串口
                    MAIN_Form.serialPort1.Open();
                    OpenBtn.Text = res.GetString("Close");
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("错误信息:" + ex.Message, "错误提示");
            }
        }

   

        private void ComSet_Load(object sender, EventArgs e)
        {
             // The list holds the ports present when the form loads.
             cbProt.Items.AddRange(SerialPort.GetPortNames());
        }

        /// <summary>
        /// Wired to cbProt.Click, so touching the port list closes an open port; a new choice is
        /// applied on the next Open.
        /// </summary>
        private void comboBox_TextChanged(object sender, EventArgs e)
        {
            try{
            if (MAIN_Form.serialPort1.IsOpen)
            {
                MAIN_Form.serialPort1.Close();
                OpenBtn.Text = this.res.GetString("Open");
            }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("错误信息:" + ex.Message, "错误提示");
            }

        }

        /// <summary>
        /// Saves the texts as typed without opening the port or checking them.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            IniFile ini = new IniFile("./beldebex.ini");
            ini.IniWriteValue("ComSet", cbProt.Name, cbProt.Text);
            ini.IniWriteValue("ComSet", cbBaud.Name, cbBaud.Text);
            this.Close();
        }
    }
}
