/*
 * Start-up tests with hex: false and no device. They check that the main window shows with English
 * texts, matching entry and slider TabIndex pairs and the comboBox1 list. They also check that the
 * support menu opens a Help window, and that recording with no connection shows the port error and
 * leaves button2 usable.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SolbeVik.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowShowsWithItsResources()
        {
            using (var app = new App(hex: false))
            {
                Assert.True(Ui.Run(() => app.Form.Visible));
                Assert.Equal("DC Power Supply Control", Ui.Run(() => app.Form.Text));
                Assert.Equal("Settings", app.Text("groupBox5"));
                Assert.Equal("Communication", app.Text("通讯设置ToolStripMenuItem"));
                // The slider and entry handlers find each other by TabIndex 1 to 4.
                string[] names = { "VcomboBox", "IcomboBox", "OVPcomboBox", "OCPcomboBox", "VtrackBar", "ItrackBar", "OVPtrackBar", "OCPtrackBar" };
                // The pairs line up by position: VcomboBox and VtrackBar both hold 1, and so on up
                // to the OCP pair at 4.
                Assert.Equal(new[] { 1, 2, 3, 4, 1, 2, 3, 4 }, names.Select(n => Ui.Run(() => app.Get<Control>(n).TabIndex)));
                // comboBox1 must hold exactly eleven items in this order, "X" first and then 1 to
                // 10.
                Assert.Equal(new[] { "X", "1", "2", "3", "4", "5", "6", "7", "8", "9", "10" },
                    Ui.Run(() => app.Get<ComboBox>("comboBox1").Items.Cast<string>().ToArray()));
            }
        }

        [Fact]
        public void SupportMenuOpensTheHelpWindow()
        {
            using (var app = new App(hex: false))
            {
                Help help = Ui.Run(() =>
                {
                    app.Get<ToolStripMenuItem>("技术咨询ToolStripMenuItem").PerformClick();
                    // Single throws unless exactly one Help window is open, so the click must open
                    // one and only one.
                    return Application.OpenForms.OfType<Help>().Single();
                });
                Assert.Equal("Technical support", Ui.Run(() => help.Text));
                Assert.Contains("technical support", Ui.Run(() => ((Control)Ui.Field(help, "label1")).Text));
                Ui.Run(() => help.Dispose());
            }
        }

        [Fact]
        public void RecordingWithoutAConnectionShowsTheError()
        {
            using (var app = new App(hex: false))
            {
                Ui.TakeBoxes();
                app.Click("button2");
                Assert.Contains("Error|The serial port is not open.", Ui.TakeBoxes());
                // Even after the failed start, button2 must remain enabled for another attempt.
                Assert.True(Ui.Run(() => app.Get<Button>("button2").Enabled));
            }
        }
    }
}
