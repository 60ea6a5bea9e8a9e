/*
 * Draws a scrolling voltage and current line chart into a bitmap shown by a PictureBox that fills
 * the control. Samples come from the public DataTable dt, which plot reads but never writes. Each
 * plot call builds a fresh bitmap, draws up to 100 consecutive rows starting at offset Dec, then
 * lays a dotted grid over them with volts on the left, amperes on the right and sample numbers
 * below. The constructors and the resize handler call plot with fixed scale presets chosen by
 * disVorI.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace CA19303D11
{
    public class UserChart : UserControl
    {

        /// <summary>
        /// Holds two ushort values; the only instance here is the private field scales, created as
        /// (10, 10).
        /// </summary>
        public struct ScaleX
        {
            public ScaleX(ushort i, ushort j)
            {
                vertical = i;
                transverse = j;

            }
            public ushort vertical;
            public ushort transverse;
        }

        private PictureBox pictureBox1;
        private System.ComponentModel.IContainer components = null;
        public Bitmap chartBmp;
        public float maxV;
        public float maxI;
        /// <summary>
        /// The working point and previous point of the plot loop; after a plot they keep the last
        /// point drawn.
        /// </summary>
        public int X_Value = 0, X_Value_Last = 0;
        public double Y_Volt = 0, Y_Volt_Last = 0, Y2_Volt = 0, Y2_Volt_Last = 0;
        public double Y_Curr = 0, Y_Curr_Last = 0;
        public int Time_Count = 0;
        public double V_Value = 0;
        public double I_Value = 0;
        /// <summary>
        /// Row offset of the first sample drawn, also added to the time-axis labels; nothing in
        /// this class lowers it again.
        /// </summary>
        public int Dec = 0;
        //串口接收到的数据表格
        public DataTable dt = new DataTable();
        /// <summary>
        /// "V" selects 0–80 V in steps of 20; any other value selects 0–6 V in steps of 1; both use
        /// 0–10 A on the right.
        /// </summary>
        public string disVorI = "V";
        private ScaleX scales = new ScaleX(10, 10);
        public bool Vselect = true;
        public bool Iselect = true;
        public UserChart()
        {
            InitializeComponent();
            DataTable_Init();
            this.BackgroundImage = (Image)chartBmp;
            plot("", 0, 100, 10, 100, 10, 10, 0);
        }
        /// <summary>
        /// Adds the columns plot reads by name; a second call on the same table throws because the
        /// names already exist.
        /// </summary>
        public void DataTable_Init()
        {
            dt.Columns.Add("Time", typeof(int));
            dt.Columns.Add("Voltage", typeof(double));
            dt.Columns.Add("Current", typeof(double));
        }
        public UserChart(string str)
        {
            InitializeComponent();
            DataTable_Init();
            this.BackgroundImage = (Image)chartBmp;
           disVorI=str;
            if(str=="V")
            plot("", 0, 100, 10, 80, 10, 20, 0);
           else
            plot("", 0, 100, 10, 6, 10, 1, 0);
        }
        protected override void Dispose(bool disposing)
        {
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
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(500, 311);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // UserChart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.pictureBox1);
            this.Name = "UserChart";
            this.Size = new System.Drawing.Size(500, 311);
            this.SizeChanged += new System.EventHandler(this.UserChart_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary> 
        /// 重绘波形图 startPoint 开始点的坐标 fullTime：横座标范围实际表示时间 scaleWidth：横座标刻度表示时间 fullVoltage：纵坐标范围实际表示电压值 fullCurrent：右侧纵坐标范围实际表示电流值 scaleHeight：纵坐标刻度表示电压大小
        /// </summary>

        public void plot(string str, int startPoint, float fullTime, float scaleWidth, float fullVoltage, float fullCurrent, float scaleHeight, int x)
        {
            //初始化Graphics类和笔刷
            System.Drawing.Graphics graphicsObj;

            Pen kPen = new Pen(Color.Gray, 1);
            System.Drawing.Pen VPen = new System.Drawing.Pen(System.Drawing.Color.Blue, 2);//电压画笔
            System.Drawing.Pen IPen = new System.Drawing.Pen(System.Drawing.Color.Red, 2);//电流画笔
            Pen zPen = new Pen(Color.Green, 2);//阻值画笔
            System.Drawing.Font fnt = new System.Drawing.Font("宋体", 9, System.Drawing.FontStyle.Regular);
            // A new bitmap the size of the control is made on every call, so the control needs a
            // non-zero width and height.
            chartBmp = new System.Drawing.Bitmap(this.Width, this.Height);
            graphicsObj = Graphics.FromImage(chartBmp);
            kPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            //清除整个绘图面运并填充为黑色
            graphicsObj.Clear(Color.Black);
            //添加纵坐标和横坐标的标题
            graphicsObj.DrawString("(V)", fnt, Brushes.White, new System.Drawing.Point(30, 10));
            graphicsObj.DrawString("(A)", fnt, Brushes.White, new System.Drawing.Point(chartBmp.Width - 50, 10));
            graphicsObj.DrawString("S", fnt, Brushes.White, new System.Drawing.Point(chartBmp.Width - 15, chartBmp.Height - 15));
            // The previous image is disposed, but for the first one, which the constructor also
            // made the control's background.
            if (pictureBox1.Image != null && pictureBox1.Image != BackgroundImage) pictureBox1.Image.Dispose();
            pictureBox1.Image = chartBmp;
       //跟踪显示
            int Line_Heigth = chartBmp.Height - 40;
            // Zero sits at Line_Heigth, 40 px above the bottom, with 70 px of height kept for
            // margins: at 500×311 the V preset gives 241/80 ≈ 3.01 px per volt, and 100 samples
            // take 430/100 = 4.3 px each.
            float Voltage_Heigth=(float)((chartBmp.Height - 70) / fullVoltage);
            float Time_Width=(float)((chartBmp.Width - 70) / fullTime);
            float Current_Heigth=(float)((chartBmp.Height - 70) / fullCurrent);
          
            #region 画电压、电流折线图
            if (Vselect || Iselect)
            { 
              
                // With Time_Count 150, Dec becomes 52 and rows 52 to 151 are drawn.
                if (Time_Count > 98)//当记录的点超过98时，进行滑动
                            Dec = Time_Count - 98;
                        // A missing row or a value that cannot convert to double, such as DBNull,
                        // throws inside the try and that point is skipped.
                        for (int i = 0; i < 100; i++)
                        {
                          X_Value = i;                       
                            try
                            {
                                Y_Volt = (System.Convert.ToDouble(dt.Rows[i + Dec]["Voltage"]));
                                Y_Curr = (System.Convert.ToDouble(dt.Rows[i + Dec]["Current"]));
                                //将显示的点的值记录
                                if (i == 0)
                                {
                                    // The first point becomes its own previous point, so the trace
                                    // does not join a point left from the last plot.
                                    Y_Volt_Last = Y_Volt;
                                    X_Value_Last = X_Value;
                                    Y_Curr_Last = Y_Curr;
                                }
                                if (Vselect)
                                {
                                    graphicsObj.DrawLine(VPen, new Point(40 + (int)(X_Value_Last * Time_Width), Line_Heigth - (int)(Y_Volt_Last * Voltage_Heigth)), new Point(40 + (int)(X_Value * Time_Width), Line_Heigth - (int)(Y_Volt * Voltage_Heigth)));
                                }
                                if (Iselect )
                                {
                                    graphicsObj.DrawLine(IPen, new Point(40 + (int)(X_Value_Last * Time_Width), Line_Heigth - (int)(Y_Curr_Last * Current_Heigth)), new Point(40 +  (int)(X_Value * Time_Width), Line_Heigth - (int)(Y_Curr * Current_Heigth)));
                                }                              
                                // Only points read successfully become the previous point, so a
                                // skipped row is bridged by one longer segment.
                                X_Value_Last = X_Value;
                                Y_Volt_Last = Y_Volt;
                                Y_Curr_Last = Y_Curr;
                            }
                            catch
                            {
                            }
                        }
                    
            }
            #endregion
            #region 添加网格
           // Amperes per grid line, so both axes share the same lines: for the V preset,
           // 10/(80/20) = 2.5 A.
           float valRatio=fullCurrent/(fullVoltage/scaleHeight);
           // Draws fullVoltage/scaleHeight + 1 lines, e.g. 5 lines at 0 to 80 V, about 60 px apart
           // at height 311.
           for (int i = 0; i <=  (int)(fullVoltage / scaleHeight); i++)
            {
                graphicsObj.DrawLine(kPen, new Point(35, Line_Heigth -(int)((chartBmp.Height - 70) / (fullVoltage / scaleHeight) * i)), new Point(chartBmp.Width - 30, Line_Heigth - (int)((chartBmp.Height - 70) / (fullVoltage / scaleHeight) * i)));
                graphicsObj.DrawString((i * scaleHeight).ToString(), fnt, System.Drawing.Brushes.White, new System.Drawing.Point(15,Line_Heigth -  5 - (int)((chartBmp.Height - 70) / (fullVoltage / scaleHeight) * i)));
                graphicsObj.DrawString((i*valRatio).ToString(), fnt, System.Drawing.Brushes.White, new System.Drawing.Point(chartBmp.Width - 25, Line_Heigth - 5 - (int)((chartBmp.Height - 70) / (fullVoltage / scaleHeight) * i)));
            }
            for (int i = 0; i <=(int) (fullTime / scaleWidth); i++)
            {
                // fullTime/scaleWidth = 10 divisions gives 11 lines, (int)(425/10) = 42 px apart
                // at width 500.
                graphicsObj.DrawLine(kPen, new Point((int)((chartBmp.Width - 75) / (fullTime / scaleWidth)) * i+40, 25), new Point((int)((chartBmp.Width - 75) / (fullTime / scaleWidth)) * i+40, chartBmp.Height - 35));
                // With Dec 52 the first label reads 52.
                graphicsObj.DrawString((i * scaleWidth+Dec).ToString(), fnt, System.Drawing.Brushes.White, new System.Drawing.Point((int)((chartBmp.Width - 80) / (fullTime / scaleWidth)) * i+35, chartBmp.Height - 30));
            }
	        #endregion
        
            
            // The pens, font and Graphics are disposed; chartBmp stays alive as pictureBox1.Image
            // until the next plot replaces it.
            graphicsObj.Dispose();
            kPen.Dispose(); VPen.Dispose(); IPen.Dispose(); zPen.Dispose(); fnt.Dispose();

        }


        /// <summary>
        /// A control built with the default constructor has disVorI "V", so a resize switches it to
        /// the 0–80 V preset.
        /// </summary>
        private void UserChart_SizeChanged(object sender, EventArgs e)
        {
            if(disVorI=="V")
            plot("", 0, 100, 10, 80, 10, 20, 0);
           else
            plot("", 0, 100, 10, 6, 10, 1, 0);
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {

        }
        public virtual string Text0
        {
            get
            {
                return this.disVorI;
            }
            set
            {
                this.disVorI=value;
            }
        }
    }
}
