using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace NorroRo.Tests
{
    public class ReadNodeTests
    {
        private static DataGridView Grid(Control panel)
        {
            return (DataGridView)panel.Controls.OfType<UserControl>().First().Controls[0].Controls[0];
        }

        private static string[][] Cells(Gui gui)
        {
            return Gui.OnUi(() => Grid(gui.Panel).Rows.Cast<DataGridViewRow>().Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => c.Value == null ? "" : c.Value.ToString()).ToArray()).ToArray());
        }

        [Fact]
        public void DeviceIdentityShowsTheDevicesValues()
        {
            Device.Start();
            using (Gui gui = new Gui())
            {
                gui.DoubleClickNode("node_r_DeviceId");
                string[][] rows = Cells(gui);
                Assert.Contains(rows, r => r.Contains("0x0A0102030405"));
                Assert.Contains(rows, r => r.Contains("Netzmodul"));
                Assert.Contains(rows, r => r.Contains("\\01.02.0003") || r.Contains("01.02.0003"));
            }
        }
    
        [Fact]
        public void StatusWordAndErrorRegisterAreDecoded()
        {
            Device.Start();
            using (Gui gui = new Gui())
            {
                gui.DoubleClickNode("node_r_StatusWord");
                Assert.Contains(Cells(gui), r => r.Contains("Netzmodul"));
                gui.DoubleClickNode("node_r_ErrorRegister");
                Assert.Equal("Kein Fehler", Gui.OnUi(() => gui.Panel.Controls[0].Controls[0].Controls[0].Text.Trim()));
            }
        }

        [Fact]
        public void EventLogsShowTheirEntries()
        {
            Device.Start();
            using (Gui gui = new Gui())
            {
                gui.DoubleClickNode("node_r_log_LogOverUndervoltage");
                Assert.Equal(2, Cells(gui).Length);
                Assert.Contains(Cells(gui), r => r.Contains("255.1"));
                gui.DoubleClickNode("node_r_log_Bridging");
                Assert.Contains(Cells(gui), r => r.Contains("42"));
            }
        }

        [Fact]
        public void BinarySoftstartRefusesTheFixedEncoding()
        {
            Device.Start();
            using (Gui gui = new Gui())
            {
                Gui.AnswerMessage();
                gui.DoubleClickNode("node_r_fim_bin_Softstart");
                Assert.Equal(NorroRo.Properties.Resources.msg_fim_Encoding_bin, Gui.Messages.Single());
            }
        }
    }
}
