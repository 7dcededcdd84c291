/*
 * Reads device parameters over SML and shows each one as a read-only view in Panel2 of
 * splitContainerConfiguration. Every method follows the same path: it builds a GetProcParameter
 * request from an OBIS resource with _SML_Message.Build_GetProcParameterRequest, sends it through
 * ReadProcParameter, and throws a plain Exception when the response is null. It then adds a
 * UserControls.UC_DataGrid or UC_SingleValue to the panel, fills its inner grid or text box from
 * the response's parameter tree, and locks it read-only. Output states are bit masks, where bit i
 * is tested as Math.Pow(2, i) and shown with the output_on or output_off image. The softstart view
 * makes three reads in a fixed order, and it makes the second and third only when the first one
 * returns 1.
 */
namespace NorroRo.GUI
{
    using NorroRo.SML_Communication;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO.Ports;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public partial class DlgMain : Form
    {
        #region node r fim OutputEncoding

        private void Read_fim_bin_Softstart()
        {
            // The first read is the encoding parameter; the value it returns decides whether the
            // two other reads happen at all.
            List<_SML_Message> l_List = _SML_Message.Build_GetProcParameterRequest(Properties.Resources.node_r_fim_OutputEncoding_OBIS);
            GetProcParameterResponse l_Response = this.ReadProcParameter(l_List);

            if (l_Response == null)
            {
                // A null response means the device gave no usable answer; the plain Exception
                // passes that on to the caller, and nothing has been added to the panel yet.
                throw new Exception();
            }

            // Only the value 1 leads on to the two extra reads and the two grids. Any other value
            // shows only the warning box in the else branch, so the panel gets no new controls.
            if (l_Response.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value == 1)
            {
                UInt64 l_defaultstatus_output = 0x08;
                String l_combinations = "0x0201808080";
                List<UInt64> l_combinations_split = new List<ulong>();

                l_List = _SML_Message.Build_GetProcParameterRequest(Properties.Resources.node_r_fim_bin_DefaultStatusOutput_OBIS);

                l_Response = this.ReadProcParameter(l_List);

                if (l_Response == null)
                {
                    throw new Exception();
                }

                // This replaces the initial value with the device's mask. Bits 0 to 5 drive the
                // six output images and bit 7 drives the checkbox. Bit 6 is never read.
                l_defaultstatus_output = l_Response.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value;

                l_List = _SML_Message.Build_GetProcParameterRequest(Properties.Resources.node_r_fim_bin_SoftstartOutputCombinations_OBIS);

                l_Response = this.ReadProcParameter(l_List);

                if (l_Response == null)
                {
                    throw new Exception();
                }

                // The combinations arrive as an octet string and need one of two parse paths to
                // give one byte value per softstart step.
                l_combinations = l_Response.ParameterTree.ParameterValue.SMLValue.OctetStringValue.Value;
                // With a leading backslash, each following character's UTF-16 code becomes one
                // value. For example, a backslash followed by the characters with codes 3, 5, 0, 1
                // and 129 gives the list 3, 5, 0, 1, 129. With fewer than five such characters,
                // the row loop further down throws ArgumentOutOfRangeException.
                if (l_combinations.StartsWith("\\"))
                {
                    String l_combinations_escaped = l_combinations.Substring(1);
                    foreach (Char ch in l_combinations_escaped)
                    {
                        l_combinations_split.Add(Convert.ToUInt64(ch));
                    }
                }
                else
                {
                    // Otherwise the text is read as hex: two characters at each of offsets 2, 4,
                    // 6, 8 and 10, which skips a two-character prefix. For example, "0x0102030405"
                    // gives 1, 2, 3, 4, 5. A string shorter than 12 characters makes Substring
                    // throw, and a non-hex pair makes Convert throw FormatException.
                    for (int i = 2; i < 12; i = i + 2)
                    {
                        l_combinations_split.Add(Convert.ToUInt64(l_combinations.Substring(i, 2), 16));
                    }
                }
                // The horizontal split stacks two grids: the default output state on top and the
                // softstart combinations below.
                SplitContainer l_SplitContainer = new SplitContainer();
                l_SplitContainer.Orientation = Orientation.Horizontal;
                // It starts at Panel2's current size and stays stretched through its four-side
                // anchor. SplitterDistance 200 fixes the top pane's height in pixels.
                l_SplitContainer.Size = splitContainerConfiguration.Panel2.Size;
                l_SplitContainer.SplitterDistance = 200;
                l_SplitContainer.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right;
                this.splitContainerConfiguration.Panel2.Controls.Add(l_SplitContainer);
                UserControls.UC_DataGrid l_fim_bin_defaultstatusoutput = new UserControls.UC_DataGrid();
                l_fim_bin_defaultstatusoutput.Size = l_SplitContainer.Panel1.Size;
                l_fim_bin_defaultstatusoutput.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right;
                l_SplitContainer.Panel1.Controls.Add(l_fim_bin_defaultstatusoutput);
                // UC_DataGrid is expected to hold a GroupBox as its first control, with a
                // DataGridView as that box's first child. A different layout makes these casts
                // throw InvalidCastException.
                GroupBox          l_GroupBox1 = (GroupBox)l_fim_bin_defaultstatusoutput.Controls[0];
                DataGridView      l_DataGridView_defaultstatusoutput = (DataGridView)l_fim_bin_defaultstatusoutput.Controls[0].Controls[0];
                l_GroupBox1.Text = Properties.Resources.tbl_InitialOutputSetting;
                l_DataGridView_defaultstatusoutput.ReadOnly = true;
                // Columns 0 to 5 are image columns for outputs 1 to 6, and column 6 is a checkbox
                // column. The indexes used below depend on this order.
                l_DataGridView_defaultstatusoutput.Columns.Add(new DataGridViewImageColumn());
                l_DataGridView_defaultstatusoutput.Columns[0].Name = Properties.Resources.tbl_Output_1;
                l_DataGridView_defaultstatusoutput.Columns.Add(new DataGridViewImageColumn());
                l_DataGridView_defaultstatusoutput.Columns[1].Name = Properties.Resources.tbl_Output_2;
                l_DataGridView_defaultstatusoutput.Columns.Add(new DataGridViewImageColumn());
                l_DataGridView_defaultstatusoutput.Columns[2].Name = Properties.Resources.tbl_Output_3;
                l_DataGridView_defaultstatusoutput.Columns.Add(new DataGridViewImageColumn());
                l_DataGridView_defaultstatusoutput.Columns[3].Name = Properties.Resources.tbl_Output_4;
                l_DataGridView_defaultstatusoutput.Columns.Add(new DataGridViewImageColumn());
                l_DataGridView_defaultstatusoutput.Columns[4].Name = Properties.Resources.tbl_Output_5_NormallyOpen;
                l_DataGridView_defaultstatusoutput.Columns.Add(new DataGridViewImageColumn());
                l_DataGridView_defaultstatusoutput.Columns[5].Name = Properties.Resources.tbl_Output_6_NormallyOpen;
                l_DataGridView_defaultstatusoutput.Columns.Add(new DataGridViewCheckBoxColumn());
                // The single row must exist before its cells can take values in the loop that
                // follows.
                l_DataGridView_defaultstatusoutput.Rows.Add();
                for (int i = 0; i < 6; i++)
                {
                    l_DataGridView_defaultstatusoutput.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    // Bit i of the mask sets output i+1. For example, a mask of 0x85 (133) sets
                    // bits 0, 2 and 7: outputs 1 and 3 show as on, outputs 2, 4, 5 and 6 as off,
                    // and the checkbox below becomes true.
                    if ((l_defaultstatus_output & (UInt64)Math.Pow(2, i)) != 0)
                    {
                        l_DataGridView_defaultstatusoutput.Rows[0].Cells[i].Value = Properties.Resources.output_on;
                    }
                    else
                    {
                        l_DataGridView_defaultstatusoutput.Rows[0].Cells[i].Value = Properties.Resources.output_off;
                    }
                }
                // Only the checkbox column gets a fixed 150-pixel width. The six image columns
                // were set to Fill in the loop, so they share the rest of the row.
                l_DataGridView_defaultstatusoutput.Columns[6].Width = 150;
                l_DataGridView_defaultstatusoutput.Columns[6].Name = Properties.Resources.tbl_SetToStatusBeforeLastPowerdown;
                // Bit 7 is tested apart from the output bits. It fills the checkbox column
                // labelled with the resource for the status before the last power-down.
                if ((l_defaultstatus_output & (UInt64)Math.Pow(2, 7)) != 0)
                {
                    l_DataGridView_defaultstatusoutput.Rows[0].Cells[6].Value = true;
                }
                else
                {
                    l_DataGridView_defaultstatusoutput.Rows[0].Cells[6].Value = false;
                }

                // The lower pane gets a second UC_DataGrid and relies on the same GroupBox and
                // DataGridView layout as the upper one.
                UserControls.UC_DataGrid l_fim_bin_softstart = new UserControls.UC_DataGrid();
                l_fim_bin_softstart.Size = l_SplitContainer.Panel2.Size;
                l_fim_bin_softstart.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right;
                l_SplitContainer.Panel2.Controls.Add(l_fim_bin_softstart);
                GroupBox              l_GroupBox2 = (GroupBox)l_fim_bin_softstart.Controls[0];
                DataGridView          l_DataGridView_softstartcombinations = (DataGridView)l_fim_bin_softstart.Controls[0].Controls[0];
                l_GroupBox2.Text = Properties.Resources.tbl_SoftstartCombinations;
                l_DataGridView_softstartcombinations.ReadOnly = true;
                // Here column 0 is a text column for the step number. Images for outputs 1 to 6
                // sit in columns 1 to 6, and column 7 is the checkbox, so the output indexes are
                // one higher than in the grid above.
                l_DataGridView_softstartcombinations.Columns.Add(new DataGridViewTextBoxColumn());
                l_DataGridView_softstartcombinations.Columns[0].Name = Properties.Resources.tbl_SoftstartCombinations_Combination;
                l_DataGridView_softstartcombinations.Columns.Add(new DataGridViewImageColumn());
                l_DataGridView_softstartcombinations.Columns[1].Name = Properties.Resources.tbl_Output_1;
                l_DataGridView_softstartcombinations.Columns.Add(new DataGridViewImageColumn());
                l_DataGridView_softstartcombinations.Columns[2].Name = Properties.Resources.tbl_Output_2;
                l_DataGridView_softstartcombinations.Columns.Add(new DataGridViewImageColumn());
                l_DataGridView_softstartcombinations.Columns[3].Name = Properties.Resources.tbl_Output_3;
                l_DataGridView_softstartcombinations.Columns.Add(new DataGridViewImageColumn());
                l_DataGridView_softstartcombinations.Columns[4].Name = Properties.Resources.tbl_Output_4;
                l_DataGridView_softstartcombinations.Columns.Add(new DataGridViewImageColumn());
                l_DataGridView_softstartcombinations.Columns[5].Name = Properties.Resources.tbl_Output_5_NormallyOpen;
                l_DataGridView_softstartcombinations.Columns.Add(new DataGridViewImageColumn());
                l_DataGridView_softstartcombinations.Columns[6].Name = Properties.Resources.tbl_Output_6_NormallyOpen;
                l_DataGridView_softstartcombinations.Columns.Add(new DataGridViewCheckBoxColumn());
                l_DataGridView_softstartcombinations.Columns[7].Width = 150;
                l_DataGridView_softstartcombinations.Columns[7].Name = Properties.Resources.tbl_SetToStatusOfLastCombination;

                // Each parsed combination gets one row, and exactly five rows are built. Row r
                // shows step number r+1 and reads l_combinations_split[r], so any values past the
                // fifth are ignored.
                for (int r = 0; r < 5; r++)
                {
                    l_DataGridView_softstartcombinations.Rows.Add();
                    l_DataGridView_softstartcombinations.Rows[r].Cells[0].Value = r + 1;
                    for (int c = 0; c < 6; c++)
                    {
                        // The Fill mode is reassigned on every row pass. The value is the same
                        // each time, so only the first pass has an effect.
                        l_DataGridView_softstartcombinations.Columns[c + 1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                        // Bit c of the step's value drives the image in column c+1. For example, a
                        // value of 0x03 turns on outputs 1 and 2 for that step and leaves the
                        // others off.
                        if ((l_combinations_split[r] & (UInt64)Math.Pow(2, c)) != 0)
                        {
                            l_DataGridView_softstartcombinations.Rows[r].Cells[c + 1].Value = Properties.Resources.output_on;
                        }
                        else
                        {
                            l_DataGridView_softstartcombinations.Rows[r].Cells[c + 1].Value = Properties.Resources.output_off;
                        }
                    }
                    // As in the default-state grid, bit 7 sets the checkbox, here labelled with
                    // the resource for the status of the last combination. Bit 6 is skipped.
                    if ((l_combinations_split[r] & (UInt64)Math.Pow(2, 7)) != 0)
                    {
                        l_DataGridView_softstartcombinations.Rows[r].Cells[7].Value = true;
                    }
                    else
                    {
                        l_DataGridView_softstartcombinations.Rows[r].Cells[7].Value = false;
                    }
                }
            }
            else
            {
                // This warning is the only visible result when the encoding value is not 1, and no
                // exception is raised in that case.
                MessageBox.Show(Properties.Resources.msg_fim_Encoding_bin, Properties.Resources.msg_Attention, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #endregion

        #region node r fim DebounceTime

        private void Read_fim_DebounceTime()
        {
            // This is a single read. The unsigned value it returns is shown as its decimal text.
            List<_SML_Message> l_List = _SML_Message.Build_GetProcParameterRequest(Properties.Resources.node_r_fim_DebounceTimeInputSignal_OBIS);
            GetProcParameterResponse l_Response = this.ReadProcParameter(l_List);

            if (l_Response == null)
            {
                throw new Exception();
            }

            // UC_SingleValue is expected to hold a GroupBox as its first control, with a TextBox
            // as that box's first child. The casts below depend on this and throw
            // InvalidCastException otherwise.
            UserControls.UC_SingleValue l_fim_DebounceTimeInputSignal = new UserControls.UC_SingleValue();
            // Width and height are copied from Panel2 at this moment, and the four-side anchor
            // keeps the control sized to the panel afterwards.
            l_fim_DebounceTimeInputSignal.Width = splitContainerConfiguration.Panel2.Width;
            l_fim_DebounceTimeInputSignal.Height = splitContainerConfiguration.Panel2.Height;
            l_fim_DebounceTimeInputSignal.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right;
            this.splitContainerConfiguration.Panel2.Controls.Add(l_fim_DebounceTimeInputSignal);
            GroupBox l_GroupBox = (GroupBox)l_fim_DebounceTimeInputSignal.Controls[0];
            l_GroupBox.Text = Properties.Resources.node_w_fim_DebounceTimeInputSignal_Text;
            TextBox l_TextBox = (TextBox)l_fim_DebounceTimeInputSignal.Controls[0].Controls[0];
            l_TextBox.ReadOnly = true;
            // The number is shown with ToString's default formatting and no unit or scaling. The
            // read-only TextBox keeps the user from editing a value that is never written back
            // here.
            l_TextBox.Text = l_Response.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value.ToString();
        }

        #endregion

        #region node r fim TimeoutBridgingMode

        /// <summary>
        /// This repeats the debounce-time layout step for step. Only the OBIS resource and the
        /// group box title differ.
        /// </summary>
        private void Read_fim_TimeoutBridgingMode()
        {
            List<_SML_Message> l_List = _SML_Message.Build_GetProcParameterRequest(Properties.Resources.node_r_fim_TimeoutBridgingMode_OBIS);
            GetProcParameterResponse l_Response = this.ReadProcParameter(l_List);

            if (l_Response == null)
            {
                throw new Exception();
            }

            UserControls.UC_SingleValue l_fim_DebounceTimeInputSignal = new UserControls.UC_SingleValue();
            l_fim_DebounceTimeInputSignal.Width = splitContainerConfiguration.Panel2.Width;
            l_fim_DebounceTimeInputSignal.Height = splitContainerConfiguration.Panel2.Height;
            l_fim_DebounceTimeInputSignal.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right;
            this.splitContainerConfiguration.Panel2.Controls.Add(l_fim_DebounceTimeInputSignal);
            GroupBox l_GroupBox = (GroupBox)l_fim_DebounceTimeInputSignal.Controls[0];
            l_GroupBox.Text = Properties.Resources.node_w_fim_TimeoutBridgingMode_Text;
            TextBox l_TextBox = (TextBox)l_fim_DebounceTimeInputSignal.Controls[0].Controls[0];
            l_TextBox.ReadOnly = true;
            // The unsigned value goes straight into the read-only text box as decimal text.
            l_TextBox.Text = l_Response.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value.ToString();
        }

        #endregion

        #region node r fim StatusOutputs

        private void Read_fim_StatusOutputs()
        {
            // The mask is read once. Bits 0 to 3 give outputs 1 to 4, and bits 4 and 5 each drive
            // a pair of complementary columns.
            UInt64 l_statusoutput = 0;
            List<_SML_Message> l_List = _SML_Message.Build_GetProcParameterRequest(Properties.Resources.node_r_fim_StatusOutputs_OBIS);

            GetProcParameterResponse l_Response = this.ReadProcParameter(l_List);

            if (l_Response == null)
            {
                throw new Exception();
            }

            l_statusoutput = l_Response.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value;

            // The grid fills the whole of Panel2, with no split, because it has only one row.
            UserControls.UC_DataGrid l_fim_StatusOutputs = new UserControls.UC_DataGrid();
            l_fim_StatusOutputs.Size = splitContainerConfiguration.Panel2.Size;
            l_fim_StatusOutputs.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right;
            this.splitContainerConfiguration.Panel2.Controls.Add(l_fim_StatusOutputs);

            GroupBox l_GroupBox1 = (GroupBox)l_fim_StatusOutputs.Controls[0];
            l_GroupBox1.Text = Properties.Resources.node_r_fim_StatusOutputs_Text;
            DataGridView l_DataGridView_StatusOutputs = (DataGridView)l_fim_StatusOutputs.Controls[0].Controls[0];
            l_DataGridView_StatusOutputs.ReadOnly = true;
            // Eight image columns are added: four single outputs, then a normally-open and
            // normally-closed pair for output 5, then a pair for output 6. Columns 4 to 7 depend
            // on this order.
            l_DataGridView_StatusOutputs.Columns.Add(new DataGridViewImageColumn());
            l_DataGridView_StatusOutputs.Columns.Add(new DataGridViewImageColumn());
            l_DataGridView_StatusOutputs.Columns.Add(new DataGridViewImageColumn());
            l_DataGridView_StatusOutputs.Columns.Add(new DataGridViewImageColumn());
            l_DataGridView_StatusOutputs.Columns.Add(new DataGridViewImageColumn());
            l_DataGridView_StatusOutputs.Columns.Add(new DataGridViewImageColumn());
            l_DataGridView_StatusOutputs.Columns.Add(new DataGridViewImageColumn());
            l_DataGridView_StatusOutputs.Columns.Add(new DataGridViewImageColumn());
            // One row has to exist before the cell assignments below.
            l_DataGridView_StatusOutputs.Rows.Add();
            // Only bits 0 to 3 are handled in this loop. For example, a mask of 0x05 turns on
            // outputs 1 and 3.
            for (int i = 0; i < 4; i++)
            {
                if ((l_statusoutput & (UInt64)Math.Pow(2, i)) != 0)
                {
                    l_DataGridView_StatusOutputs.Rows[0].Cells[i].Value = Properties.Resources.output_on;
                }
                else
                {
                    l_DataGridView_StatusOutputs.Rows[0].Cells[i].Value = Properties.Resources.output_off;
                }
            }
            // Column names can be set after the cell values are filled. This step relabels the
            // headers and leaves the images alone.
            l_DataGridView_StatusOutputs.Columns[0].Name = Properties.Resources.tbl_Output_1;
            l_DataGridView_StatusOutputs.Columns[1].Name = Properties.Resources.tbl_Output_2;
            l_DataGridView_StatusOutputs.Columns[2].Name = Properties.Resources.tbl_Output_3;
            l_DataGridView_StatusOutputs.Columns[3].Name = Properties.Resources.tbl_Output_4;
            l_DataGridView_StatusOutputs.Columns[4].Name = Properties.Resources.tbl_Output_5_NormallyOpen;
            l_DataGridView_StatusOutputs.Columns[5].Name = Properties.Resources.tbl_Output_5_NormallyClosed;
            // The output-5 pair always shows one on and one off. When bit 4 is clear, the
            // normally-closed column (5) is on and the normally-open column (4) is off. When the
            // bit is set, the two swap. For example, 0x11 (17) shows output 1 on and column 4 on,
            // column 5 off.
            if ((l_statusoutput & (UInt64)Math.Pow(2, 4)) == 0)
            {
                l_DataGridView_StatusOutputs.Rows[0].Cells[5].Value = Properties.Resources.output_on;
                l_DataGridView_StatusOutputs.Rows[0].Cells[4].Value = Properties.Resources.output_off;
            }
            else
            {
                l_DataGridView_StatusOutputs.Rows[0].Cells[4].Value = Properties.Resources.output_on;
                l_DataGridView_StatusOutputs.Rows[0].Cells[5].Value = Properties.Resources.output_off;
            }
            l_DataGridView_StatusOutputs.Columns[6].Name = Properties.Resources.tbl_Output_6_NormallyOpen;
            l_DataGridView_StatusOutputs.Columns[7].Name = Properties.Resources.tbl_Output_6_NormallyClosed;
            // Bit 5 drives the output-6 pair the same way, with columns 6 and 7. In the 0x11
            // example bit 5 is clear, so column 7 shows on and column 6 off.
            if ((l_statusoutput & (UInt64)Math.Pow(2, 5)) == 0)
            {
                l_DataGridView_StatusOutputs.Rows[0].Cells[7].Value = Properties.Resources.output_on;
                l_DataGridView_StatusOutputs.Rows[0].Cells[6].Value = Properties.Resources.output_off;
            }
            else
            {
                l_DataGridView_StatusOutputs.Rows[0].Cells[6].Value = Properties.Resources.output_on;
                l_DataGridView_StatusOutputs.Rows[0].Cells[7].Value = Properties.Resources.output_off;
            }
        }
        #endregion

        #region node r pq SettingsCurrentQuality

        private void Read_pq_SettingsCurrentQuality()
        {
            // The response is a parameter tree with one child per setting. It is read by position,
            // not by name.
            List<_SML_Message> l_List = _SML_Message.Build_GetProcParameterRequest(Properties.Resources.node_r_pq_SettingsCurrentQuality_OBIS);
            GetProcParameterResponse l_Response = this.ReadProcParameter(l_List);

            if (l_Response == null)
            {
                throw new Exception();
            }

            UserControls.UC_DataGrid l_pq_SettingsCurrentQuality = new UserControls.UC_DataGrid();
            l_pq_SettingsCurrentQuality.Width = splitContainerConfiguration.Panel2.Width;
            l_pq_SettingsCurrentQuality.Height = splitContainerConfiguration.Panel2.Height;
            l_pq_SettingsCurrentQuality.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right;
            this.splitContainerConfiguration.Panel2.Controls.Add(l_pq_SettingsCurrentQuality);
            GroupBox l_GroupBox = (GroupBox)l_pq_SettingsCurrentQuality.Controls[0];
            l_GroupBox.Text = Properties.Resources.node_r_pq_SettingsCurrentQuality_Text;
            // This uses the same GroupBox and DataGridView layout expected of UC_DataGrid
            // elsewhere: one column for labels and one for values.
            DataGridView l_DataGridView = (DataGridView)l_pq_SettingsCurrentQuality.Controls[0].Controls[0];
            l_DataGridView.ReadOnly = true;
            l_DataGridView.Columns.Add(new DataGridViewTextBoxColumn());
            l_DataGridView.Columns.Add(new DataGridViewTextBoxColumn());

            List<int> l_Widths = new List<int>();

            l_DataGridView.Columns[0].Name = Properties.Resources.uc_pq_FieldName;
            // AllCells makes each column fit its header and cell contents. The widths measured
            // this way are captured after the rows are filled.
            l_DataGridView.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

            l_DataGridView.Columns[1].Name = Properties.Resources.uc_pq_ValueOrThresh;
            l_DataGridView.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

            // Nine rows are added in one call, for indexes 0 to 8, and each one pairs a label
            // resource with one tree child of the same index.
            l_DataGridView.Rows.Add(9);
            l_DataGridView.Rows[0].Cells[0].Value = Properties.Resources.uc_pq_Settings_ThreshCritOvervoltage;
            // Children 0 to 4 are read as the integer of an SMLPeriodEntry. A tree with fewer than
            // nine children throws ArgumentOutOfRangeException at the first missing index.
            l_DataGridView.Rows[0].Cells[1].Value = l_Response.ParameterTree.ChildList[0].ParameterValue.SMLPeriodEntry.Value.IntegerValue.Value;
            l_DataGridView.Rows[1].Cells[0].Value = Properties.Resources.uc_pq_Settings_ThreshOvervoltage;
            l_DataGridView.Rows[1].Cells[1].Value = l_Response.ParameterTree.ChildList[1].ParameterValue.SMLPeriodEntry.Value.IntegerValue.Value;
            l_DataGridView.Rows[2].Cells[0].Value = Properties.Resources.uc_pq_Settings_ThreshUndervoltage;
            l_DataGridView.Rows[2].Cells[1].Value = l_Response.ParameterTree.ChildList[2].ParameterValue.SMLPeriodEntry.Value.IntegerValue.Value;
            l_DataGridView.Rows[3].Cells[0].Value = Properties.Resources.uc_pq_Settings_ThreshCritUndervoltage;
            l_DataGridView.Rows[3].Cells[1].Value = l_Response.ParameterTree.ChildList[3].ParameterValue.SMLPeriodEntry.Value.IntegerValue.Value;
            l_DataGridView.Rows[4].Cells[0].Value = Properties.Resources.uc_pq_Settings_ThreshPhaseFailure;
            l_DataGridView.Rows[4].Cells[1].Value = l_Response.ParameterTree.ChildList[4].ParameterValue.SMLPeriodEntry.Value.IntegerValue.Value;
            l_DataGridView.Rows[5].Cells[0].Value = Properties.Resources.uc_pq_Settings_TimeThreshCritOverUndervoltage;
            // Children 5 to 8 are read as an unsigned SMLValue, not a period entry, so the value's
            // shape switches at this index.
            l_DataGridView.Rows[5].Cells[1].Value = l_Response.ParameterTree.ChildList[5].ParameterValue.SMLValue.UnsignedValue.Value;
            l_DataGridView.Rows[6].Cells[0].Value = Properties.Resources.uc_pq_Settings_TimeThreshOverUndervoltage;
            l_DataGridView.Rows[6].Cells[1].Value = l_Response.ParameterTree.ChildList[6].ParameterValue.SMLValue.UnsignedValue.Value;
            l_DataGridView.Rows[7].Cells[0].Value = Properties.Resources.uc_pq_Settings_TimeThreshNominalVoltage;
            l_DataGridView.Rows[7].Cells[1].Value = l_Response.ParameterTree.ChildList[7].ParameterValue.SMLValue.UnsignedValue.Value;
            l_DataGridView.Rows[8].Cells[0].Value = Properties.Resources.uc_pq_Settings_TimeThreshPhaseFailure;
            l_DataGridView.Rows[8].Cells[1].Value = l_Response.ParameterTree.ChildList[8].ParameterValue.SMLValue.UnsignedValue.Value;

            // The content-fitted widths are stored before auto-sizing is turned off. Resetting
            // them right away keeps the columns at the width measured from the filled cells
            // instead of having them measured again later.
            l_Widths.Add(l_DataGridView.Columns[0].Width);
            l_Widths.Add(l_DataGridView.Columns[1].Width);
            l_DataGridView.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            l_DataGridView.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            l_DataGridView.Columns[0].Width = l_Widths[0];
            l_DataGridView.Columns[1].Width = l_Widths[1];
        }
        #endregion

        #region node r pq ThreshPhaseAngles

        private void Read_pq_ThreshPhaseAngles()
        {
            // The tree has seven children read by position: lower and upper limits for three pairs
            // of phase quantities, then one time value.
            List<_SML_Message> l_List = _SML_Message.Build_GetProcParameterRequest(Properties.Resources.node_r_pq_ThreshPhaseAngles_OBIS);
            GetProcParameterResponse l_Response = this.ReadProcParameter(l_List);

            if (l_Response == null)
            {
                throw new Exception();
            }

            UserControls.UC_DataGrid l_pq_ThreshPhaseAngles = new UserControls.UC_DataGrid();
            l_pq_ThreshPhaseAngles.Width = splitContainerConfiguration.Panel2.Width;
            l_pq_ThreshPhaseAngles.Height = splitContainerConfiguration.Panel2.Height;
            l_pq_ThreshPhaseAngles.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right;
            this.splitContainerConfiguration.Panel2.Controls.Add(l_pq_ThreshPhaseAngles);
            GroupBox l_GroupBox = (GroupBox)l_pq_ThreshPhaseAngles.Controls[0];
            l_GroupBox.Text = Properties.Resources.node_r_pq_ThreshPhaseAngles_Text;
            // This uses the same GroupBox and DataGridView layout as the other grid views, with a
            // label column and a value column that auto-size to their cells at first.
            DataGridView l_DataGridView = (DataGridView)l_pq_ThreshPhaseAngles.Controls[0].Controls[0];
            l_DataGridView.ReadOnly = true;
            l_DataGridView.Columns.Add(new DataGridViewTextBoxColumn());
            l_DataGridView.Columns.Add(new DataGridViewTextBoxColumn());

            List<int> l_Widths = new List<int>();

            l_DataGridView.Columns[0].Name = Properties.Resources.uc_pq_FieldName;
            l_DataGridView.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

            l_DataGridView.Columns[1].Name = Properties.Resources.uc_pq_ValueOrThresh;
            l_DataGridView.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

            // Seven rows are added at once, for indexes 0 to 6, one per tree child.
            l_DataGridView.Rows.Add(7);
            l_DataGridView.Rows[0].Cells[0].Value = Properties.Resources.uc_pq_PhaseAngles_ThreshIL1UL1_LowerLimit;
            // Children 0 to 5 come as signed integers inside SMLPeriodEntry, paired as a lower
            // limit then an upper limit for each phase. A tree shorter than seven children throws
            // ArgumentOutOfRangeException.
            l_DataGridView.Rows[0].Cells[1].Value = l_Response.ParameterTree.ChildList[0].ParameterValue.SMLPeriodEntry.Value.IntegerValue.Value;
            l_DataGridView.Rows[1].Cells[0].Value = Properties.Resources.uc_pq_PhaseAngles_ThreshIL1UL1_UpperLimit;
            l_DataGridView.Rows[1].Cells[1].Value = l_Response.ParameterTree.ChildList[1].ParameterValue.SMLPeriodEntry.Value.IntegerValue.Value;
            l_DataGridView.Rows[2].Cells[0].Value = Properties.Resources.uc_pq_PhaseAngles_ThreshIL2UL2_LowerLimit;
            l_DataGridView.Rows[2].Cells[1].Value = l_Response.ParameterTree.ChildList[2].ParameterValue.SMLPeriodEntry.Value.IntegerValue.Value;
            l_DataGridView.Rows[3].Cells[0].Value = Properties.Resources.uc_pq_PhaseAngles_ThreshIL2UL2_UpperLimit;
            l_DataGridView.Rows[3].Cells[1].Value = l_Response.ParameterTree.ChildList[3].ParameterValue.SMLPeriodEntry.Value.IntegerValue.Value;
            l_DataGridView.Rows[4].Cells[0].Value = Properties.Resources.uc_pq_PhaseAngles_ThreshIL3UL3_LowerLimit;
            l_DataGridView.Rows[4].Cells[1].Value = l_Response.ParameterTree.ChildList[4].ParameterValue.SMLPeriodEntry.Value.IntegerValue.Value;
            l_DataGridView.Rows[5].Cells[0].Value = Properties.Resources.uc_pq_PhaseAngles_ThreshIL3UL3_UpperLimit;
            l_DataGridView.Rows[5].Cells[1].Value = l_Response.ParameterTree.ChildList[5].ParameterValue.SMLPeriodEntry.Value.IntegerValue.Value;
            l_DataGridView.Rows[6].Cells[0].Value = Properties.Resources.uc_pq_PhaseAngles_TimeThresh;
            // The last child, index 6, is an unsigned SMLValue, like the time settings in the
            // current-quality view.
            l_DataGridView.Rows[6].Cells[1].Value = l_Response.ParameterTree.ChildList[6].ParameterValue.SMLValue.UnsignedValue.Value;

            // Here too the auto-sized widths are captured, then auto-sizing is turned off and the
            // same widths are set again, so the columns keep the width that fits the filled rows.
            l_Widths.Add(l_DataGridView.Columns[0].Width);
            l_Widths.Add(l_DataGridView.Columns[1].Width);
            l_DataGridView.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            l_DataGridView.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            l_DataGridView.Columns[0].Width = l_Widths[0];
            l_DataGridView.Columns[1].Width = l_Widths[1];
        }
        #endregion
    }
}
