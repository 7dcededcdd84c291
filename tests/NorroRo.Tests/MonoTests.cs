/*
 * Runs a communication failure, a log file check, the grid module listing and an edit dialog's
 * layout. The failing read must record msg_Error_Communication and grow the log file while the
 * main window stays visible.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NorroRo.GUI;
using NorroRo.Properties;
using NorroRo.Utilities;
using Xunit;

namespace NorroRo.Tests
{
    /// <summary>
    /// Settings and log files under Mono, and the device listing over UDP.
    /// </summary>
    public class MonoTests
    {
        [Fact]
        public void CommunicationErrorIsShownAndLoggedAndTheProgramStaysUp()
        {
            Device.Start();
            // Points the settings at another loopback address, so the read below fails with
            // msg_Error_Communication.
            Settings.Instance.IP_Destination = "127.0.0.99";
            // The log path is the common application data path cut at its last separator, followed
            // by the file_log name. Its size before the job is compared with its size after it.
            string log = Application.CommonAppDataPath.Substring(0, Application.CommonAppDataPath.LastIndexOfAny(new[] { '\\', '/' })) + Resources.file_log;
            long before = File.Exists(log) ? new FileInfo(log).Length : 0;
            using (Gui gui = new Gui())
            {
                Gui.AnswerMessage();
                gui.DoubleClickNode("node_r_DeviceId");
                Assert.Equal(Resources.msg_Error_Communication, Gui.Messages.Single());
                Assert.True(new FileInfo(log).Length > before);
                Assert.True(Gui.OnUi(() => gui.Main.Visible));
            }
        }

        [Fact]
        public void ListingFindsEveryGridModule()
        {
            // the first device is a LAN communication module, which is not listed
            int started = 0;
            // The change runs for each started device. The counter makes only the first of the
            // three get the LAN module type, so the listing must hold every address except the
            // first.
            Device.Start(data => { if (started++ == 0) data.Descendants("node").Single(n => (string)n.Attribute("name") == "0x8181C78202FF").SetAttributeValue("o", Resources.ModuleType_CModule_LAN_OBIS); },
                "0x0A0102030410", "0x0A0102030411", "0x0A0102030412");
            Assert.Equal(Device.Addresses.Skip(1).OrderBy(a => a), DlgOptions.getGridModuleAddresses().OrderBy(a => a));
        }

        [Fact]
        public void EditDialogsAreSizedToTheirTable()
        {
            Device.Start();
            using (Gui gui = new Gui())
            {
                int[] sizes = null;
                Gui.Answer(f =>
                {
                    // The table must be wider than the sum of its column widths and taller than
                    // the sum of its row heights. The dialog's client height must also reach the
                    // bottom of its first control.
                    DataGridView table = (DataGridView)f.Controls[2].Controls[0].Controls[0].Controls[0];
                    sizes = new[] { table.Width, table.Columns.Cast<DataGridViewColumn>().Sum(c => c.Width), table.Height, table.Rows.Cast<DataGridViewRow>().Sum(r => r.Height), f.ClientSize.Height, f.Controls[0].Bottom };
                    f.DialogResult = DialogResult.Cancel;
                    return true;
                });
                gui.DoubleClickNode("node_w_pq_ThreshOvercurrents");
                Assert.True(sizes[0] > sizes[1] && sizes[2] > sizes[3] && sizes[4] >= sizes[5], string.Join(",", sizes));
            }
        }
    }
}
