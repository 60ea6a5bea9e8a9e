/*
 * Checks what a second App start keeps from the first: the protocol menu choice, the mode radio
 * buttons and the key lock. Also checks that the port dialog lists the device port and keeps a
 * chosen port and baud rate within one run. Open and Combo are shared helpers, and LanguageTests
 * uses Open as well. Each pair of App instances runs one after the other, and the first is
 * disposed before the second is built.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SolbeVik.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void ProtocolChoiceIsInForceAtTheNextStart()
        {
            // With the file gone, the first App starts without stored choices, so HEX being in
            // force afterwards can only come from the click.
            File.Delete("beldebex.ini");
            using (var app = new App())
                Ui.Run(() => app.Get<ToolStripMenuItem>("HexStripMenuItem").PerformClick());
            using (var app = new App())
            {
                Assert.True(Ui.Run(() => app.Get<ToolStripMenuItem>("HexStripMenuItem").Checked));
                Assert.False(Ui.Run(() => app.Get<ToolStripMenuItem>("ScpiStripMenuItem").Checked));
                // convention is a static member of MAIN_Form, so it is read directly rather than
                // through a control.
                Assert.Equal(MAIN_Form.Convention.HEX, MAIN_Form.convention);
            }
        }

        [Fact]
        public void ModeAndKeyLockAreRestoredAtTheNextStart()
        {
            using (var app = new App(hex: false))
                Ui.Run(() =>
                {
                    app.Get<RadioButton>("rBPar").Checked = true;
                    app.Get<CheckBox>("cbKeylock").Checked = false;
                    app.Get<ToolStripMenuItem>("ScpiStripMenuItem").PerformClick();
                });
            // This first call discards boxes gathered so far, so the Assert.Empty below covers
            // only the second start.
            Ui.TakeBoxes();
            using (var app = new App())
            {
                // Restoring a mode sends nothing, so no closed-port error shows at the start.
                Assert.Empty(Ui.TakeBoxes());
                Assert.True(Ui.Run(() => app.Get<RadioButton>("rBPar").Checked));
                Assert.False(Ui.Run(() => app.Get<RadioButton>("rBInde").Checked));
                Assert.False(Ui.Run(() => app.Get<CheckBox>("cbKeylock").Checked));
            }
        }

        [Fact]
        public void PortDialogListsPortsAndKeepsTheChoice()
        {
            using (new Device())
            using (var app = new App(hex: false))
            {
                ComSet dialog = Open(app);
                Ui.Run(() =>
                {
                    // The port list holds /dev/ttyUSB0 only while the Device is present, and the
                    // baud list offers 9600.
                    Assert.Contains("/dev/ttyUSB0", Combo(dialog, "cbProt").Items.Cast<string>());
                    Assert.Contains("9600", Combo(dialog, "cbBaud").Items.Cast<string>());
                    Combo(dialog, "cbProt").Text = "/dev/ttyUSB0";
                    Combo(dialog, "cbBaud").Text = "19200";
                    ((Button)Ui.Field(dialog, "btnOK")).PerformClick();
                });
                // Clicking OK must dispose the dialog. Reopening it then shows whether the port
                // and the 19200 rate were kept.
                Assert.True(Ui.Run(() => dialog.IsDisposed));
                dialog = Open(app);
                Assert.Equal("/dev/ttyUSB0", Ui.Run(() => Combo(dialog, "cbProt").Text));
                Assert.Equal("19200", Ui.Run(() => Combo(dialog, "cbBaud").Text));
                Ui.Run(() => dialog.Dispose());
            }
        }

        /// <summary>
        /// Clicks the menu item on the UI side and returns the newest open ComSet, since Last picks
        /// the final match. If no ComSet is open, Last throws InvalidOperationException. The caller
        /// must dispose the dialog it gets back.
        /// </summary>
        internal static ComSet Open(App app)
        {
            return Ui.Run(() =>
            {
                app.Get<ToolStripMenuItem>("参数设置ToolStripMenuItem").PerformClick();
                return Application.OpenForms.OfType<ComSet>().Last();
            });
        }

        /// <summary>
        /// Reads the named dialog field and casts it, so a field that is not a ComboBox throws
        /// InvalidCastException.
        /// </summary>
        internal static ComboBox Combo(ComSet dialog, string name) { return (ComboBox)Ui.Field(dialog, name); }
    }
}
