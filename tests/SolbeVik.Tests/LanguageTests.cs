/*
 * Drives the language menu items on a connected main form and checks that the title, group box,
 * menu, grid header, log and port dialog texts switch to the chosen language. A second App start
 * with no extra click then shows the choice was kept, and the remaining menu items relabel the
 * same controls again.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SolbeVik.Tests
{
    public class LanguageTests
    {
        [Fact]
        public void LanguageMenuRelabelsTheWindowsAndIsKept()
        {
            using (new Device())
            {
                using (var app = new App(hex: true).Connected())
                {
                    Ui.Run(() => app.Get<ToolStripMenuItem>("简体中文ToolStripMenuItem").PerformClick());
                    Assert.Equal("直流电源控制", Ui.Run(() => app.Form.Text));
                    Assert.Equal("设置", app.Text("groupBox5"));
                    Assert.Equal("主界面", app.Text("Main"));
                    Assert.Equal("参数设置", app.Text("参数设置ToolStripMenuItem"));
                    Assert.Equal("电压(V)", Ui.Run(() => app.Get<DataGridView>("dataGridView1").Columns[0].HeaderText));
                    // The log is polled until both a send and a receive entry appear, which shows
                    // the log labels follow the chosen language as well.
                    Ui.Wait(() => app.Log.Contains(" 发送: ") && app.Log.Contains(" 接收: "));
                    ComSet dialog = SettingsTests.Open(app);
                    Assert.Equal("通讯设置", Ui.Run(() => dialog.Text));
                    // The port is open, so the button offers to close it.
                    Assert.Equal("关闭", Ui.Run(() => ((Button)Ui.Field(dialog, "OpenBtn")).Text));
                    Ui.Run(() => dialog.Dispose());
                }
                // This second App is built only after the first one is disposed, so groupBox5
                // already reading 设置 can only come from the earlier choice.
                using (var app = new App())
                {
                    Assert.Equal("设置", app.Text("groupBox5"));
                    // Switching again on a running form relabels both groupBox5 and label24, and
                    // so does the English item afterwards.
                    Ui.Run(() => app.Get<ToolStripMenuItem>("繁体中文ToolStripMenuItem").PerformClick());
                    Assert.Equal("設定", app.Text("groupBox5"));
                    Assert.Equal("電壓", app.Text("label24"));
                    Ui.Run(() => app.Get<ToolStripMenuItem>("EnglishToolStripMenuItem").PerformClick());
                    Assert.Equal("Settings", app.Text("groupBox5"));
                    Assert.Equal("Voltage", app.Text("label24"));
                }
            }
        }
    }
}
