using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace SolbeVik.Tests
{
    /// <summary>Each job in the HEX protocol against the power-supply stand-in.</summary>
    public class HexTests
    {
        [Fact]
        public void ConnectsAtStartAndKeepsThePort()
        {
            using (new Device())
            using (var app = new App(hex: true).Connected())
            {
                // The tick that connects shows Connected before the info reply is handled; the
                // model shows from the next tick on.
                Ui.Wait(() => app.Text("LabComStatus") == "Connected" && !string.IsNullOrEmpty(app.Text("LabMode")));
                Assert.Equal("TPR32-5A", app.Text("LabMode"));
                Assert.Equal("1.02", app.Text("LabVer"));
                Assert.Equal("/dev/ttyUSB0", MAIN_Form.serialPort1.PortName);
                Assert.True(MAIN_Form.serialPort1.IsOpen);
                Assert.Equal("33.00", app.Text("OVPcomboBox"));
            }
        }

        [Fact]
        public void OnlyAFrameWithAGoodChecksumIsDecoded()
        {
            using (var device = new Device())
            using (var app = new App(hex: true).Connected())
            {
                // An info frame for model code 1, the TPR75-2A, first with a bad checksum.
                const string frame = "AA 00 01 01 14 00 00 00 00 00 00 00 00 00 00 00 ";
                app.AfterReply();
                // Ending in 00 00, the frame is logged, yet the model must stay TPR32-5A.
                device.Send(frame + "00 00");
                Ui.Wait(() => app.Log.Contains(frame + "00 00"));
                Assert.Equal("TPR32-5A", Ui.Run(() => app.Form.modeinfo.strMode));
                // The same frame ending in C0 is accepted, and the new model shows.
                device.Send(frame + "00 C0");
                Ui.Wait(() => app.Text("LabMode") == "TPR75-2A");
                // The voltage track bar counts hundredths of a volt (1000 gives V=10.00 in the
                // settings test), so 7550 is a 75.50 V range for the new model.
                Assert.Equal(7550, Ui.Run(() => app.Get<TrackBar>("VtrackBar").Maximum));
            }
        }

        [Fact]
        public void SettingsReachTheDeviceAndAreReadBack()
        {
            using (var device = new Device())
            using (var app = new App(hex: true).Connected())
            {
                Ui.Run(() =>
                {
                    app.Get<ComboBox>("VcomboBox").Text = "12.5";
                    app.Get<ComboBox>("IcomboBox").Text = "1.2";
                    app.Get<ComboBox>("OVPcomboBox").Text = "20";
                    app.Get<ComboBox>("OCPcomboBox").Text = "2";
                });
                device.WaitFor("V=12.50 I=1.200 OVP=20.00 OCP=2.000");
                Ui.Run(() => app.Get<TrackBar>("VtrackBar").Value = 1000);
                // Setting Value raises no Scroll event, so the scroll a user would make is raised
                // through OnScroll.
                Ui.Click(app.Get<TrackBar>("VtrackBar"), "OnScroll");
                device.WaitFor("V=10.00 I=1.200");
                app.AfterReply().Click("OutPutRb_ON");
                device.WaitFor("out=1");
                // 10 V across the stand-in's 10 ohm load draws 1 A, under the 1.2 A limit.
                Ui.Wait(() => app.Text("lbRvoltage") == "10.00" && app.Text("lbRcurrent") == "1.000");
            }
        }

        [Fact]
        public void OutputLockAlarmAndModeSetTheirBits()
        {
            using (var device = new Device())
            using (var app = new App(hex: true).Connected())
            {
                app.Click("cbKeylock");
                // The trailing space ends the value, so only this exact flags value matches.
                device.WaitFor("flags=0x40 ");
                app.Click("rBSer");
                device.WaitFor("flags=0x20 ");
                app.AfterReply().Click("OutPutRb_ON");
                // 0xA0 is the 0x20 from series mode plus 0x80 once the output is on.
                device.WaitFor("flags=0xA0 out=1");
                app.Click("btClsALRM");
                // Clearing the alarm turns the output off; the flags lose 0x80 and read 0x22.
                device.WaitFor("flags=0x22 out=0");
            }
        }

        [Fact]
        public void CommandLogShowsFramesAndClears()
        {
            using (new Device())
            using (var app = new App(hex: true).Connected())
            {
                Assert.Contains(" Send: AA 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 AA", app.Log);
                Assert.Contains(" Receive: AA 01 ", app.Log);
                Assert.Equal("", Ui.Run(() =>
                {
                    // The button is clicked and the log is read in one call on the UI thread, with
                    // no other message handled in between.
                    app.Get<Button>("button3").PerformClick();
                    return app.Get<TextBox>("CmdTextBox").Text;
                }));
            }
        }

        [Fact]
        public void PortDialogReopensThePortAndTheLinkComesBack()
        {
            using (var device = new Device())
            using (var app = new App(hex: true).Connected())
            {
                ComSet dialog = SettingsTests.Open(app);
                // Closed just after a reply, so no stale reply waits when the port reopens.
                app.AfterReply();
                // A click on the port box closes the port, and the link status drops to
                // Disconnected.
                Ui.Click(Ui.Field(dialog, "cbProt"));
                Assert.False(MAIN_Form.serialPort1.IsOpen);
                Ui.Wait(() => app.Text("LabComStatus") == "Disconnected");
                // Clears the boxes shown so far, so that only boxes from reopening are checked.
                Ui.TakeBoxes();
                Ui.Run(() =>
                {
                    SettingsTests.Combo(dialog, "cbProt").Text = "/dev/ttyUSB0";
                    SettingsTests.Combo(dialog, "cbBaud").Text = "9600";
                    ((Button)Ui.Field(dialog, "OpenBtn")).PerformClick();
                });
                Assert.Empty(Ui.TakeBoxes());
                Assert.Equal("Close", Ui.Run(() => ((Button)Ui.Field(dialog, "OpenBtn")).Text));
                Assert.True(MAIN_Form.serialPort1.IsOpen);
                // Counts the ReadInfo queries so far; a later one shows the program queried the
                // device again after the reopen.
                int queries = device.Lines.Count(l => l == "HEX ReadInfo");
                app.Set("VcomboBox", "7.5");
                Ui.Wait(() => device.Lines.Count(l => l == "HEX ReadInfo") > queries && app.Text("LabComStatus") == "Connected");
                app.Set("VcomboBox", "6.5");
                device.WaitFor("V=6.50");
                // The dialog is a form of the UI thread, so it is disposed there.
                Ui.Run(() => dialog.Dispose());
            }
        }

        [Fact]
        public void RecordingAddsARowEachSecondUntilStopped()
        {
            using (var device = new Device())
            using (var app = new App(hex: true).Connected())
            {
                app.Set("VcomboBox", "5");
                app.Set("IcomboBox", "1");
                device.WaitFor("V=5.00 I=1.000");
                app.AfterReply().Click("OutPutRb_ON");
                Ui.Wait(() => app.Text("lbRvoltage") == "5.00");
                var chart = app.Form.VuserChart;
                // The bitmap before recording is kept, so a different one afterwards shows the
                // chart was redrawn.
                object before = Ui.Run(() => chart.chartBmp);
                app.Click("button2");
                Ui.Wait(() => chart.dt.Rows.Count >= 3);
                Assert.NotSame(before, Ui.Run(() => chart.chartBmp));
                Assert.Equal(5.0, Ui.Run(() => (double)chart.dt.Rows[2]["Voltage"]));
                Assert.Equal(0.5, Ui.Run(() => (double)chart.dt.Rows[2]["Current"]));
                app.Click("VcurveSelect");
                Assert.False(Ui.Run(() => chart.Vselect));
                app.Click("IcurveSelect");
                Assert.False(Ui.Run(() => chart.Iselect));
                app.Click("button5");
                int rows = Ui.Run(() => chart.dt.Rows.Count);
                // 2.5 s spans two one-second periods, so a recording still running would have
                // added rows.
                System.Threading.Thread.Sleep(2500);
                Assert.Equal(rows, Ui.Run(() => chart.dt.Rows.Count));
            }
        }

        [Fact]
        public void StepProgramSendsEachRowAndEndsWithOutputOff()
        {
            using (var device = new Device())
            using (var app = new App(hex: true).Connected())
            {
                // Two rows run once: 5 V, then 8 V, both at 1 A.
                Program(app, "1", new[] { "5", "1", "1" }, new[] { "8", "1", "2" });
                app.Click("RunStart");
                Ui.Wait(() => app.Get<Button>("RunStart").Enabled);
                string[] lines = device.Lines;
                // Each row must reach the device with the output on, and the 5 V row must come
                // first.
                int first = Array.FindIndex(lines, l => l.Contains("V=5.00 I=1.000") && l.Contains("out=1"));
                int second = Array.FindIndex(lines, l => l.Contains("V=8.00 I=1.000") && l.Contains("out=1"));
                Assert.InRange(first, 0, second - 1);
                // The program ends by turning the output off.
                Assert.Contains("out=0", lines.Last());
                Assert.True(Ui.Run(() => app.Get<RadioButton>("OutPutRb_OFF").Checked));
            }
        }

        [Fact]
        public void StepProgramRepeatsForeverUntilStopped()
        {
            using (var device = new Device())
            using (var app = new App(hex: true).Connected())
            {
                // X as the repeat count makes the program run until it is stopped.
                Program(app, "X", new[] { "6", "1", "1" });
                app.Click("RunStart");
                // Three lines at 6 V show that the single row was sent repeatedly.
                Ui.Wait(() => device.Lines.Count(l => l.Contains("V=6.00")) >= 3);
                Assert.False(Ui.Run(() => app.Get<Button>("RunStart").Enabled));
                app.Click("RunStop");
                device.WaitFor("out=0");
                Assert.True(Ui.Run(() => app.Get<Button>("RunStart").Enabled));
            }
        }

        [Fact]
        public void StepProgramRejectsARowBeyondTheModelLimits()
        {
            using (new Device())
            using (var app = new App(hex: true).Connected())
            {
                // 40 V is beyond the connected TPR32-5A, so the run must be refused with a box.
                Program(app, "1", new[] { "40", "1", "1" });
                Ui.TakeBoxes();
                app.Click("RunStart");
                Assert.Contains("Error|A program row is out of range or not a number.", Ui.TakeBoxes());
                // CH1Start staying false shows the program did not start.
                Assert.False(app.Form.CH1Start);
            }
        }

        /// <summary>
        /// Adds each row to the step grid and sets the repeat count, all on the UI thread.
        /// </summary>
        internal static void Program(App app, string repeat, params string[][] rows)
        {
            Ui.Run(() =>
            {
                foreach (string[] row in rows) app.Get<DataGridView>("dataGridView1").Rows.Add(row);
                app.Get<ComboBox>("comboBox1").Text = repeat;
            });
        }
    }
}
