/*
 * Drives the options GUI against a device started by Device.Start. Each test sets up handlers for
 * the dialogs and message boxes a node will open, double-clicks a write node, and often reads the
 * value back through the matching read node. Gui.Edit, Gui.AnswerMessage and Gui.Answer are called
 * before the double-click that needs them, in the order the windows appear. A refused value is
 * therefore followed by a message handler and then a second edit. Gui.Messages collects the
 * message texts shown, so tests can assert that valid values raise none and invalid ones raise
 * exactly the expected text.
 */
using System.Linq;
using System.Windows.Forms;
using NorroRo.GUI;
using Xunit;

namespace NorroRo.Tests
{
    public class WriteNodeTests
    {
        [Fact]
        public void BridgingTimeoutAcceptsTheWholeRangeOfItsMessage()
        {
            Device.Start();
            using (Gui gui = new Gui())
            {
                // 200 is accepted without any message, and after the write the node shows the
                // entered text.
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
                // Row 1, column 1 is set to 12 and written, then the read node fills gui.Cells
                // with the value the device returns.
                Gui.Edit(group => ((DataGridView)group.Controls[0]).Rows[1].Cells[1].Value = "12");
                gui.DoubleClickNode("node_w_pq_SettingsCurrentQuality");
                gui.DoubleClickNode("node_r_pq_SettingsCurrentQuality");
                Assert.Equal("12", gui.Cells[1][1]);

                // A negative threshold, -40, is accepted for phase angles as well.
                Gui.Edit(group => ((DataGridView)group.Controls[0]).Rows[0].Cells[1].Value = "-40");
                gui.DoubleClickNode("node_w_pq_ThreshPhaseAngles");
                gui.DoubleClickNode("node_r_pq_ThreshPhaseAngles");
                Assert.Equal("-40", gui.Cells[0][1]);
                Assert.Empty(Gui.Messages);
            }
        }

        [Fact]
        public void SingleValuesOutOfRangeShowTheMessageAndTheDialogAgain()
        {
            Device.Start();
            using (Gui gui = new Gui())
            {
                // 0 is refused, the message is answered, and the reopened dialog takes 900. The
                // expected message names the bounds 3600 and 1.
                Gui.Edit(group => group.Controls[0].Text = "0");
                Gui.AnswerMessage();
                Gui.Edit(group => group.Controls[0].Text = "900");
                gui.DoubleClickNode("node_w_p_MDPCapturePeriod");
                Assert.Equal("900", gui.Shown.Text);

                // 121 lies just above the bound 120 named in the second message, so it is refused
                // the same way before 60 is written.
                Gui.Edit(group => group.Controls[0].Text = "121");
                Gui.AnswerMessage();
                Gui.Edit(group => group.Controls[0].Text = "60");
                gui.DoubleClickNode("node_w_fim_DebounceTimeInputSignal");
                Assert.Equal("60", gui.Shown.Text);
                Assert.Equal(new[] { string.Format(NorroRo.Properties.Resources.msg_Boundaries_SingleValue, 3600, 1),
                    string.Format(NorroRo.Properties.Resources.msg_Boundaries_SingleValue, 120, 1) }, Gui.Messages);

                // Cancel writes nothing
                Gui.Answer(f => { f.DialogResult = DialogResult.Cancel; return true; });
                // Cancel writes nothing, so the read still shows the 900 written earlier.
                gui.DoubleClickNode("node_w_p_MDPCapturePeriod");
                gui.DoubleClickNode("node_r_p_MDPCapturePeriod");
                Assert.Equal("900", gui.Shown.Text);
            }
        }

        [Fact]
        public void SoftstartAndOvercurrentTablesAreWrittenAndChecked()
        {
            Device.Start();
            using (Gui gui = new Gui())
            {
                // 4 in row 2 exceeds the 3 named in the message, so the first edit is refused. The
                // second edit sets row 2 to 2, row 0 to 10 and picks the first combo entry.
                Gui.Edit(group => { ((DataGridView)group.Controls[0]).Rows[2].Cells[1].Value = "4"; });
                Gui.AnswerMessage();
                Gui.Edit(group => { ((DataGridView)group.Controls[0]).Rows[2].Cells[1].Value = "2"; ((DataGridView)group.Controls[0]).Rows[0].Cells[1].Value = "10"; ((ComboBox)group.Controls[2]).SelectedIndex = 0; });
                gui.DoubleClickNode("node_w_fim_Softstart");
                // Exactly one message is shown: the general boundary text plus one template line
                // for the phase-count row, formatted with 3 and 0.
                Assert.StartsWith(NorroRo.Properties.Resources.msg_Boundaries_Values, Gui.Messages.Single());
                Assert.Contains(string.Format(NorroRo.Properties.Resources.msg_Boundaries_Values_Template, NorroRo.Properties.Resources.tbl_Softstart_StartConditionNumPhases, 3, 0), Gui.Messages.Single());
                string[][] softstart = gui.Cells;
                Assert.Equal("10", softstart[0][1]);
                Assert.Equal("2", softstart[2][1]);

                Gui.Edit(group => ((DataGridView)group.Controls[0]).Rows[3].Cells[1].Value = "55");
                // 55 in row 3 of the overcurrent table is accepted and shown after the write.
                gui.DoubleClickNode("node_w_pq_ThreshOvercurrents");
                Assert.Equal("55", gui.Cells[3][1]);
            }
        }

        /// <summary>the initial-output table and the combination table of the binary-assignment dialog</summary>
        private static DataGridView[] BinaryAssignment(Form f)
        {
            // The dialog's third control holds a split container. In each panel, the first control
            // nested three levels deep is a DataGridView.
            SplitContainer split = (SplitContainer)f.Controls[2].Controls[0];
            return new[] { split.Panel1, split.Panel2 }.Select(p => (DataGridView)p.Controls[0].Controls[0].Controls[0]).ToArray();
        }

        [Fact]
        public void FixedAndBinaryAssignmentsNeedTheirEncoding()
        {
            Device.Start();
            using (Gui gui = new Gui())
            {
                // Before the encoding is changed, the binary write is refused with a message,
                // while the EEG write of 2 succeeds.
                Gui.AnswerMessage();
                gui.DoubleClickNode("node_w_fim_bin_Softstart");
                Gui.Edit(group => ((DataGridView)group.Controls[0]).Rows[0].Cells[1].Value = "2");
                gui.DoubleClickNode("node_w_fim_EEG_Softstart");
                Assert.Equal("2", gui.Cells[0][1]);

                // Checking the first radio button changes the output encoding. The panel is then
                // read through Gui.OnUi to confirm the button stayed checked.
                Gui.Edit(group => ((RadioButton)group.Controls[0]).Checked = true);
                gui.DoubleClickNode("node_w_fim_OutputEncoding");
                Assert.True(Gui.OnUi(() => ((RadioButton)gui.Panel.Controls[0].Controls[0].Controls[0]).Checked));
                // Now the EEG write is refused, so the messages are the binary one followed by the
                // EEG one.
                Gui.AnswerMessage();
                gui.DoubleClickNode("node_w_fim_EEG_Softstart");
                Assert.Equal(new[] { NorroRo.Properties.Resources.msg_fim_Encoding_bin, NorroRo.Properties.Resources.msg_fim_Encoding_EEG }, Gui.Messages);

                // the binary assignment: initial O3 + state before power-down, combination 2 with O1 and O6
                Gui.Answer(f =>
                {
                    DataGridView[] tables = BinaryAssignment(f);
                    // Only cells 2 and 6 of the initial row are set, so the row reads back as
                    // 0010001.
                    for (int i = 0; i < 7; i++)
                        tables[0].Rows[0].Cells[i].Value = i == 2 || i == 6;
                    // Only row 1 of the combination table gets true values, at columns 1 and 6.
                    // Column 0 is left alone, so that row reads 1000010.
                    for (int r = 0; r < 5; r++)
                        for (int c = 1; c < 8; c++)
                            tables[1].Rows[r].Cells[c].Value = r == 1 && (c == 1 || c == 6);
                    f.DialogResult = DialogResult.OK;
                    return true;
                });
                gui.DoubleClickNode("node_w_fim_bin_Softstart");
                string[] shown = null;
                // The second handler reopens the dialog and turns each row into a 0/1 string, with
                // non-bool cells left empty. It then cancels, so nothing more is written.
                Gui.Answer(f =>
                {
                    DataGridView[] tables = BinaryAssignment(f);
                    shown = new[] { tables[0].Rows[0] }.Concat(tables[1].Rows.Cast<DataGridViewRow>())
                        .Select(r => string.Concat(r.Cells.Cast<DataGridViewCell>().Select(c => c.Value is bool ? ((bool)c.Value ? "1" : "0") : ""))).ToArray();
                    f.DialogResult = DialogResult.Cancel;
                    return true;
                });
                gui.DoubleClickNode("node_w_fim_bin_Softstart");
                // The initial row comes first, followed by the five combination rows, matching
                // exactly what was written.
                Assert.Equal(new[] { "0010001", "0000000", "1000010", "0000000", "0000000", "0000000" }, shown);
                // Only the two encoding messages exist, so the binary write raised none.
                Assert.Equal(2, Gui.Messages.Count);
            }
        }
    }
}
