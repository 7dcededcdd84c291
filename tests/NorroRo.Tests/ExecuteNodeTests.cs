/*
 * Runs execute jobs from the configuration tree against the device that Device.Start provides, and
 * checks what each job reports. Each test queues its dialog answers on Gui before it double-clicks
 * a node. The queue is first in, first out, so the answers must be queued in the order the job
 * opens its dialogs. Results are checked through the texts that Gui.Messages records and through
 * the panel that a job leaves in the main window. State written by one job, such as the output
 * encoding, stays on the device for the later jobs in the same test.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NorroRo.Properties;
using Xunit;

namespace NorroRo.Tests
{
    public class ExecuteNodeTests
    {
        /// <summary>
        /// Queues the DlgEdit answer before the double-click, so that it answers the edit dialog
        /// opened by the encoding write job. Radio button 0 selects the binary encoding and button
        /// 1 the other one. Any answers a caller queued earlier are used up first.
        /// </summary>
        private static void SetEncoding(Gui gui, bool binary)
        {
            Gui.Edit(group => ((RadioButton)group.Controls[binary ? 0 : 1]).Checked = true);
            gui.DoubleClickNode("node_w_fim_OutputEncoding");
        }

        [Fact]
        public void DeletingTheLoadProfileEmptiesIt()
        {
            Device.Start();
            using (Gui gui = new Gui())
            {
                // The first answer says Yes to the question_ClearMDP question, and the second
                // closes the success message.
                Gui.AnswerMessage();
                Gui.AnswerMessage();
                gui.DoubleClickNode("node_x_p_DeleteMDP");
                // Answers the load profile read dialog with radio button 7; the AnswerMessage
                // after it takes msg_NoProfileEntry, because the profile is now empty.
                Gui.Edit(group => ((RadioButton)group.Controls[7]).Checked = true);
                Gui.AnswerMessage();
                gui.DoubleClickNode("node_r_p_MDP");
                Assert.Equal(new[] { Resources.question_ClearMDP, Resources.msg_DeleteMDP_Success, Resources.msg_NoProfileEntry }, Gui.Messages);
            }
        }

        [Fact]
        public void PowerLevelsAreSetAndSteppedWithinTheirRange()
        {
            Device.Start();
            using (Gui gui = new Gui())
            {
                // Index 1 of the combo box is expected to show as cbx_APL_Level1 once the value is
                // read back. One increase then gives Level2, and two decreases give Level0.
                Gui.Edit(group => ((ComboBox)group.Controls[0]).SelectedIndex = 1);
                gui.DoubleClickNode("node_x_fim_EEG_SetAPL");
                Assert.Equal(Resources.cbx_APL_Level1, gui.Shown.Text);
                gui.DoubleClickNode("node_x_fim_EEG_IncreaseAPL");
                Assert.Equal(Resources.cbx_APL_Level2, gui.Shown.Text);
                gui.DoubleClickNode("node_x_fim_EEG_DecreaseAPL");
                gui.DoubleClickNode("node_x_fim_EEG_DecreaseAPL");
                Assert.Equal(Resources.cbx_APL_Level0, gui.Shown.Text);
                // at the end of the range the device answers APLNotSet, which counts as done
                gui.DoubleClickNode("node_x_fim_EEG_DecreaseAPL");
                Assert.Equal(Resources.cbx_APL_Level0, gui.Shown.Text);

                // The final Assert.Empty shows that none of these steps opened a message, not even
                // the decrease that ran past the end of the range.
                Gui.Edit(group => ((ComboBox)group.Controls[0]).SelectedIndex = 2);
                gui.DoubleClickNode("node_x_fim_EEG_SetRPC");
                Assert.Equal(Resources.cbx_RPC_Level2, gui.Shown.Text);
                Assert.Empty(Gui.Messages);
            }
        }

        [Fact]
        public void TimedOverridesCheckTheirTimeAndActivate()
        {
            Device.Start();
            using (Gui gui = new Gui())
            {
                // Time "1" is refused with msg_Boundaries_SingleValue formatted with 86400 and 2,
                // and the edit dialog opens again. The Edit queued next answers it with 600, and
                // the last AnswerMessage takes msg_fim_Switcher.
                Gui.Edit(group => { group.Controls[0].Text = "1"; ((ComboBox)group.Controls[2]).SelectedIndex = 2; });
                Gui.AnswerMessage();
                Gui.Edit(group => group.Controls[0].Text = "600");
                Gui.AnswerMessage();
                gui.DoubleClickNode("node_x_fim_EEG_APL_Switcher");
                Assert.Equal(new[] { string.Format(Resources.msg_Boundaries_SingleValue, 86400, 2), Resources.msg_fim_Switcher }, Gui.Messages);

                Gui.Messages.Clear();
                // 86400, the first argument of the boundary message, is accepted as it stands, so
                // only the success message is recorded.
                Gui.Edit(group => group.Controls[0].Text = "86400");
                Gui.AnswerMessage();
                gui.DoubleClickNode("node_x_fim_EEG_RPC_Switcher");
                Assert.Equal(new[] { Resources.msg_fim_Switcher }, Gui.Messages);

                // the output override needs the binary encoding
                Gui.Messages.Clear();
                // This answer takes msg_fim_Encoding_bin from the first bin_Switcher job, because
                // the encoding is not binary yet. The encoding write in SetEncoding opens no
                // message; if it did, the message would be recorded as unexpected and the final
                // assert would fail.
                Gui.AnswerMessage();
                gui.DoubleClickNode("node_x_fim_bin_Switcher");
                SetEncoding(gui, true);
                // Time 2, with the cell in column 1 of the first grid row checked; the
                // AnswerMessage queued next takes the switcher success message.
                Gui.Edit(group => { group.Controls[0].Text = "2"; ((DataGridView)group.Controls[2]).Rows[0].Cells[1].Value = true; });
                Gui.AnswerMessage();
                gui.DoubleClickNode("node_x_fim_bin_Switcher");
                Assert.Equal(new[] { Resources.msg_fim_Encoding_bin, Resources.msg_fim_Switcher }, Gui.Messages);
            }
        }

        [Fact]
        public void OutputsAreSetDirectlyOnlyWithTheBinaryEncoding()
        {
            Device.Start();
            using (Gui gui = new Gui())
            {
                // The job is refused before the outputs are edited, so the single message is its
                // only dialog.
                Gui.AnswerMessage();
                gui.DoubleClickNode("node_x_fim_bin_SetOutputsBinaryCoding");
                Assert.Equal(Resources.msg_fim_Encoding_bin, Gui.Messages.Single());

                SetEncoding(gui, true);
                // Checks only cells 1 and 4 of the first row, that is O2 and O5, and leaves the
                // other four cells unchecked.
                Gui.Edit(group =>
                {
                    DataGridView table = (DataGridView)group.Controls[0];
                    for (int i = 0; i < 6; i++)
                        table.Rows[0].Cells[i].Value = i == 1 || i == 4;
                });
                gui.DoubleClickNode("node_x_fim_bin_SetOutputsBinaryCoding");
                // The pixel at (8, 8) of the output_on image is the reference. A shown cell counts
                // as on when its own bitmap has the same pixel there.
                Color on = Resources.output_on.GetPixel(8, 8);
                bool[] shown = Gui.OnUi(() => gui.Grid.Rows[0].Cells.Cast<DataGridViewCell>().Select(c => ((Bitmap)c.Value).GetPixel(8, 8) == on).ToArray());
                // O1..O4, O5 NO/NC, O6 NO/NC
                Assert.Equal(new[] { false, true, false, false, true, false, false, true }, shown);

                // the EEG jobs, and the reads of the fixed assignment (R12-R14), now refuse
                Gui.Messages.Clear();
                // One message answer is queued right before each job, so each refusal is closed
                // before the next job starts.
                foreach (string node in new[] { "node_x_fim_EEG_IncreaseAPL", "node_r_fim_EEG_Softstart", "node_r_fim_EEG_APL", "node_r_fim_EEG_RPC" })
                {
                    Gui.AnswerMessage();
                    gui.DoubleClickNode(node);
                }
                Assert.Equal(Enumerable.Repeat(Resources.msg_fim_Encoding_EEG, 4), Gui.Messages);
            }
        }

        [Fact]
        public void ClearingPhaseFailuresAndEventLogsEmptiesThem()
        {
            Device.Start();
            using (Gui gui = new Gui())
            {
                // The two answers take question_ClearPhaseFailureRegisters and the delete success
                // message. The read after them opens no dialog.
                Gui.AnswerMessage();
                Gui.AnswerMessage();
                gui.DoubleClickNode("node_x_pq_DeletePhaseFailureRegisters");
                gui.DoubleClickNode("node_r_pq_PhaseFailures");
                // Every row's second cell must start with "0" after the registers are cleared.
                Assert.All(Gui.OnUi(() => gui.Grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value.ToString()).ToArray()), v => Assert.StartsWith("0", v));

                // Three answers: the clear-logs question, its success message, and
                // msg_NoProfileEntry from reading the now empty overvoltage log.
                Gui.AnswerMessage();
                Gui.AnswerMessage();
                Gui.AnswerMessage();
                gui.DoubleClickNode("node_x_log_DeleteLogs");
                gui.DoubleClickNode("node_r_log_LogOverUndervoltage");
                Assert.Equal(new[] { Resources.question_ClearPhaseFailureRegisters, Resources.msg_DeletePhaseFailureRegisters_Success,
                    Resources.question_ClearLogs, Resources.msg_DeleteLogs_Success, Resources.msg_NoProfileEntry }, Gui.Messages);
            }
        }
    }
}
