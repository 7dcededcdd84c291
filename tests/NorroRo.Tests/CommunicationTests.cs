using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Xml.Linq;
using NorroRo.Properties;
using Xunit;

namespace NorroRo.Tests
{
    public class CommunicationTests
    {
        /// <summary>
        /// Builds a path under the data folder of the test output directory, where fw.xml is found.
        /// </summary>
        private static string Data(string name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", name);
        }

        /// <summary>C01 with fw.xml, then C02 with the defaults (index 0, immediate); the device then runs the file's version</summary>
        private static void DownloadAndActivateFirmware(Gui gui)
        {
            Gui.ChooseFile(Data("fw.xml"));
            Gui.AnswerMessage();
            gui.Click("menuItemCommunication_FWUpdate_Download");
            Gui.Edit(group => { });
            Gui.Edit(group => { });
            Gui.AnswerMessage();
            gui.Click("menuItemCommunication_FWUpdate_Activation");
            // Compares the whole message list, so Messages must be empty on entry; the second call
            // in the firmware test needs the Clear just before it, or four messages would be
            // found.
            Assert.Equal(new[] { Resources.msg_WriteSuccess_fw, Resources.msg_Activation_fw_Success }, Gui.Messages);
            gui.DoubleClickNode("node_r_DeviceId");
            // Reading the device identification afterwards proves that activation took effect, not
            // only that a success message appeared.
            Assert.Contains(gui.Rows, r => r.Contains("02.00.0000.00"));
        }

        [Fact]
        public void FirmwareIsDownloadedActivatedAndLogged()
        {
            // With no server ids, one device starts and its id comes from the serverId attribute
            // of device.xml.
            Device.Start();
            using (Gui gui = new Gui())
            {
                DownloadAndActivateFirmware(gui);
                gui.Click("menuItemCommunication_FWUpdate_EventLog");
                Assert.Contains(gui.Rows, r => r.Contains("02.00.0000.00"));

                // a transfer interrupted after blocks 3 and 2 resumes with block 1
                Device.Start(data =>
                {
                    // Single throws unless exactly one node has this name, so a change to
                    // device.xml that drops or duplicates it fails here rather than later.
                    XElement[] status = data.Elements("node").Single(n => (string)n.Attribute("name") == "0x8181C7FA01FF").Elements().ToArray();
                    status[0].SetAttributeValue("o", "\\02.00.0000.00");
                    status[1].SetAttributeValue("u", "3");
                    status[2].SetAttributeValue("u", "2");
                });
                Gui.Messages.Clear();
                // The new device runs on the next loopback address, and Device.Start has already
                // pointed the settings at it, so the same Gui reaches it.
                DownloadAndActivateFirmware(gui);

                // answers whose end sequence arrives as a chunk of its own, read at once and with the delayed read
                TcpListener relay = Device.SplitEndSequence();
                Gui.Messages.Clear();
                gui.DoubleClickNode("node_r_DeviceId");
                Assert.Contains(gui.Rows, r => r.Contains("02.00.0000.00"));
                Gui.Edit(group => { });
                Gui.Edit(group => { });
                Gui.AnswerMessage();
                gui.Click("menuItemCommunication_FWUpdate_Activation");
                Assert.Equal(Resources.msg_Activation_fw_Success, Gui.Messages.Single());
                relay.Stop();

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
            // A new Guid per run keeps the temp file from clashing with an earlier run; the export
            // shares its name with a .txt extension.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            string export = Path.ChangeExtension(file, ".txt");
            Device.Start();
            using (Gui gui = new Gui())
            {
                // The edit is set up for the write dialog that the double click on the writable
                // capture-period node opens, so 900 is on the device before the read.
                Gui.Edit(group => group.Controls[0].Text = "900");
                gui.DoubleClickNode("node_w_p_MDPCapturePeriod");
                Gui.ChooseFile(file);
                Gui.AnswerMessage();
                gui.Click("menuItemCommunication_ParameterSet_Read");
                Assert.StartsWith(Resources.msg_Readout_ps_Success, Gui.Messages.Single());
                Assert.Equal(41, gui.Rows.Length);
                // The rows list each parameter as its name and value joined by a bar.
                Assert.Contains(gui.Rows, r => r == Resources.uc_pq_Settings_ThreshCritUndervoltage + "|-15");

                // R30: the export button writes the shown table, tab-separated
                Gui.ChooseFile(export);
                Gui.AnswerMessage();
                // The button is clicked through OnUi because Windows Forms controls must be used
                // on their own UI thread.
                Gui.OnUi(() => ((Button)gui.Panel.Controls[1]).PerformClick());
                Assert.Equal(Resources.msg_ExportSucceeded, Gui.Messages.Last());
                Assert.Contains(Resources.uc_pq_Settings_ThreshCritUndervoltage + "\t-15\t", File.ReadAllLines(export));
            }

            // This device starts from unchanged device.xml, so reading 900 later shows that the
            // value came from the file.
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

        /// <summary>
        /// Returns the fourth row of the device identification table for the chosen device; the
        /// callers expect the version there.
        /// </summary>
        private static string Version(Gui gui, int device)
        {
            Device.Use(device);
            gui.DoubleClickNode("node_r_DeviceId");
            return gui.Rows[3];
        }

        [Fact]
        public void BatchFirmwareUpdateSkipsAModuleThatHasTheVersion()
        {
            // The change runs once per device, in order, so started++ == 1 holds only for the
            // second device: the first call sees 0, the second sees 1.
            int started = 0;
            // the second module runs the file's version already
            Device.Start(data => { if (started++ == 1) data.Descendants("node").Single(n => (string)n.Attribute("o") == "\\01.02.0003").SetAttributeValue("o", "\\02.00.0000.00"); },
                "0x0A0102030411", "0x0A0102030412");
            using (Gui gui = new Gui())
            {
                Gui.ChooseFile(Data("fw.xml"));
                Gui.AnswerMessage();
                gui.Click("menuItemCommunication_FWUpdate_Batch");
                Assert.Equal(Resources.msg_MultipleWriteSuccess_fw, Gui.Messages.Single());
                // The last Version call selects device 1, and it stays selected for the event log
                // read below.
                Assert.All(new[] { 0, 1 }, d => Assert.Contains("02.00.0000.00", Version(gui, d)));
                // the last module read is the one that was skipped: its update log has no entry of the file
                gui.Click("menuItemCommunication_FWUpdate_EventLog");
                Assert.DoesNotContain(gui.Rows, r => r.Contains("02.00.0000.00"));
            }
        }

        [Fact]
        public void BatchParameterSetReachesEveryModule()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            // The settings point at the second device, so the write and read below touch only that
            // one, and seeing 77 on device 0 shows the batch reached it.
            Device.Start("0x0A0102030411", "0x0A0102030412");
            using (Gui gui = new Gui())
            {
                Gui.Edit(group => group.Controls[0].Text = "77");
                gui.DoubleClickNode("node_w_fim_TimeoutBridgingMode");
                Gui.ChooseFile(file);
                Gui.AnswerMessage();
                gui.Click("menuItemCommunication_ParameterSet_Read");
                Gui.ChooseFile(file);
                Gui.AnswerMessage();
                gui.Click("menuItemCommunication_ParameterSet_Batch");
                Assert.Equal(Resources.msg_MultipleWriteSuccess_ps, Gui.Messages.Last());
                for (int d = 0; d < 2; d++)
                {
                    Device.Use(d);
                    gui.DoubleClickNode("node_r_fim_TimeoutBridgingMode");
                    Assert.Equal("77", gui.Shown.Text);
                }
            }
        }

        [Fact]
        public void StaticAddressesAreSetOnlyInStaticModeAndRestart()
        {
            Device.Start();
            using (Gui gui = new Gui())
            {
                // The first edit holds an invalid address; once the message about it is answered,
                // the second edit supplies valid values.
                Gui.Edit(group => group.Controls[0].Controls[5].Text = "10.0.0.300");
                Gui.AnswerMessage();
                Gui.Edit(group => { group.Controls[0].Controls[5].Text = "10.0.0.5"; group.Controls[0].Controls[3].Text = "10.0.0.1"; });
                gui.Click("menuItemCommunication_TCP_StaticIP_Write");
                // Removing the bad address from the message and formatting the resource with an
                // empty argument compares the text around it.
                Assert.Contains(string.Format(Resources.msg_Boundaries_InvalidIP, ""), Gui.Messages.Single().Replace("10.0.0.300", ""));
                Assert.Equal("10.0.0.5", gui.Shown.Controls[5].Text);
                Assert.Equal("10.0.0.1", gui.Shown.Controls[3].Text);

                Gui.Edit(group => ((RadioButton)group.Controls[0]).Checked = true);
                gui.Click("menuItemCommunication_TCP_IPMode_Write");
                gui.Click("menuItemCommunication_TCP_IPMode_Read");
                Assert.True(((RadioButton)gui.Shown).Checked);
                // After the clear, only the static-address read and the restart run, so the
                // expected list holds their messages in that order.
                Gui.Messages.Clear();
                Gui.AnswerMessage();
                gui.Click("menuItemCommunication_TCP_StaticIP_Read");
                Gui.AnswerMessage();
                gui.Click("menuItemCommunication_RestartDevice");
                Assert.Equal(new[] { Resources.msg_IPMode, Resources.msg_RestartDevice_Success }, Gui.Messages);
            }
        }
    }
}
