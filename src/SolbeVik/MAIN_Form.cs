/*
 * Drives a single-channel bench power supply over a serial port from one WinForms window, speaking
 * either an 18-byte binary frame protocol or SCPI text, as chosen by the convention field. A
 * one-second System.Timers.Timer hands each tick to the UI thread, which then finds a port, sends
 * any setting the controls queued in runstate, steps the table-driven output program and polls
 * readings. The port's DataReceived handler parses replies into ch1SetValue, ch1ReadValue and
 * modeinfo, also through Invoke. SCPI replies are matched to their query through the single
 * readstate slot. Protocol, wiring mode, key lock and language persist in an ini file through
 * IniFile.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO.Ports;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using IniFile = SolbeVik.ComSet.IniFile;

namespace SolbeVik
{
    public partial class MAIN_Form : Form
    {

        /// <summary>
        /// Static; set once a valid binary frame or a parsable SCPI identity reply arrives.
        /// AutoConcted, SendCmdToPower, ReadALL's step counter and the tick's polling all gate on
        /// it, and only AutoConcted clears it, when no port is left open.
        /// </summary>
        public static bool CommIsOk = false;
        /// <summary>
        /// One port shared by the whole class. Its DataReceived handler is attached in the
        /// constructor, and AutoConcted sets its name and baud rate before opening it.
        /// </summary>
        public static SerialPort serialPort1 = new SerialPort();
        private string StrSend;
        /// <summary>
        /// Selects the wire format for every send and for how DataReceived decodes. It is set only
        /// by the constructor's ini read and the two protocol menu handlers.
        /// </summary>
        static public Convention convention;
        public Language language;

        /// <summary>
        /// Raises Elapsed on a thread-pool thread, so timer_Tick reaches controls only through
        /// Invoke.
        /// </summary>
        private System.Timers.Timer timer = new System.Timers.Timer();
        public enum Convention : byte { SCPI, HEX };
        /// <summary>
        /// The numeric value goes into byte 1 of a request frame: ReadInfo is 0, CtrlCmd 1 and
        /// ReadStatus 2.
        /// </summary>
        public enum HexCmd : byte { ReadInfo, CtrlCmd, ReadStatus };
        public enum Language : byte { English, 简体中文, 繁体中文 };
        /// <summary>
        /// A setting the controls have queued for the next timer tick. Only one can be pending, so
        /// a later change overwrites an earlier one before SendCmdToPower sends it and resets this
        /// to NONE.
        /// </summary>
        public enum RunState : byte { NONE, SET_V, SET_I, SET_OVP, SET_OCP, SET_MODE, SET_OUTPUT, SET_LOCK, CLS_AIRM };
        public RunState runstate;
        /// <summary>
        /// Names the SCPI query that is waiting for its reply, so the next text DataReceived reads
        /// is stored in the matching field. Each handled reply sets it back to NONE or to the next
        /// chained query.
        /// </summary>
        public enum ReadState : byte { NONE, IDN, SV, SI, SOVP, SOCP, RV, RI, MODE, OUTPUT, LOCK };
        public ReadState readstate;
        public string model;
        public string software;
        public byte powerAddr;
        /// <summary>
        /// Measured output, filled from status-frame bytes 10 to 13 or from SCPI MEAS replies, and
        /// shown by timer_Tick and display.
        /// </summary>
        public PowerValue ch1ReadValue;
        /// <summary>
        /// Setpoints as last read from the device or taken from the program table; ReadALL copies
        /// them into the combo boxes.
        /// </summary>
        public PowerValue ch1SetValue;
        /// <summary>
        /// Per-model limits set by SetModelPara. They scale the sliders and bound the program table
        /// in testData, and stay zero until a model is recognized.
        /// </summary>
        public PowerValue ch1MaxValue;
        public bool ch1OnOff;
        /// <summary>
        /// Values are floats in volts and amps. The binary protocol carries them as 16-bit integers
        /// of hundredths of a volt and thousandths of an amp.
        /// </summary>
        public struct PowerValue
        {
            float v;
            float i;
            float ovp;
            float ocp;
            public int DelayS;
            public int time;
            public float V { get { return v; } set { v = value; } }
            public float I { get { return i; } set { i = value; } }
            public float OVP { get { return ovp; } set { ovp = value; } }
            public float OCP { get { return ocp; } set { ocp = value; } }
            public int Time { get { return time; } set { time = value; } }
        }
        private string[] arr;

        /// <summary>
        /// Model and version strings reported by the device. strMode selects the limits in
        /// SetModelPara, the chart scale in display and the current display precision in
        /// timer_Tick.
        /// </summary>
        public struct ModeInfo
        {
            public string strMode;
            public string strVer;
            public bool ConnectStatus;
        }
        public ModeInfo modeinfo;

        /// <summary>
        /// Looks up strings by the calling thread's UI culture, so log prefixes and message boxes
        /// follow the language chosen in the menu.
        /// </summary>
        System.ComponentModel.ComponentResourceManager res = new System.ComponentModel.ComponentResourceManager(typeof(MAIN_Form));

        /// <summary>
        /// While CH1Start is set, each tick runs setupProgramPower. CH1CountGroup is the table row
        /// being output and CH1CountS the ticks already spent on it.
        /// </summary>
        public bool CH1Start = false;
        public bool CH2Start = false;
        public bool CH3Start = false;
        public int CH1CountGroup = 0;
        public int CH2CountGroup = 0;
        public int CH3CountGroup = 0;
        public int CH1CountS = 0;
        public int CH2CountS = 0;
        public int CH3CountS = 0;
        /// <summary>
        /// Last received binary frame. Only a reply of exactly 18 bytes overwrites it, and ReadALL
        /// reads its output bit between replies.
        /// </summary>
        byte[] RxBuf = new byte[18];
        /// <summary>
        /// Outgoing control frame kept between sends. Byte 14 flags that SendData does not rewrite,
        /// such as the output bit 7, carry over into the next frame.
        /// </summary>
        byte[] TxBuf = new byte[18];

        private string sendStr;
        public bool OutPut_1;
        public bool OutPut_0;

        private bool ComDataValid = false;
        private List<byte> buffer = new List<byte>(4096);
        /// <summary>
        /// CheckFlag limits the automatic port scan in AutoConcted to one pass; StartCellect makes
        /// each tick add a chart point.
        /// </summary>
        bool CheckFlag  = false;
        bool StartCellect = false;
        /// <summary>
        /// Counts completed passes over the program table, compared with the repeat count in
        /// comboBox1.
        /// </summary>
        int CH1CountRepeat = 0;

        /// <summary>
        /// Builds the controls, then restores protocol, wiring mode, key lock and language from the
        /// ini file. The timer starts last, so its first tick finds the controls and culture
        /// already in place.
        /// </summary>
        public MAIN_Form()
        {
            InitializeComponent();
            // Provisional slider ranges, replaced by SetModelPara once the device reports its
            // model. The protection sliders get 100 extra steps, e.g. 5400 + 100 = 5500.
            VtrackBar.Maximum = 5400;
            ItrackBar.Maximum = 5500;
            OVPtrackBar.Maximum = VtrackBar.Maximum + 100;
            OCPtrackBar.Maximum = ItrackBar.Maximum + 100;
            language = Language.简体中文;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            serialPort1.DataReceived += serialPort1_DataReceived;
            // If reading or converting any value fails, the rest of the block is skipped. The
            // designer defaults then stay, and the language stays simplified Chinese without its
            // resources being applied.
            try
            {
                IniFile inifile = new IniFile("./beldebex.ini");
                rBInde.Checked = Convert.ToBoolean(inifile.IniReadValue("setting", rBInde.Name));
                rBSer.Checked = Convert.ToBoolean(inifile.IniReadValue("setting", rBSer.Name));
                rBPar.Checked = Convert.ToBoolean(inifile.IniReadValue("setting", rBPar.Name));
                rBAll.Checked = Convert.ToBoolean(inifile.IniReadValue("setting", rBAll.Name));
                cbKeylock.Checked = Convert.ToBoolean(inifile.IniReadValue("setting", cbKeylock.Name));

                ScpiStripMenuItem.Checked = Convert.ToBoolean(inifile.IniReadValue("setting", ScpiStripMenuItem.Name));
                HexStripMenuItem.Checked = Convert.ToBoolean(inifile.IniReadValue("setting", HexStripMenuItem.Name));

                EnglishToolStripMenuItem.Checked = Convert.ToBoolean(inifile.IniReadValue("setting", EnglishToolStripMenuItem.Name));
                简体中文ToolStripMenuItem.Checked = Convert.ToBoolean(inifile.IniReadValue("setting", 简体中文ToolStripMenuItem.Name));
                繁体中文ToolStripMenuItem.Checked = Convert.ToBoolean(inifile.IniReadValue("setting", 繁体中文ToolStripMenuItem.Name));

                // HEX is chosen whenever the SCPI item is unchecked, whatever the HEX item says.
                if (ScpiStripMenuItem.Checked == true) convention = Convention.SCPI;
                else convention = Convention.HEX;

                // English wins if checked, then traditional Chinese; anything else gives
                // simplified Chinese.
                if (EnglishToolStripMenuItem.Checked == true) language = Language.English;
                else if (繁体中文ToolStripMenuItem.Checked == true) language = Language.繁体中文;
                else language = Language.简体中文;

                // Setting the UI culture before ApplyResource makes both res and the designer
                // resources load the matching localized strings.
                if (language == Language.简体中文)
                {
                    System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("zh-CHS");
                    ApplyResource();
                }
                else if (language == Language.繁体中文)
                {
                    System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("zh-CHT");
                    ApplyResource();
                }
                else
                {
                    System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
                    ApplyResource();
                }
            }
            catch
            {

            }

            // Ticks once a second, and each tick does at most one step of connection, setting,
            // program and polling work.
            timer.Interval = 1000;
            timer.Enabled = true;
            timer.Start();
            timer.Elapsed += new ElapsedEventHandler(timer_Tick);


        }
        /// <summary>
        /// ReadPowerFlag marks the startup read of the device's setpoints. While it is true, combo
        /// box edits queue no setting and ticks call ReadALL instead of polling. count is ReadALL's
        /// step index.
        /// </summary>
        public static bool ReadPowerFlag = true;
        public static int count = 0;

        /// <summary>
        /// Builds an 18-byte request with only the start byte 0xAA and the command code set,
        /// appends the 16-bit sum of bytes 0 to 15 high byte first, and logs the frame in hex if
        /// the write succeeded. For ReadStatus the sum is 0xAA + 2 = 172, so bytes 16 and 17 are 0
        /// and 0xAC.
        /// </summary>
        public void SendReadData(HexCmd bty)
        {
            byte[] senddata = new byte[18];
            byte i;
            UInt16 cksum = 0;

            senddata[0] = 0xAA;
            senddata[1] = (byte)bty;
            // Sixteen bytes of at most 255 sum to at most 4080, so the UInt16 cannot overflow.
            for (i = 0; i < 16; i++)
            {
                cksum += senddata[i];
            }
            senddata[16] = (byte)(cksum / 256);
            senddata[17] = (byte)(cksum % 256);
            if (SendData(senddata) == true)
            {
                CmdTextBox.AppendText(System.DateTime.Now.ToString("HH:mm:ss"));
                CmdTextBox.AppendText(res.GetString("SendString"));
                StringBuilder sb = new StringBuilder();
                for (i = 0; i < 18; i++)
                {
                    sb.AppendFormat("{0:x2} ", senddata[i]);
                }
                CmdTextBox.AppendText(sb.ToString().ToUpper());
                CmdTextBox.AppendText("\r\n");
            }
        }

        /// <summary>
        /// Does one step of the startup read per tick, indexed by count, then mirrors ch1SetValue
        /// into the combo boxes. ReadPowerFlag is still true here, so those text changes move the
        /// sliders but queue no setting.
        /// </summary>
        public void ReadALL()
        {
            if (serialPort1.IsOpen)
            {
                if (ReadPowerFlag)
                {
                    if (convention == Convention.HEX)
                    {
                        // Step 0 asks for device info and step 1 for status; step 2 sends nothing
                        // and only completes the sequence.
                        switch (count)
                        {
                            case 0:
                                SendReadData(HexCmd.ReadInfo);
                                break;
                            case 1:
                                SendReadData(HexCmd.ReadStatus);
                                break;
                        }

                        VcomboBox.Text = ch1SetValue.V.ToString("f2");
                        IcomboBox.Text = ch1SetValue.I.ToString("f2");
                        OVPcomboBox.Text = ch1SetValue.OVP.ToString("f2");
                        OCPcomboBox.Text = ch1SetValue.OCP.ToString("f2");

                        if ((RxBuf[14] & 0x80) == 0x80) OutPutRb_ON.Checked = true;
                        else OutPutRb_OFF.Checked = true;

                        if (CommIsOk)
                        {
                            // count advances only once connected. It goes to 1, 2 and then 3, and
                            // that third connected call ends the startup read.
                            if (++count > 2) ReadPowerFlag = false;
                        }
                    }
                    else
                    {
                        // Step 0 sends nothing. Steps 1 to 7 each send one query and name it in
                        // readstate, so DataReceived knows where the reply belongs.
                        switch (count)
                        {
                            case 0:
                                break;
                            case 1:
                                SendDataStr("VOLT?\r\n");
                                readstate = MAIN_Form.ReadState.SV;
                                break;
                            case 2:
                                SendDataStr("CURR?\r\n");
                                readstate = MAIN_Form.ReadState.SI;
                                break;
                            case 3:
                                SendDataStr("VOLT:PROT:LEVel?\r\n");
                                readstate = MAIN_Form.ReadState.SOVP;
                                break;
                            case 4:
                                SendDataStr("CURR:PROT:LEVel?\r\n");
                                readstate = MAIN_Form.ReadState.SOCP;
                                break;
                            case 5:
                                SendDataStr("MEAS:SCAL:VOLT:DC? \r\n");
                                readstate = MAIN_Form.ReadState.RV;
                                break;
                            case 6:
                                SendDataStr("MEAS:SCAL:CURR:DC? \r\n");
                                readstate = MAIN_Form.ReadState.RI;
                                break;
                            case 7:
                                SendDataStr("OUTPUT? \r\n");
                                readstate = MAIN_Form.ReadState.OUTPUT;
                                break;
                        }

                        VcomboBox.Text = ch1SetValue.V.ToString("f2");
                        IcomboBox.Text = ch1SetValue.I.ToString("f2");
                        OVPcomboBox.Text = ch1SetValue.OVP.ToString("f2");
                        OCPcomboBox.Text = ch1SetValue.OCP.ToString("f2");

                        if (CommIsOk)
                        {
                            // The test runs before the increment, so counts 0 to 8 each take one
                            // tick and the ninth connected call ends the startup read.
                            if (count++ > 7) ReadPowerFlag = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Parses only replies that contain an uppercase E, in exponent form; "1.2000E+01" gives
        /// 12. Any other text, or text that fails to parse, yields 0.
        /// </summary>
        private decimal ChangeDataToD(string strData)
        {

            Decimal value = 0.0m;
            try
            {
                if (strData.Contains("E"))
                {
                    value = decimal.Parse(strData.ToString(), NumberStyles.Float);
                }
                return value;
            }
            catch
            {

                return new decimal(0);
            }
        }

        //串口接收方法
        private void serialPort1_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            MethodInvoker ds = null;
            UInt32 sum = 0;
            UInt32 sum1 = 0;
            string decodedString = "";

            // Gives the rest of a reply time to arrive before BytesToRead is taken.
            Thread.Sleep(50);
            //数据传输协议BIN方式
            if (convention == Convention.HEX)
            {
                int i = serialPort1.BytesToRead;

                // Only a backlog of exactly 18 bytes is read. Any other count leaves RxBuf as it
                // was and marks the data invalid, and the UI step below discards that backlog.
                if (i == 18)
                {
                    serialPort1.Read(RxBuf, 0, i);

                    // The checksum is checked the way it is built when sending: the sum of bytes 0
                    // to 15 against byte 16 (high) and byte 17 (low).
                    sum1 = (ushort)(RxBuf[16] * 256 + RxBuf[17]);
                    for (byte j = 0; j < 16; j++)
                    {
                        sum += RxBuf[j];
                    }
                    if (sum == sum1)
                    {
                        // A valid frame also marks the link as up; AutoConcted tests that flag
                        // after its wait.
                        ComDataValid = true;
                        CommIsOk = true;
                    }
                    else
                        ComDataValid = false;
                }
                else ComDataValid = false;
            }
            else//读SCPI串口协议
            {
                int n = serialPort1.BytesToRead;
                if (n > 0)
                {
                    byte[] buf = new byte[n];
                    serialPort1.Read(buf, 0, n);
                    // SCPI replies are decoded as UTF-8 text.
                    UTF8Encoding mUTF8Encoding = new UTF8Encoding();
                    decodedString = mUTF8Encoding.GetString(buf);
                }
            }
            try
            {
                // Parsing and control updates run on the UI thread through Invoke, because this
                // handler runs on the port's own thread.
                if (ds == null) ds = delegate ()
                {
                    if (convention == Convention.HEX)//二进制方式
                    {
                        // RxBuf[1] echoes the command code: 0 is device info, 1 is a status reply.
                        // Only a frame of 18 bytes with a good checksum is decoded.
                        if (ComDataValid) switch (RxBuf[1])
                        {
                            case 0:
                                if (RxBuf[2] == 0) { modeinfo.strMode = "TPR32-5A"; }
                                else if (RxBuf[2] == 1) { modeinfo.strMode = "TPR75-2A"; }
                                else if (RxBuf[2] == 2) { modeinfo.strMode = "TPS300P"; }
                                // Version bytes 3 and 4 become a whole part plus thousandths: 1
                                // and 5 give 1.005.
                                float ver = (float)((RxBuf[3] * 1000 + RxBuf[4]) / 1000d);
                                modeinfo.strVer = ver.ToString();
                                SetModelPara();
                                break;
                            case 1:
                                // Each value is a big-endian 16-bit count, voltages in hundredths
                                // and currents in thousandths; bytes 0x04 0xE2 give 1250 / 100 =
                                // 12.5 V.
                                ch1SetValue.V = (float)((RxBuf[2] * 256 + RxBuf[3]) / 100d);
                                ch1SetValue.I = (float)((RxBuf[4] * 256 + RxBuf[5]) / 1000d);
                                ch1SetValue.OVP = (float)((RxBuf[6] * 256 + RxBuf[7]) / 100d);
                                ch1SetValue.OCP = (float)((RxBuf[8] * 256 + RxBuf[9]) / 1000d);
                                ch1ReadValue.V = (float)((RxBuf[10] * 256 + RxBuf[11]) / 100d);
                                ch1ReadValue.I = (float)((RxBuf[12] * 256 + RxBuf[13]) / 1000d);
                                if ((RxBuf[14] & 0x80) == 0x80) OutPutRb_ON.Checked = true;
                                else OutPutRb_OFF.Checked = true;

                                // The combo boxes are filled while ReadPowerFlag is still true,
                                // and the flag is cleared only afterwards, so these text changes
                                // queue no setting.
                                if (ReadPowerFlag)
                                {
                                    VcomboBox.Text = ch1SetValue.V.ToString("f2");
                                    IcomboBox.Text = ch1SetValue.I.ToString("f2");
                                    OVPcomboBox.Text = ch1SetValue.OVP.ToString("f2");
                                    OCPcomboBox.Text = ch1SetValue.OCP.ToString("f2");
                                    ReadPowerFlag = false;
                                }

                                break;
                        }
                        CmdTextBox.AppendText(System.DateTime.Now.ToString("HH:mm:ss"));
                        CmdTextBox.AppendText(res.GetString("ReceiveString"));

                        StringBuilder sb = new StringBuilder();
                        for (byte i = 0; i < 18; i++)
                        {
                            sb.AppendFormat("{0:x2} ", RxBuf[i]);
                        }

                        CmdTextBox.AppendText(sb.ToString().ToUpper());
                        CmdTextBox.AppendText("\r\n");
                        // During the startup read, each reply requests status again.
                        if (ReadPowerFlag) SendReadData(HexCmd.ReadStatus);
                        // Both buffers are emptied after every binary event, which drops any bytes
                        // that arrived beyond the 18 just handled.
                        serialPort1.DiscardInBuffer();
                        serialPort1.DiscardOutBuffer();
                    }
                    else
                    {
                        CmdTextBox.AppendText(System.DateTime.Now.ToString("HH:mm:ss") + (res.GetString("ReceiveString")) + (decodedString));
                        if (readstate == ReadState.IDN)
                        {
                            try
                            {
                                // The identity reply is split on spaces, commas and carriage
                                // returns, and fields 5 and 6 are taken as model and version. A
                                // shorter reply throws and is ignored, leaving CommIsOk false, so
                                // AutoConcted closes that port.
                                arr = decodedString.Split(' ', ',', '\r');
                                modeinfo.strMode = arr[5];
                                modeinfo.strVer = arr[6];
                                readstate = ReadState.NONE;
                                CommIsOk = true;
                                SetModelPara();
                            }
                            catch
                            {

                            }
                        }
                        else if (readstate == ReadState.OUTPUT)
                        {
                            // The output query answers 1 for on; anything else before the first
                            // carriage return counts as off.
                            arr = decodedString.Split('\r');
                            if (arr[0] == "1") OutPutRb_ON.Checked = true;
                            else OutPutRb_OFF.Checked = true;
                            readstate = ReadState.NONE;
                        }
                        else
                        {
                            // Numeric replies go through ChangeDataToD, are rounded to four
                            // decimals and read back as a float, so text not in exponent form is
                            // stored as 0.
                            string strData = ChangeDataToD(decodedString).ToString("f4");
                            float fData = float.Parse(strData);
                            switch (readstate)
                            {
                                case ReadState.SV:
                                    ch1SetValue.V = fData;
                                    readstate = ReadState.NONE;
                                    break;
                                case ReadState.SI:
                                    ch1SetValue.I = fData;
                                    readstate = ReadState.NONE;
                                    break;
                                case ReadState.SOVP:
                                    ch1SetValue.OVP = fData;
                                    readstate = ReadState.NONE;
                                    break;
                                case ReadState.SOCP:
                                    ch1SetValue.OCP = fData;
                                    readstate = ReadState.NONE;
                                    break;
                                case ReadState.RV:
                                    ch1ReadValue.V = fData;
                                    readstate = ReadState.NONE;
                                    // With automatic reading on, the voltage reply chains straight
                                    // to the current query, and the current reply then sends any
                                    // pending setting, so one tick's poll completes in two
                                    // exchanges.
                                    if (cbAutotest.Checked == true)
                                    {
                                        SendDataStr("MEAS:SCAL:CURR:DC? \r\n");
                                        readstate = ReadState.RI;
                                    }
                                    break;
                                case ReadState.RI:
                                    ch1ReadValue.I = fData;
                                    readstate = ReadState.NONE;
                                    if (cbAutotest.Checked == true)
                                    {
                                        SendCmdToPower();
                                    }
                                    break;
                            }
                        }
                    }
                };
                // If the form is closing or disposed, Invoke throws and this reply is dropped.
                this.Invoke(ds);
            }
            catch
            {

            }

        }
        public delegate void disPlay();

        /// <summary>
        /// Tries each serial port name in turn at 9600 baud, probing with an info frame or *IDN?,
        /// and keeps the first port whose reply sets CommIsOk. CheckFlag is set after one full pass
        /// and nothing in this class clears it, so the scan runs at most once. Later ticks only
        /// reach the final check.
        /// </summary>
        private void AutoConcted()
        {
            while ((CommIsOk == false) && CheckFlag == false)
            {
                string[] portList = SerialPort.GetPortNames();
                foreach (string com in portList)
                {
                    try
                    {
                        serialPort1.PortName = com;
                        serialPort1.BaudRate = 9600;
                        serialPort1.Open();
                        CmdTextBox.AppendText(System.DateTime.Now.ToString("HH:mm:ss") + "：OPEN/" + com + "/9600,8,N,1 \r\n");
                        if (convention == Convention.HEX)
                        {
                            SendReadData(HexCmd.ReadInfo);
                            // Both protocols wait 100 ms for the reply before testing CommIsOk;
                            // the SCPI reply sets CommIsOk in its handler on this UI thread, so
                            // that queued handler is let run first.
                            Thread.Sleep(100);
                        }
                        else
                        {
                            SendDataStr("*IDN? \r\n");
                            readstate = ReadState.IDN;
                            Thread.Sleep(100);
                            Application.DoEvents();
                        }
                        // A port that gave no valid reply is closed before the next one is tried;
                        // one that answered is kept.
                        if (CommIsOk == false)
                        {
                            serialPort1.Close();
                            CmdTextBox.AppendText(System.DateTime.Now.ToString("HH:mm:ss") + "：CLOSE/" + com + "\r\n");
                        }
                        else break;
                    }
                    catch (System.Exception ex)
                    {
                        serialPort1.Close();
                        CmdTextBox.AppendText(System.DateTime.Now.ToString("HH:mm:ss") + "：CLOSE/" + com + "\r\n");
                    }
                }
                CheckFlag = true;
            }

            // If no port stayed open, the link is marked down.
            if (serialPort1.IsOpen == false)
            {
                serialPort1.Close();
                CommIsOk = false;

            }

        }

        //发送方法；
        public bool SendData(byte[] data)
        {
            // Writes exactly the first 18 bytes of data. A write error or a closed port is
            // reported in a message box and returns false, which callers use to skip logging the
            // frame.
            if (serialPort1.IsOpen)
            {
                try
                {
                    serialPort1.Write(data, 0, 18);
                    return true;
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show(ex.Message, res.GetString("ErrorString"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            else
            {
                MessageBox.Show(res.GetString("ComError"), res.GetString("ErrorString"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Writes the text as given, so callers supply the line terminator. On success the text is
        /// logged; on failure a message box is shown and false returned.
        /// </summary>
        public bool SendDataStr(string sendData)
        {
            if (serialPort1.IsOpen)
            {
                try
                {
                    serialPort1.Write(sendData);
                    CmdTextBox.AppendText(System.DateTime.Now.ToString("HH:mm:ss") + res.GetString("SendString") + sendData);
                    return true;
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show(ex.Message, res.GetString("ErrorString"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            else
            {
                MessageBox.Show(res.GetString("ComError"), res.GetString("ErrorString"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;

            }
        }

        private void button3_Click(object sender, EventArgs e)
        {
            CmdTextBox.Clear();
        }

        /// <summary>
        /// Converts a decimal string to a whole number of thousandths, truncating: "12.5" gives
        /// 12500 and "0.1234" gives 123. Text that does not parse in the current culture gives 0.
        /// </summary>
        public UInt32 StringToHex(string TexString)
        {
            float fx;
            UInt32 ux;
            try
            {
                fx = Convert.ToSingle(TexString);
                fx = fx * 1000;
                ux = (UInt32)fx;
                return ux;
            }
            catch
            {
                ux = 0;
                return ux;
            }
        }
        /// <summary>
        /// Sends a control frame and saves the wiring mode and key lock to the ini file.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            TxBuf[1] = 1;
            SendData();
            IniFile inifile = new IniFile("./beldebex.ini");
            inifile.IniWriteValue("setting", "rBInde", rBInde.Checked.ToString());
            inifile.IniWriteValue("setting", "rBSer", rBSer.Checked.ToString());
            inifile.IniWriteValue("setting", "rBPar", rBPar.Checked.ToString());
            inifile.IniWriteValue("setting", "rBAll", rBAll.Checked.ToString());
            inifile.IniWriteValue("setting", "cbKeylock", cbKeylock.Checked.ToString());
        }
        /// <summary>
        /// Fills the control frame from the combo boxes and check boxes and sends it; callers set
        /// TxBuf[1] to 1 first. Voltages go in hundredths and currents in thousandths, big-endian:
        /// "12.5" V becomes 12500 / 10 = 1250, so bytes 2 and 3 are 4 and 226.
        /// </summary>
        public void SendData()
        {
            byte i;
            byte mask = 1;

            UInt16 cksum = 0;
            TxBuf[0] = 0xAA;
            TxBuf[2] = (byte)((StringToHex(VcomboBox.Text) / 10) / 256);
            TxBuf[3] = (byte)((StringToHex(VcomboBox.Text) / 10) % 256);
            TxBuf[4] = (byte)(StringToHex(IcomboBox.Text) / 256);
            TxBuf[5] = (byte)(StringToHex(IcomboBox.Text) % 256);
            TxBuf[6] = (byte)((StringToHex(OVPcomboBox.Text) / 10) / 256);
            TxBuf[7] = (byte)((StringToHex(OVPcomboBox.Text) / 10) % 256);
            TxBuf[8] = (byte)((StringToHex(OCPcomboBox.Text)) / 256);
            TxBuf[9] = (byte)((StringToHex(OCPcomboBox.Text)) % 256);
            // Byte 14 holds flags: bit 0 is the key lock and bits 6 to 3 are the four wiring-mode
            // radio buttons. Bits 1 and 7 are left as earlier code set them.
            if (cbKeylock.Checked) TxBuf[14] |= mask; else TxBuf[14] &= (byte)~mask;
            if (rBInde.Checked) TxBuf[14] |= (byte)(mask << 6); else TxBuf[14] &= (byte)~(mask << 6);
            if (rBSer.Checked) TxBuf[14] |= (byte)(mask << 5); else TxBuf[14] &= (byte)~(mask << 5);
            if (rBPar.Checked) TxBuf[14] |= (byte)(mask << 4); else TxBuf[14] &= (byte)~(mask << 4);
            if (rBAll.Checked) TxBuf[14] |= (byte)(mask << 3); else TxBuf[14] &= (byte)~(mask << 3);

            for (i = 0; i < 16; i++)
            {
                cksum += TxBuf[i];
            }
            TxBuf[16] = (byte)(cksum / 256);
            TxBuf[17] = (byte)(cksum % 256);

            if (SendData(TxBuf) == true)
            {
                CmdTextBox.AppendText(System.DateTime.Now.ToString("HH:mm:ss"));
                CmdTextBox.AppendText(res.GetString("SendString"));
                StringBuilder sb = new StringBuilder();
                for (i = 0; i < 18; i++)
                {
                    sb.AppendFormat("{0:x2} ", TxBuf[i]);
                }
                CmdTextBox.AppendText(sb.ToString().ToUpper());
                CmdTextBox.AppendText("\r\n");
            }
        }
        /// <summary>
        /// Sends the one setting queued in runstate, then clears runstate and saves the settings.
        /// In binary mode each setting goes out as a full control frame built by SendData. In SCPI
        /// mode each becomes a single command that carries the combo box text as typed.
        /// </summary>
        public void SendCmdToPower()
        {
            byte mask = 1;
            if ((serialPort1.IsOpen == true) && (runstate != RunState.NONE))
            {
                if (convention == Convention.HEX)
                {
                    // Until the device has answered, an info request is sent instead and runstate
                    // is left set.
                    if (!CommIsOk)
                    {
                        SendReadData(HexCmd.ReadInfo);
                        return;
                    }
                    switch (runstate)
                    {
                        case RunState.SET_V:
                            TxBuf[1] = 1;
                            SendData();
                            break;
                        case RunState.SET_I:
                            TxBuf[1] = 1;
                            SendData();
                            break;
                        case RunState.SET_OVP:
                            TxBuf[1] = 1;
                            SendData();
                            break;
                        case RunState.SET_OCP:
                            TxBuf[1] = 1;
                            SendData();
                            break;
                        case RunState.SET_OUTPUT:
                            // Bit 7 of byte 14 carries the output state, taken from whichever
                            // output radio button is checked.
                            if (OutPutRb_ON.Checked) TxBuf[14] |= (byte)(mask << 7);
                            if (OutPutRb_OFF.Checked) TxBuf[14] &= (byte)~(mask << 7);
                            TxBuf[1] = 1;
                            SendData();
                            break;
                        case RunState.SET_LOCK:
                            TxBuf[1] = 1;
                            SendData();
                            break;
                        case RunState.CLS_AIRM:
                            // The alarm clear sets bit 1 and also clears the output bit, so the
                            // same frame turns the output off.
                            TxBuf[14] |= (byte)(mask << 1);
                            TxBuf[14] &= (byte)~(mask << 7);
                            TxBuf[1] = 1;
                            SendData();
                            break;
                    }
                }
                else
                {
                    switch (runstate)
                    {
                        case RunState.SET_V:
                            sendStr = "VOLT " + VcomboBox.Text + "\r\n";
                            SendDataStr(sendStr);

                            break;
                        case RunState.SET_I:
                            sendStr = "CURR " + IcomboBox.Text + "\r\n";
                            SendDataStr(sendStr);
                            break;
                        case RunState.SET_OVP:
                            sendStr = "VOLT:PROT:LEVel " + OVPcomboBox.Text + "\r\n";
                            SendDataStr(sendStr);
                            break;
                        case RunState.SET_OCP:
                            sendStr = "CURR:PROT:LEVel " + OCPcomboBox.Text + "\r\n";
                            SendDataStr(sendStr);
                            break;
                        case RunState.SET_OUTPUT:
                            if (OutPutRb_ON.Checked) sendStr = "Outp 1\r\n";
                            if (OutPutRb_OFF.Checked) sendStr = "Outp 0\r\n";
                            SendDataStr(sendStr);
                            break;
                        case RunState.SET_MODE:
                            if (rBInde.Checked) sendStr = "VOLT:EXTe:SOUR VOLT \r\n";
                            if (rBSer.Checked) sendStr = "VOLT:EXTe:SOUR VOLT \r\n";
                            if (rBPar.Checked) sendStr = "CURR:EXTe:SOUR VOLT \r\n";
                            if (rBAll.Checked) sendStr = "VOLT:EXTe:SOUR VOLT \r\n";
                            SendDataStr(sendStr);
                            break;
                        case RunState.SET_LOCK:
                            if (cbKeylock.Checked) sendStr = "SYSTem:KLOCk:1 \r\n";
                            else sendStr = "SYSTem:KLOCk:0 \r\n";
                            SendDataStr(sendStr);
                            break;
                        case RunState.CLS_AIRM:
                            sendStr = "OUTP:PROT:CLEa  \r\n";
                            SendDataStr(sendStr);
                            break;
                    }

                }
                // Cleared even when the send failed, so a failed setting is not retried.
                runstate = RunState.NONE;
                SavePara();
            }
        }

        /// <summary>
        /// Does all its work inside one Invoke onto the UI thread; ticks that fire before the
        /// window handle exists are skipped.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            MethodInvoker ds = null;
            if (this.IsHandleCreated)
            {
                if (ds == null) ds = delegate ()
                {
                    // Order per tick: connect if needed, send a pending setting, clear runstate,
                    // advance the step program, then the startup read while it is pending, else
                    // poll readings.
                    AutoConcted();
                    SendCmdToPower();
                    this.runstate = RunState.NONE;
                    setupProgramPower(dataGridView1);
                    Thread.Sleep(100);
                    // The startup read takes the poll's place while it is pending, as both use
                    // the one readstate slot (in HEX, one 18-byte frame in flight). HEX polls
                    // with a status frame; SCPI starts the voltage query whose reply chains to
                    // the current query.
                    if (ReadPowerFlag) ReadALL();
                    else if ((cbAutotest.Checked == true) && (CommIsOk))
                    {
                        if (convention == Convention.HEX)
                        {
                            SendReadData((HexCmd.ReadStatus));
                        }
                        else
                        {
                            StrSend = "MEAS:SCAL:VOLT:DC? \r\n";
                            readstate = MAIN_Form.ReadState.RV;
                            SendDataStr(StrSend);
                        }
                    }

                    if (StartCellect)
                    {
                        display();
                    }

                    // Readings are refreshed every tick. Current shows three decimals, except for
                    // one model, where it shows two.
                    lbRvoltage.Text = ch1ReadValue.V.ToString("f2");
                    if (modeinfo.strMode == "TPS300P") lbRcurrent.Text = ch1ReadValue.I.ToString("f2");
                    else lbRcurrent.Text = ch1ReadValue.I.ToString("f3");
                    LabMode.Text = modeinfo.strMode;
                    LabVer.Text = modeinfo.strVer;

                    if (CommIsOk) LabComStatus.Text = res.GetString("ConnectString");
                    else LabComStatus.Text = res.GetString("UnconnectString");

                };
                this.Invoke(ds);
            }
        }
        /// <summary>
        /// Appends one chart row per tick, using Time_Count as both the row index and the time
        /// value. This works only while the table and the counter start together, which
        /// button2_Click_1 ensures by clearing both. The plot scale arguments are picked by model,
        /// and unknown models get the same arguments as the first.
        /// </summary>
        private void display()
        {
            VuserChart.dt.Rows.Add();
            VuserChart.dt.Rows[VuserChart.Time_Count]["Time"] = VuserChart.Time_Count;
            VuserChart.dt.Rows[VuserChart.Time_Count]["Voltage"] = Math.Round(ch1ReadValue.V, 3);
            VuserChart.dt.Rows[VuserChart.Time_Count]["Current"] = Math.Round(ch1ReadValue.I, 3);
            VuserChart.Time_Count++;

            switch (modeinfo.strMode)
            {
                case "TPR32-5A":
                    VuserChart.plot("", 0, 100, 10, 35, 7, 5, 1);
                    break;
                case "TPR75-2A":
                    VuserChart.plot("", 0, 100, 10, 80, 3, 10, 1);
                    break;
                case "TPS300P":
                    VuserChart.plot("", 0, 100, 10, 80, 12, 10, 1);
                    break;
                default:
                    VuserChart.plot("", 0, 100, 10, 35, 7, 5, 1);
                    break;
            }
        }

        private void cbAutotest_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Clears the log once it passes 100000 characters, so the append-only log cannot grow
        /// without limit.
        /// </summary>
        private void CmdTextBox_TextChanged(object sender, EventArgs e)
        {
            if (CmdTextBox.TextLength > 100000)
            {
                CmdTextBox.Clear();
            }
        }

        private void 技术咨询ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Help help = new Help();
            help.Show();
        }

        /// <summary>
        /// Writes a dragged slider's value into the matching combo box, using TabIndex 1 to 4 for
        /// voltage, current, OVP and OCP. Voltages divide by 100 and currents by 1000, so 1250 on
        /// the voltage slider shows 12.5. The text change then runs ComboBox_TextChanged, which
        /// queues the setting.
        /// </summary>
        private void TrackBar_ValueChanged(object sender, EventArgs e)
        {
            TrackBar trackBar = (TrackBar)sender;
            float fvalue = trackBar.Value;
            ComboBox[] comboBox = { VcomboBox, IcomboBox, OVPcomboBox, OCPcomboBox };
            switch (trackBar.TabIndex)
            {
                case 1:
                    fvalue = fvalue / 100;
                    comboBox[trackBar.TabIndex - 1].Text = fvalue.ToString();
                    break;
                case 2:
                    fvalue = fvalue / 1000;
                    comboBox[trackBar.TabIndex - 1].Text = fvalue.ToString();
                    break;
                case 3:
                    fvalue = fvalue / 100;
                    comboBox[trackBar.TabIndex - 1].Text = fvalue.ToString();
                    break;
                case 4:
                    fvalue = fvalue / 1000;
                    comboBox[trackBar.TabIndex - 1].Text = fvalue.ToString();
                    break;
            }
        }

        /// <summary>
        /// Parses the combo box text, moves the matching slider and, outside the startup read,
        /// queues the setting for the next tick. Text that does not parse, or a scaled value
        /// outside the slider's range, throws inside the try, so neither the slider nor runstate
        /// changes. For example, 40 V on a 32.5 V slider is 4000 against a maximum of 3250.
        /// </summary>
        private void ComboBox_TextChanged(object sender, EventArgs e)
        {
            ComboBox comboBox = new ComboBox();
            comboBox = (ComboBox)sender;
            TrackBar[] trackBar = { VtrackBar, ItrackBar, OVPtrackBar, OCPtrackBar };
            try
            {
                float fvalue = (float)(Convert.ToDouble(comboBox.Text));
                switch (comboBox.TabIndex)
                {
                    case 1:
                        trackBar[comboBox.TabIndex - 1].Value = (int)(fvalue * 100);
                        if (!ReadPowerFlag)
                            runstate = RunState.SET_V;
                        break;
                    case 2:
                        trackBar[comboBox.TabIndex - 1].Value = (int)(fvalue * 1000);
                        if (!ReadPowerFlag)
                            runstate = RunState.SET_I;
                        break;
                    case 3:
                        trackBar[comboBox.TabIndex - 1].Value = (int)(fvalue * 100);
                        if (!ReadPowerFlag)
                            runstate = RunState.SET_OVP;
                        break;
                    case 4:
                        trackBar[comboBox.TabIndex - 1].Value = (int)(fvalue * 1000);
                        if (!ReadPowerFlag)
                            runstate = RunState.SET_OCP;
                        break;
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Writes every persisted control state to the settings section. It runs after each sent
        /// setting and after each protocol or language change.
        /// </summary>
        private void SavePara()
        {
            IniFile inifile = new IniFile("./beldebex.ini");
            inifile.IniWriteValue("setting", "rBInde", rBInde.Checked.ToString());
            inifile.IniWriteValue("setting", "rBSer", rBSer.Checked.ToString());
            inifile.IniWriteValue("setting", "rBPar", rBPar.Checked.ToString());
            inifile.IniWriteValue("setting", "rBAll", rBAll.Checked.ToString());
            inifile.IniWriteValue("setting", "cbKeylock", cbKeylock.Checked.ToString());
            inifile.IniWriteValue("setting", ScpiStripMenuItem.Name, ScpiStripMenuItem.Checked.ToString());
            inifile.IniWriteValue("setting", HexStripMenuItem.Name, HexStripMenuItem.Checked.ToString());
            inifile.IniWriteValue("setting", EnglishToolStripMenuItem.Name, EnglishToolStripMenuItem.Checked.ToString());
            inifile.IniWriteValue("setting", 简体中文ToolStripMenuItem.Name, 简体中文ToolStripMenuItem.Checked.ToString());
            inifile.IniWriteValue("setting", EnglishToolStripMenuItem.Name, EnglishToolStripMenuItem.Checked.ToString());
            inifile.IniWriteValue("setting", 繁体中文ToolStripMenuItem.Name, 繁体中文ToolStripMenuItem.Checked.ToString());
        }

        /// <summary>
        /// The switch takes effect on the next send and the next decoded reply, since both read
        /// convention.
        /// </summary>
        private void ScpiStripMenuItem_Click(object sender, EventArgs e)
        {
            ScpiStripMenuItem.Checked = true;
            HexStripMenuItem.Checked = false;
            convention = Convention.SCPI;
            SavePara();
        }

        private void HexStripMenuItem_Click(object sender, EventArgs e)
        {
            ScpiStripMenuItem.Checked = false;
            HexStripMenuItem.Checked = true;
            convention = Convention.HEX;
            SavePara();
        }
        /// <summary>
        /// Reapplies localized resources, using the current UI culture, to the form and to the
        /// direct children of each listed container. It then does the same for the top-level menu
        /// items, the status items and the communication submenu. The grid's column headers are set
        /// by hand afterwards.
        /// </summary>
        private void ApplyResource()
        {

            Control ctrl;
            ToolStripMenuItem toolStripMenuItem;
            foreach (var child in this.Controls)
            {
                ctrl = (Control)child;
                res.ApplyResources(ctrl, ctrl.Name);
            }
            foreach (var child in Main.Controls)
            {
                ctrl = (Control)child;
                res.ApplyResources(ctrl, ctrl.Name);
            }
            foreach (var child in Prog.Controls)
            {
                ctrl = (Control)child;
                res.ApplyResources(ctrl, ctrl.Name);
            }
            foreach (var child in Tab1.Controls)
            {
                ctrl = (Control)child;
                res.ApplyResources(ctrl, ctrl.Name);
            }
            foreach (var child in groupBox3.Controls)
            {
                ctrl = (Control)child;
                res.ApplyResources(ctrl, ctrl.Name);
            }
            foreach (var child in groupBox4.Controls)
            {
                ctrl = (Control)child;
                res.ApplyResources(ctrl, ctrl.Name);
            }
            foreach (var child in groupBox5.Controls)
            {
                ctrl = (Control)child;
                res.ApplyResources(ctrl, ctrl.Name);
            }
            foreach (var child in groupBox6.Controls)
            {
                ctrl = (Control)child;
                res.ApplyResources(ctrl, ctrl.Name);
            }
            foreach (var child in groupBox7.Controls)
            {
                ctrl = (Control)child;
                res.ApplyResources(ctrl, ctrl.Name);
            }
            
            foreach (var child in MainMenuStrip.Items)
            {
                toolStripMenuItem = (ToolStripMenuItem)child;
                res.ApplyResources(toolStripMenuItem, toolStripMenuItem.Name);
            }
            foreach (ToolStripItem toolStripItem in statusStrip1.Items)
            {
                res.ApplyResources(toolStripItem, toolStripItem.Name);
            }
            foreach (var child in 通讯设置ToolStripMenuItem.DropDownItems)
            {
                toolStripMenuItem = (ToolStripMenuItem)child;
                res.ApplyResources(toolStripMenuItem, toolStripMenuItem.Name);
            }
            ResumeLayout(false);
            PerformLayout();

            res.ApplyResources(this, "$this");
            // The timer and the port's receive handler reach the form through Invoke, which runs
            // them under their own thread's culture, so the chosen one is made theirs too.
            CultureInfo.DefaultThreadCurrentUICulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
            if (language == Language.English)
            {
                dataGridView1.Columns["Column1"].HeaderText = "Voltage(V)";
                dataGridView1.Columns["Column2"].HeaderText = "Current(A)";
                dataGridView1.Columns["Column3"].HeaderText = "Time(S)";
            }
            else if (language == Language.简体中文)
            {
                dataGridView1.Columns["Column1"].HeaderText = "电压(V)";
                dataGridView1.Columns["Column2"].HeaderText = "电流(A)";
                dataGridView1.Columns["Column3"].HeaderText = "时间(S)";
            }
            else if (language == Language.繁体中文)
            {
                dataGridView1.Columns["Column1"].HeaderText = "電壓(V)";
                dataGridView1.Columns["Column2"].HeaderText = "電流(A)";
                dataGridView1.Columns["Column3"].HeaderText = "時間(S)";
            }
        }

        /// <summary>
        /// Saves before applying, so the ini file records the choice even if applying resources
        /// throws.
        /// </summary>
        private void 中文ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EnglishToolStripMenuItem.Checked = false;
            简体中文ToolStripMenuItem.Checked = true;
            繁体中文ToolStripMenuItem.Checked = false;
            language = Language.简体中文;
            SavePara();
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("zh-CHS");
            ApplyResource();
        }

        private void EnglishToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EnglishToolStripMenuItem.Checked = true;
            简体中文ToolStripMenuItem.Checked = false;
            繁体中文ToolStripMenuItem.Checked = false;
            language = Language.English;
            SavePara();
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
            ApplyResource();
        }

        private void 繁体中文ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EnglishToolStripMenuItem.Checked = false;
            简体中文ToolStripMenuItem.Checked = false;
            繁体中文ToolStripMenuItem.Checked = true;
            language = Language.繁体中文;
            SavePara();
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("zh-CHT");
            ApplyResource();
        }

        private void 参数设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ComSet set = new ComSet();
            set.Show();
        }

        private void VcurveSelect_CheckedChanged(object sender, EventArgs e)
        {
            VuserChart.Vselect = VcurveSelect.Checked;
        }

        private void IcurveSelect_CheckedChanged(object sender, EventArgs e)
        {
            VuserChart.Iselect = IcurveSelect.Checked;
        }

        /// <summary>
        /// Starts chart collection. The table and counters are reset together, and automatic
        /// reading is turned on, so every tick brings new readings for display to plot. Export
        /// stays disabled until collection stops.
        /// </summary>
        private void button2_Click_1(object sender, EventArgs e)
        {
            if (CommIsOk)
            {
                VuserChart.dt.Clear();
                VuserChart.Time_Count = 0;
                VuserChart.Dec = 0;
                StartCellect = true;
                button2.Enabled = false;
                button5.Enabled = true;
                button4.Enabled = false;
                cbAutotest.Checked = true;

            }
            else
            {
                MessageBox.Show(res.GetString("ComError"), res.GetString("ErrorString"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void button4_Click(object sender, EventArgs e)
        {
            // Hands the collected chart table to ToExcel for export.
            ToExcel toExcel = new ToExcel();
            toExcel.DataTableToExcel(VuserChart.dt);
        }

        /// <summary>
        /// Stops collection and automatic reading, and enables start and export again.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            StartCellect = false;
            button2.Enabled = true;
            button5.Enabled = false;
            button4.Enabled = true;
            cbAutotest.Checked = false;

        }

        /// <summary>
        /// Wired to Click on both output buttons, so only user clicks queue an output change.
        /// Setting Checked from code, as the reply handlers do, raises no Click.
        /// </summary>
        private void OutPutRb_ON_CheckedChanged(object sender, EventArgs e)
        {
            runstate = RunState.SET_OUTPUT;
        }


        /// <summary>
        /// Appends whole numbers from 0 up to below addss as text items; 32.5 gives "0" to "32".
        /// </summary>
        private void ComboboxAddItem(ComboBox ob, double addss)
        {
            for (double i = 0; i < addss; i++)
            {
                ob.Items.Add(i.ToString());
            }

        }
        /// <summary>
        /// Sets the limits for a recognized model and rescales the sliders and drop-down lists. An
        /// unrecognized model keeps the previous limits, which are zero before any match. With a
        /// 32.5 V limit, the voltage slider gets a maximum of 3250, in steps of 10 mV.
        /// </summary>
        private void SetModelPara()
        {
            if (modeinfo.strMode == "TPR32-5A")
            {
                ch1MaxValue.V = 32.5f;
                ch1MaxValue.I = 5.1f;
                ch1MaxValue.OVP = 33f;
                ch1MaxValue.OCP = 5.15f;
            }
            if (modeinfo.strMode == "TPR75-2A")
            {
                ch1MaxValue.V = 75.5f;
                ch1MaxValue.I = 2.1f;
                ch1MaxValue.OVP = 76;
                ch1MaxValue.OCP = 2.15f;
            }
            if (modeinfo.strMode == "TPS300P")
            {
                ch1MaxValue.V = 75.5f;
                ch1MaxValue.I = 10.5f;
                ch1MaxValue.OVP = 76;
                ch1MaxValue.OCP = 10.55f;
            }
            VtrackBar.Maximum = (int)(ch1MaxValue.V * 100);
            ItrackBar.Maximum = (int)(ch1MaxValue.I * 1000);
            OVPtrackBar.Maximum = (int)(ch1MaxValue.OVP * 100);
            OCPtrackBar.Maximum = (int)(ch1MaxValue.OCP * 1000);

            ComboboxAddItem(VcomboBox, ch1MaxValue.V);
            ComboboxAddItem(IcomboBox, ch1MaxValue.I);
            ComboboxAddItem(OVPcomboBox, ch1MaxValue.OVP);
            ComboboxAddItem(OCPcomboBox, ch1MaxValue.OCP);

        }



        private void cbKeylock_Click(object sender, EventArgs e)
        {
            // Queued rather than sent at once; the next tick sends the lock state.
            runstate = RunState.SET_LOCK;
        }

        private void btClsALRM_Click(object sender, EventArgs e)
        {
            runstate = RunState.CLS_AIRM;
        }

        /// <summary>
        /// Checks the program table, resets the step counters and turns the output on; setpoints
        /// then change one tick at a time in setupProgramPower. In binary mode the buttons change
        /// even if the frame could not be sent, while SCPI mode restores them on failure.
        /// </summary>
        private void RunStart_Click(object sender, EventArgs e)
        {
            byte mask = 1;
            if (testData(dataGridView1))
            {
                CH1Start = true;
                CH1CountS = 0;
                CH1CountGroup = 0;
                CH1CountRepeat = 0;
                Thread.Sleep(100);
                if (convention == Convention.HEX)
                {
                    TxBuf[14] |= (byte)(mask << 7);
                    TxBuf[1] = 1;
                    SendData();

                    RunStart.Enabled = false;
                    RunStop.Enabled = true;
                    OutPutRb_ON.Checked = true;
                }
                else
                {
                    if (SendDataStr("OUTPUT 1 \r\n"))
                    {
                        RunStart.Enabled = false;
                        RunStop.Enabled = true;

                        OutPutRb_ON.Checked = true;
                    }
                    else
                    {
                        RunStart.Enabled = true;
                        RunStop.Enabled = false;
                    }

                }
            }
            else MessageBox.Show(res.GetString("ParaError"), res.GetString("ErrorString"), MessageBoxButtons.OK, MessageBoxIcon.Error);

        }
        /// <summary>
        /// Checks every row except the last, which the grid keeps for new entries. Voltage and
        /// current must not exceed ch1MaxValue, and the time column must not be negative. An empty
        /// or non-numeric cell throws and counts as invalid; the first bad cell is selected and
        /// false returned. Before a model is known the limits are zero, so any positive voltage
        /// fails.
        /// </summary>
        public bool testData(DataGridView dataGridView)
        {
            float[] Maxv = { ch1MaxValue.V, ch1MaxValue.I };
            for (int i = 0; i < dataGridView.RowCount - 1; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    try
                    {
                        if (j < 2)
                        {
                            if (Convert.ToDouble(dataGridView.Rows[i].Cells[j].Value.ToString()) > Maxv[j])
                            {
                                dataGridView.CurrentCell = dataGridView.Rows[i].Cells[j];
                                return false;
                            }
                        }
                        else
                        {
                            if (Convert.ToDouble(dataGridView.Rows[i].Cells[j].Value.ToString()) < 0)
                            {
                                dataGridView.CurrentCell = dataGridView.Rows[i].Cells[j];
                                return false;
                            }
                        }

                    }
                    catch
                    {
                        dataGridView.CurrentCell = dataGridView.Rows[i].Cells[j];
                        return false;
                    }

                }
            }
            return true;
        }
        /// <summary>
        /// Runs once per tick, holding each table row for as many ticks as its time column. The
        /// setpoints are sent on the first tick of a row, and CH1CountS then counts up to the time.
        /// With a time of 3, the row is sent at count 0 and the table moves on after the third
        /// tick. A time of 0 still lasts one tick.
        /// </summary>
        public void setupProgramPower(DataGridView dataGridView)
        {

            if (CH1Start)
            {
                if (CH1CountGroup < dataGridView.RowCount - 1)
                {
                    ch1SetValue.V = (float)Convert.ToDouble(dataGridView.Rows[CH1CountGroup].Cells[0].Value.ToString());
                    ch1SetValue.I = (float)Convert.ToDouble(dataGridView.Rows[CH1CountGroup].Cells[1].Value.ToString());
                    if (CH1CountS == 0)
                    {
                        if (convention == Convention.HEX)
                        {
                            byte i;
                            byte mask = 1;

                            UInt16 cksum = 0;
                            TxBuf[0] = 0xAA;
                            TxBuf[1] = 1;
                            // Setpoints come from the table row, while OVP, OCP, lock and wiring
                            // flags come from the controls, as in SendData. 5 V gives 500, so
                            // bytes 2 and 3 are 1 and 244.
                            TxBuf[2] = (byte)((ch1SetValue.V * 100) / 256);
                            TxBuf[3] = (byte)((ch1SetValue.V * 100) % 256);
                            TxBuf[4] = (byte)(ch1SetValue.I * 1000 / 256);
                            TxBuf[5] = (byte)(ch1SetValue.I * 1000 % 256);
                            TxBuf[6] = (byte)((StringToHex(OVPcomboBox.Text) / 10) / 256);
                            TxBuf[7] = (byte)((StringToHex(OVPcomboBox.Text) / 10) % 256);
                            TxBuf[8] = (byte)((StringToHex(OCPcomboBox.Text)) / 256);
                            TxBuf[9] = (byte)((StringToHex(OCPcomboBox.Text)) % 256);
                            if (cbKeylock.Checked) TxBuf[14] |= mask; else TxBuf[14] &= (byte)~mask;
                            if (rBInde.Checked) TxBuf[14] |= (byte)(mask << 6); else TxBuf[14] &= (byte)~(mask << 6);
                            if (rBSer.Checked) TxBuf[14] |= (byte)(mask << 5); else TxBuf[14] &= (byte)~(mask << 5);
                            if (rBPar.Checked) TxBuf[14] |= (byte)(mask << 4); else TxBuf[14] &= (byte)~(mask << 4);
                            if (rBAll.Checked) TxBuf[14] |= (byte)(mask << 3); else TxBuf[14] &= (byte)~(mask << 3);

                            for (i = 0; i < 16; i++)
                            {
                                cksum += TxBuf[i];
                            }
                            TxBuf[16] = (byte)(cksum / 256);
                            TxBuf[17] = (byte)(cksum % 256);

                            if (SendData(TxBuf) == true)
                            {
                                CmdTextBox.AppendText(System.DateTime.Now.ToString("HH:mm:ss"));
                                CmdTextBox.AppendText(res.GetString("SendString"));
                                StringBuilder sb = new StringBuilder();
                                for (i = 0; i < 18; i++)
                                {
                                    sb.AppendFormat("{0:x2} ", TxBuf[i]);
                                }
                                CmdTextBox.AppendText(sb.ToString().ToUpper());
                                CmdTextBox.AppendText("\r\n");
                            }
                        }
                        else
                        {
                            SendDataStr("VOLT " + ch1SetValue.V.ToString("f2") + "\r\n");
                            Thread.Sleep(200);
                            SendDataStr("CURR " + ch1SetValue.I.ToString("f2") + "\r\n");
                        }
                    }
                    if (++CH1CountS >= Convert.ToInt16(dataGridView1.Rows[CH1CountGroup].Cells[2].Value.ToString()))
                    {
                        CH1CountS = 0;
                        CH1CountGroup++;
                    }
                }
                else
                {
                    // After the last row, one tick is spent only wrapping back to row 0. With
                    // comboBox1 text "X" the table repeats forever; otherwise passes are counted,
                    // and the run stops after that many.
                    CH1CountGroup = 0;
                    if (comboBox1.Text == "X")
                    {

                    }
                    else
                    {
                        if (++CH1CountRepeat >= Convert.ToInt16(comboBox1.Text))
                        {
                            StopRun();

                        }
                    }

                }
            }
        }

        /// <summary>
        /// Ends the program and turns the output off, clearing bit 7 in binary mode. The button
        /// states are restored whether or not the command was sent.
        /// </summary>
        private void StopRun()
        {
            byte mask = 1;
            CH1Start = false;
            CH1CountRepeat = 0;
            Thread.Sleep(100);
            if (convention == Convention.HEX)
            {
                TxBuf[14] &= (byte)~(mask << 7);
                TxBuf[1] = 1;
                SendData();
            }
            else SendDataStr("OUTPUT 0 \r\n");
            OutPutRb_OFF.Checked = true;
            RunStart.Enabled = true;
            RunStop.Enabled = false;

        }
        private void RunStop_Click(object sender, EventArgs e)
        {
            StopRun();
        }

        private void MAIN_Form_Load(object sender, EventArgs e)
        {
            
        }

        private void MAIN_Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Ends the whole process, so the timer cannot tick into a closed form.
            Environment.Exit(0);
        }

        /// <summary>
        /// Wired to Click on all four wiring-mode buttons. It sends a full control frame at once
        /// rather than queueing through runstate.
        /// </summary>
        private void rBInde_CheckedChanged(object sender, EventArgs e)
        {            
            TxBuf[1] = 1;
            SendData();
        }

        private void button1_Click_1(object sender, EventArgs e)
        {
            CmdTextBox.Clear();
        }
    }
}
