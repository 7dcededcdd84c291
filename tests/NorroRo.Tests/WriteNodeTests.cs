using System.Linq;
using System.Windows.Forms;
using NorroRo.GUI;
using Xunit;

namespace NorroRo.Tests
{
    public class WriteNodeTests
    {
        private static object Cell(Gui gui, int row)
        {
            return Gui.OnUi(() => ((DataGridView)gui.Panel.Controls[0].Controls[0].Controls[0]).Rows[row].Cells[1].Value);
        }

        [Fact]
        public void BridgingTimeoutAcceptsTheWholeRangeOfItsMessage()
        {
            Device.Start();
            using (Gui gui = new Gui())
            {
                Gui.Edit(group => group.Controls[0].Text = "200");
                gui.DoubleClickNode("node_w_fim_TimeoutBridgingMode");
                Assert.Equal("200", gui.Shown.Text);
                Assert.Empty(Gui.Messages);
            }
        }

        [Fact]
        public void VoltageQualityAndPhaseAngleThresholdsAreWritten()
        {
            Device.Start();
            using (Gui gui = new Gui())
            {
                Gui.Edit(group => ((DataGridView)group.Controls[0]).Rows[1].Cells[1].Value = "12");
                gui.DoubleClickNode("node_w_pq_SettingsCurrentQuality");
                gui.DoubleClickNode("node_r_pq_SettingsCurrentQuality");
                Assert.Equal("12", Cell(gui, 1).ToString());

                Gui.Edit(group => ((DataGridView)group.Controls[0]).Rows[0].Cells[1].Value = "-40");
                gui.DoubleClickNode("node_w_pq_ThreshPhaseAngles");
                gui.DoubleClickNode("node_r_pq_ThreshPhaseAngles");
                Assert.Equal("-40", Cell(gui, 0).ToString());
                Assert.Empty(Gui.Messages);
            }
        }
    }
}
