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
    }
}
