/*
 * Runs the app with hex: false against a Device and checks the "SCPI ..." lines the device
 * reports. Connecting fills the model, version and limit boxes. Each entry box, the output button,
 * the key lock and the alarm clear send their own command. A one-step program runs, and its
 * readings reach the chart's data table.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SolbeVik.Tests
{
    /// <summary>Each job in the SCPI protocol, the one in force on a first start.</summary>
    public class ScpiTests
    {
        [Fact]
        public void ConnectsAtStartAndFillsTheEntryBoxes()
        {
            using (new Device())
            using (var app = new App(hex: false).Connected())
            {
                // The identity and limit labels are read only after the status shows Connected.
                Ui.Wait(() => app.Text("LabComStatus") == "Connected");
                Assert.Equal("TPR32-5A", app.Text("LabMode"));
                Assert.Equal("1.02", app.Text("LabVer"));
                Assert.Equal("33.00", app.Text("OVPcomboBox"));
                Assert.Equal("5.15", app.Text("OCPcomboBox"));
                // The model's limits set the slider ranges.
                Assert.Equal(3250, Ui.Run(() => app.Get<TrackBar>("VtrackBar").Maximum));
            }
        }

        [Fact]
        public void SettingsAreSentAndReadBack()
        {
            using (var device = new Device())
            using (var app = new App(hex: false).Connected())
            {
                // One setting goes out a tick.
                foreach (var entry in new[] { new[] { "VcomboBox", "12", "VOLT 12" }, new[] { "IcomboBox", "0.5", "CURR 0.5" },
                    new[] { "OVPcomboBox", "20", "VOLT:PROT:LEVel 20" }, new[] { "OCPcomboBox", "2", "CURR:PROT:LEVel 2" } })
                {
                    // Each entry holds the box name, the value typed into it and the command the
                    // device must then report, so the setting and its command are matched one pair
                    // at a time.
                    app.Set(entry[0], entry[1]);
                    device.WaitFor("SCPI " + entry[2]);
                }
                app.Click("OutPutRb_ON");
                device.WaitFor("SCPI Outp 1");
                // The read-back labels show the 12 and 0.5 set in the loop, with two and three
                // decimals.
                Ui.Wait(() => app.Text("lbRvoltage") == "12.00" && app.Text("lbRcurrent") == "0.500");
                app.Click("cbKeylock");
                device.WaitFor("SCPI SYSTem:KLOCk:0");
                app.Click("btClsALRM");
                device.WaitFor("SCPI OUTP:PROT:CLEa");
            }
        }

        [Fact]
        public void StepProgramAndRecordingRun()
        {
            using (var device = new Device())
            using (var app = new App(hex: false).Connected())
            {
                // One step of "5", "1", "2" is loaded, and its first two values come back as VOLT
                // 5.00 and CURR 1.00 between OUTPUT 1 and OUTPUT 0.
                HexTests.Program(app, "1", new[] { "5", "1", "2" });
                // button2 is clicked before RunStart, so recording is on while the step runs and
                // the chart table can gain a row with 5.0 in its Voltage column.
                app.Click("button2");
                app.Click("RunStart");
                device.WaitFor("SCPI OUTPUT 1");
                device.WaitFor("SCPI VOLT 5.00");
                device.WaitFor("SCPI CURR 1.00");
                device.WaitFor("SCPI OUTPUT 0");
                var chart = app.Form.VuserChart;
                Ui.Wait(() => chart.dt.Rows.Cast<System.Data.DataRow>().Any(r => (double)r["Voltage"] == 5.0));
                // After OUTPUT 0 the RunStart button must be enabled again for another run.
                Assert.True(Ui.Run(() => app.Get<Button>("RunStart").Enabled));
            }
        }
    }
}
