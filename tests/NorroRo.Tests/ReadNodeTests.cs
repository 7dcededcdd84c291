/*
 * Runs read jobs from the tree and checks the tables and texts they show in the right panel. It
 * covers the load profile choices of the read dialog, the export buttons, and the dialogs that
 * show a decoded status word. Most tests queue no message answer, and Assert.Empty confirms that
 * no dialog opened unexpectedly.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace NorroRo.Tests
{
    public class ReadNodeTests
    {
        [Fact]
        public void DeviceIdentityShowsTheDevicesValues()
        {
            Device.Start();
            using (Gui gui = new Gui())
            {
                gui.DoubleClickNode("node_r_DeviceId");
                string[][] rows = gui.Cells;
                Assert.Contains(rows, r => r.Contains("0x0A0102030405"));
                Assert.Contains(rows, r => r.Contains("Netzmodul"));
                // The version is accepted with or without a leading backslash.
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
                Assert.Contains(gui.Cells, r => r.Contains("Netzmodul"));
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
                Assert.Equal(2, gui.Cells.Length);
                Assert.Contains(gui.Cells, r => r.Contains("255.1"));
                // a click on the status word button shows it decoded
                MethodInfo click = typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance);
                string[] decoded = null;
                Gui.Answer(f => { decoded = ((DataGridView)f.Controls[1].Controls[0].Controls[0].Controls[0]).Rows.Cast<DataGridViewRow>().Select(r => r.Cells[2].Value as string).ToArray(); f.DialogResult = DialogResult.OK; return true; });
                Gui.OnUi(() => click.Invoke(gui.Grid, new object[] { new DataGridViewCellEventArgs(2, 0) }));
                Assert.Contains("Netzmodul", decoded);
                gui.DoubleClickNode("node_r_log_Bridging");
                Assert.Contains(gui.Cells, r => r.Contains("42"));
                // Each of these logs shows exactly one row.
                foreach (string log in new[] { "node_r_log_LogPhaseFailure", "node_r_log_LogPhaseAngleMonitor", "node_r_log_LogOvercurrent", "node_r_log_LogPlugAndPlay", "node_r_log_LogFirmwareUpdate" })
                {
                    gui.DoubleClickNode(log);
                    Assert.Single(gui.Cells);
                }
                Assert.Empty(Gui.Messages);
            }
        }

        [Fact]
        public void BinarySoftstartRefusesTheFixedEncoding()
        {
            Device.Start();
            using (Gui gui = new Gui())
            {
                Gui.AnswerMessage();
                // The binary softstart read is refused while the encoding is not binary, with
                // msg_fim_Encoding_bin as its only message.
                gui.DoubleClickNode("node_r_fim_bin_Softstart");
                Assert.Equal(NorroRo.Properties.Resources.msg_fim_Encoding_bin, Gui.Messages.Single());
            }
        }

        /// <summary>answers the UC_ReadEntries dialog of the load profile with the radio button at this index</summary>
        private static void ReadEntries(int choice, DateTime from = default(DateTime), DateTime to = default(DateTime))
        {
            Gui.Edit(group =>
            {
                ((RadioButton)group.Controls[choice]).Checked = true;
                // Choice 6 is the user-defined range. Pickers 3 and 2 both take from, and pickers
                // 1 and 0 both take to.
                if (choice == 6)
                {
                    ((DateTimePicker)group.Controls[3]).Value = ((DateTimePicker)group.Controls[2]).Value = from;
                    ((DateTimePicker)group.Controls[1]).Value = ((DateTimePicker)group.Controls[0]).Value = to;
                }
            });
        }

        [Fact]
        public void LoadProfileIsReadWithEachChoice()
        {
            Device.Start();
            using (Gui gui = new Gui())
            {
                // Alle, Letzte 24 Stunden and Letzte 7 Tage read the whole range (96 entries of 15 min) through the progress dialog
                foreach (int choice in new[] { 11, 10, 9 })
                {
                    ReadEntries(choice);
                    gui.DoubleClickNode("node_r_p_MDP");
                    Assert.Equal(96, gui.Cells.Length);
                }
                Assert.Equal(NorroRo.Properties.Resources.mdp_0x0100200700FF, Gui.OnUi(() => gui.Grid.Columns[3].Name));
                Assert.Equal("230.5", gui.Cells[0][3]);

                // Choices 8 and 7 each give a single row, whose second cell is checked against a
                // fixed value.
                ReadEntries(8);
                gui.DoubleClickNode("node_r_p_MDP");
                Assert.Equal("99999100", gui.Cells.Single()[1]);
                ReadEntries(7);
                gui.DoubleClickNode("node_r_p_MDP");
                Assert.Equal("99913600", gui.Cells.Single()[1]);

                // R30: the export button writes the table; the status-word column holds the raw status word
                string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
                Gui.ChooseFile(file);
                Gui.AnswerMessage();
                Gui.OnUi(() => gui.Panel.Controls.OfType<Button>().Single().PerformClick());
                Assert.Equal(NorroRo.Properties.Resources.msg_ExportSucceeded, Gui.Messages.Single());
                Assert.StartsWith(string.Join("\t", gui.Cells.Single().Take(2)) + "\t128\t230.5\t", File.ReadAllLines(file)[1]);
                Gui.Messages.Clear();

                // a user-defined range: from after to is refused, then the last three hours
                DateTime now = DateTime.Now;
                // From after to is refused with msg_TimeDiffInvalid, and the dialog opens again.
                // The second ReadEntries answers it with the last three hours.
                ReadEntries(6, now, now.AddHours(-3));
                Gui.AnswerMessage();
                ReadEntries(6, now.AddHours(-3), now);
                gui.DoubleClickNode("node_r_p_MDP");
                Assert.Equal(NorroRo.Properties.Resources.msg_TimeDiffInvalid, Gui.Messages.Single());
                // Three hours at 15 minutes each is 12 intervals, so 11 or 12 entries are shown,
                // depending on where the current time falls within an interval.
                Assert.InRange(gui.Cells.Length, 11, 12);

                // R29: the status-word button opens the decoded status word
                int bits = 0;
                // Counts the rows of the decoded status word table; 36 are expected.
                Gui.Answer(f =>
                {
                    bits = ((DataGridView)f.Controls[1].Controls[0].Controls[0].Controls[0]).Rows.Count;
                    f.DialogResult = DialogResult.Cancel;
                    return true;
                });
                Gui.OnUi(() => typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(gui.Grid, new object[] { new DataGridViewCellEventArgs(2, 0) }));
                Assert.Equal(36, bits);
            }
        }

        [Fact]
        public void IoLogIsShownAndExportedAsCsv()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv");
            Device.Start();
            using (Gui gui = new Gui())
            {
                gui.DoubleClickNode("node_r_log_LogIOStatusChange");
                Assert.Equal(2, gui.Cells.Length);
                Gui.ChooseFile(file);
                Gui.OnUi(() => gui.Panel.Controls.OfType<Button>().Single().PerformClick());
                string[] lines = File.ReadAllText(file).Split('\n');
                Assert.StartsWith("Zeit;Sekundenindex;Statuswort;Ereignissnummer;I1;", lines[0]);
                Assert.Equal(17, lines[1].Split(';').Length - 1);
                Assert.Empty(Gui.Messages);
            }
        }

        [Fact]
        public void InputStatesAndAlarmRegisterAreShown()
        {
            Device.Start();
            using (Gui gui = new Gui())
            {
                gui.DoubleClickNode("node_r_fim_StatusInputs");
                // The input states table has 5 columns, and the alarm register shows 40 rows.
                Assert.Equal(5, Gui.OnUi(() => gui.Grid.Columns.Count));
                gui.DoubleClickNode("node_r_log_AlarmRegister");
                Assert.Equal(40, gui.Cells.Length);
                Assert.Empty(Gui.Messages);
            }
        }
    }
}
