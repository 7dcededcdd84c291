using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NorroRo.Properties;
using Xunit;

namespace NorroRo.Tests
{
    public class CommunicationTests
    {
        private static string Data(string name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", name);
        }

        private static string[] Rows(Gui gui)
        {
            return Gui.OnUi(() => ((DataGridView)gui.Shown).Rows.Cast<DataGridViewRow>()
                .Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value == null ? "" : c.Value.ToString()))).ToArray());
        }

        [Fact]
        public void FirmwareIsDownloadedActivatedAndLogged()
        {
            Device.Start();
            using (Gui gui = new Gui())
            {
                Gui.ChooseFile(Data("fw.xml"));
                Gui.AnswerMessage();
                gui.Click("menuItemCommunication_FWUpdate_Download");
                Gui.Edit(group => { });
                Gui.Edit(group => { });
                Gui.AnswerMessage();
                gui.Click("menuItemCommunication_FWUpdate_Activation");
                Assert.Equal(new[] { Resources.msg_WriteSuccess_fw, Resources.msg_Activation_fw_Success }, Gui.Messages);

                gui.DoubleClickNode("node_r_DeviceId");
                Assert.Contains(Rows(gui), r => r.Contains("02.00.0000.00"));
                gui.Click("menuItemCommunication_FWUpdate_EventLog");
                Assert.Contains(Rows(gui), r => r.Contains("02.00.0000.00"));

                // a file that is not an FW update
                Gui.Messages.Clear();
                Gui.ChooseFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "device.xml"));
                Gui.AnswerMessage();
                gui.Click("menuItemCommunication_FWUpdate_Download");
                Assert.Equal(Resources.msg_IncompatibleFile_fw, Gui.Messages.Single());
            }
        }

        [Fact]
        public void ParameterSetIsReadIntoAFileExportedAndDownloadedIntoAnotherDevice()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            string export = Path.ChangeExtension(file, ".txt");
            Device.Start();
            using (Gui gui = new Gui())
            {
                Gui.Edit(group => group.Controls[0].Text = "900");
                gui.DoubleClickNode("node_w_p_MDPCapturePeriod");
                Gui.ChooseFile(file);
                Gui.AnswerMessage();
                gui.Click("menuItemCommunication_ParameterSet_Read");
                Assert.StartsWith(Resources.msg_Readout_ps_Success, Gui.Messages.Single());
                Assert.Equal(41, Rows(gui).Length);
                Assert.Contains(Rows(gui), r => r == Resources.uc_pq_Settings_ThreshCritUndervoltage + "|-15");

                // R30: the export button writes the shown table, tab-separated
                Gui.ChooseFile(export);
                Gui.AnswerMessage();
                Gui.OnUi(() => ((Button)gui.Panel.Controls[1]).PerformClick());
                Assert.Equal(Resources.msg_ExportSucceeded, Gui.Messages.Last());
                Assert.Contains(Resources.uc_pq_Settings_ThreshCritUndervoltage + "\t-15\t", File.ReadAllLines(export));
            }

            Device.Start();
            using (Gui gui = new Gui())
            {
                Gui.ChooseFile(file);
                Gui.AnswerMessage();
                gui.Click("menuItemCommunication_ParameterSet_Download");
                Gui.Edit(group => { });
                Gui.AnswerMessage();
                gui.Click("menuItemCommunication_ParameterSet_Activation");
                Assert.Equal(new[] { Resources.msg_WriteSuccess_ps, Resources.msg_Activation_ps_Success }, Gui.Messages);
                gui.DoubleClickNode("node_r_p_MDPCapturePeriod");
                Assert.Equal("900", gui.Shown.Text);

                // a device that refuses the first value of block 3 (the bridging-mode timeout) names that block and parameter
                Device.Start(data => data.Elements("node").Single(n => (string)n.Attribute("name") == "0x8181C7F10DFF").SetAttributeValue("max", "10"));
                Gui.Messages.Clear();
                Gui.ChooseFile(file);
                Gui.AnswerMessage();
                gui.Click("menuItemCommunication_ParameterSet_Download");
                Assert.Contains(Resources.msg_ps_Block + "3, " + Resources.msg_ps_Parameter + "1, ", Gui.Messages.Single());

                // a file that is not a parameter set
                Gui.Messages.Clear();
                Gui.ChooseFile(Data("fw.xml"));
                Gui.AnswerMessage();
                gui.Click("menuItemCommunication_ParameterSet_Download");
                Assert.Equal(Resources.msg_IncompatibleFile_ParameterSet, Gui.Messages.Single());
            }
        }
    }
}
