/*
 * Sends SML requests through Communication.SendReceiveSMLMessage and interprets the replies. The
 * write paths reduce the replies to success, or to the first failing attention number. The read
 * paths take the first GetProcParameterResponse or GetProfilePackResponse. Each Read_* method
 * requests its parameters one at a time, throws a bare Exception as soon as a reply is missing,
 * and only then adds a read-only user control to splitContainerConfiguration.Panel2. These methods
 * do not clear the panel themselves. The EEG readers first read the output encoding and go on only
 * when it is 0; otherwise they show a warning and add nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using NorroRo.Properties;
using NorroRo.SML_Communication;
using NorroRo.GUI.UserControls;

namespace NorroRo.GUI
{
    /// <summary>
    /// Main GUI
    /// </summary>
    public partial class DlgMain : Form
    {
        /// <summary>
        /// Sending a phrase which should cause a success message (<see cref="SMLWriteRequest"/>).<br/>
        /// If it fails, the attention number of the error is returned
        /// </summary>
        /// <param name="sendMessage">Phrase which should cause success (<see cref="SMLWriteRequest"/>)</param>
        /// <returns>Empty string = success, otherwise the attention number of the error</returns>
        private string SendWriteRequest(
            List<_SML_Message> sendMessage
        )
        {
            // Nothing is caught here, so transport exceptions reach the caller. Replies without
            // any AttentionResponse count as success.
            List<_SML_Message> messages = Communication.SendReceiveSMLMessage(sendMessage);

            return this.CheckWriteRequestAnswer(messages);
        }

        /// <summary>
        /// Sending a phrase which should cause a success message (<see cref="SMLWriteRequest"/>) in the Application of the mfp.<br/>
        /// If not it fails -> Message box shows error message
        /// </summary>
        /// <param name="sendMessage">Phrase which should cause success (<see cref="SMLWriteRequest"/>)</param>
        /// <returns>true = success</returns>
        private bool SendAPLWriteRequest(
            List<_SML_Message> sendMessage
        )
        {
            // Same flow as SendWriteRequest, but the check also accepts the APL-not-set attention
            // number as success.
            List<_SML_Message> messages = Communication.SendReceiveSMLMessage(sendMessage);

            return this.CheckAPLWriteRequestAnswer(messages);
        }

        /// <summary>
        /// Sending XML-Message and checks the answer of the 
        /// smart meter gateway for errors
        /// </summary>
        /// <param name="messagePDU">PDU-Message to send (XML-Messages)</param>
        /// <returns>Empty string = success, otherwise the attention number of the error</returns>
        private string SendWriteRequest(
            string messagePDU
        )
        {
            // Forwards with a delay of -1 and the default empty IP address. What -1 selects is
            // decided inside Communication.SendReceiveSMLMessage.
            return this.SendWriteRequest(messagePDU, -1);
        }

        /// <summary>
        /// Sending XML-Message and checks the answer of the 
        /// smart meter gateway for errors
        /// </summary>
        /// <param name="messagePDU">PDU-Message to send (XML-Messages)</param>
        /// <param name="delay">Delay of the message (<see cref="Communication.SendReceiveSMLMessage"/>)</param>
        /// <param name="IPAddress">IP-Address which should be used for the connection</param>
        /// <returns>Empty string = success, otherwise the attention number of the error</returns>
        private string SendWriteRequest(
            string messagePDU,
            int delay,
            string IPAddress = ""
        )
        {
            // Passes the delay and IP address straight to the transport. An empty address is
            // passed through as it is.
            List<_SML_Message> messages = Communication.SendReceiveSMLMessage(messagePDU, delay, IPAddress);

            return this.CheckWriteRequestAnswer(messages);
        }

        /// <summary>
        /// Check if there has been an error in the message (like Authorization or missing certificate)
        /// </summary>
        /// <param name="messages">All returned messages</param>
        /// <returns>Empty string = success, otherwise the attention number of the error</returns>
        private string CheckWriteRequestAnswer(
            List<_SML_Message> messages
        )
        {
            // Only replies whose first body is an AttentionResponse are examined; all others are
            // ignored. The OK and OK-Delay numbers both count as success. Example: replies [Open,
            // Attention(OK), Attention(X), Close] return X. An empty list, or one with no
            // attention replies, returns "".
            AttentionResponse attentionRes;
            bool success = true;
            foreach (_SML_Message message in messages)
            {
                if (
                    message.MessageBody.Count > 0 &&
                    message.MessageBody[0].GetType() == typeof(AttentionResponse)
                )
                {
                    attentionRes = ((AttentionResponse)(message.MessageBody[0]));
                    success = (
                            attentionRes.AttentionNo.Value == Resources.attentionRes_OK_OBIS || 
                            attentionRes.AttentionNo.Value == Resources.attentionRes_OK_Delay_OBIS
                    );

                    // Returns at the first failure, so a later OK reply cannot hide an earlier
                    // error.
                    if (!success)
                    {
                        return attentionRes.AttentionNo.Value;
                    }
                }
            }

            return "";
        }

        /// <summary>
        /// Check the attention number for a known error (like No profile entries). Error will be written as an messagebox
        /// </summary>
        /// <param name="AttentionNo">Attention number of the response</param>
        /// <returns>true = known error has been reported</returns>
        private bool reportAttentionResponse(string AttentionNo)
        {
            // Shows a message box for four known attention numbers and returns true. For any other
            // number it shows nothing and returns false, leaving any message to the caller.
            bool success = true;
            if (AttentionNo == Resources.attentionRes_NoProfileEntry_OBIS)
            {
                MessageBox.Show(Resources.msg_NoProfileEntry, Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                
            }
            else if (AttentionNo == Resources.attentionRes_NoProfileEntriesInRange_OBIS)
            {
                MessageBox.Show(Resources.msg_NoProfileEntriesInRange, Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (AttentionNo == Resources.attentionRes_NoContactToBaseDevice_OBIS)
            {
                MessageBox.Show(Resources.msg_NoContactToBaseDevice, Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (AttentionNo == Resources.attentionRes_Authorization_OBIS)
            {
                MessageBox.Show(Resources.msg_Authorization, Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Check if there has been any error while setting the application protocol.
        /// </summary>
        /// <param name="messages">All returned messages</param>
        /// <returns>true = success</returns>
        private bool CheckAPLWriteRequestAnswer(
            List<_SML_Message> messages
        )
        {
            // Works like CheckWriteRequestAnswer but returns a bool and also accepts the
            // APL-not-set number.
            AttentionResponse attentionRes;
            bool success = true;
            foreach (_SML_Message message in messages)
            {
                if (
                    message.MessageBody.Count > 0 &&
                    message.MessageBody[0].GetType() == typeof(AttentionResponse)
                )
                {
                    attentionRes = ((AttentionResponse)(message.MessageBody[0]));
                    success = (
                            attentionRes.AttentionNo.Value == Resources.attentionRes_OK_OBIS ||
                            attentionRes.AttentionNo.Value == Resources.attentionRes_OK_Delay_OBIS ||
                            attentionRes.AttentionNo.Value == Resources.attentionRes_APLNotSet_OBIS
                    );

                    if (!success)
                    {
                        // Leaving the loop keeps success false. Without the break, a later OK
                        // reply would reassign success to true and hide the error.
                        break;
                    }
                }
            }

            return success;
        }

        /// <summary>
        /// Sends a Get-Procparameter (<see cref="Communication.SendReceiveSMLMessage"/>), receive the response and returns the result (<see cref="GetProcParameterResponse"/>)
        /// </summary>
        /// <param name="sendMessage">Message to send (Get-Procparameter)</param>
        /// <returns>Result of Get-ProcParameter (<see cref="GetProcParameterResponse"/>)</returns>
        private GetProcParameterResponse ReadProcParameter(
            List<_SML_Message> sendMessage
        )
        {
            // Returns the first reply body that is a GetProcParameterResponse. Attention replies
            // are ignored here. Null means none arrived, and every Read_* caller treats that as
            // failure and throws.
            List<_SML_Message> messages = Communication.SendReceiveSMLMessage(sendMessage);

            foreach (_SML_Message message in messages)
            {
                if (message.MessageBody.Count > 0 &&
                    message.MessageBody[0].GetType() == typeof(GetProcParameterResponse)
                )
                {
                    return (GetProcParameterResponse)(message.MessageBody[0]);
                }
            }

            return null;
        }

        /// <summary>
        /// Sends a Get-Profile (<see cref="Communication.SendReceiveSMLMessage"/>), receive the response and checks the responding values (<see cref="GetProfilePackResponse"/>)
        /// Unexpected answers (like user profile not enabled), show up as messages
        /// </summary>
        /// <param name="sendMessage">Message to send (Get-Profile)</param>
        /// <returns>Result of Get-Profile (<see cref="GetProfilePackResponse"/>)</returns>
        private GetProfilePackResponse ReadProfile(
            List<_SML_Message> sendMessage
        )
        {
            // Returns the first GetProfilePackResponse. If an attention for no profile entry, or
            // no entries in range, comes first, the user is told and an empty response object is
            // returned so the caller can go on with no entries. Other attention replies are
            // skipped, and null is returned when nothing matches.
            List<_SML_Message> messages = Communication.SendReceiveSMLMessage(sendMessage);

            foreach (_SML_Message message in messages)
            {
                if (
                    message.MessageBody.Count > 0 &&
                    message.MessageBody[0].GetType() == typeof(GetProfilePackResponse)
                )
                {
                    return (GetProfilePackResponse)(message.MessageBody[0]);
                }

                //No profile entry (e.g. User Profile not enabled), show message and return empty GetProfilePack

                else if (
                    message.MessageBody.Count > 0 &&
                    //if there is not a single profile entry - attention response NoProfileEntry
                    (
                        message.MessageBody[0].GetType() == typeof(AttentionResponse) && 
                        ((AttentionResponse)(message.MessageBody[0])).AttentionNo.Value == Resources.attentionRes_NoProfileEntry_OBIS
                    ) 
                    || 
                    (
                        message.MessageBody.Count > 0 &&
                        message.MessageBody[0].GetType() == typeof(AttentionResponse) &&
                        ((AttentionResponse)(message.MessageBody[0])).AttentionNo.Value == Resources.attentionRes_NoProfileEntriesInRange_OBIS
                    )
                )
                {
                    // Both attention numbers lead to the same message text here, unlike
                    // reportAttentionResponse, which shows a separate message for each.
                    MessageBox.Show(Resources.msg_NoProfileEntry);
                    return new GetProfilePackResponse();
                }
            }

            return null;
        }

        /// <summary>
        /// Reads one unsigned value and shows it as decimal text in a single-value control.
        /// </summary>
        private void Read_p_MDPCapturePeriod()
        {
            //Read out (<see cref="r_p_MDPCapturePeriod.cs"/>)
            List<_SML_Message> messages = _SML_Message.Build_GetProcParameterRequest(Resources.node_r_p_MDPCapturePeriod_OBIS);

            GetProcParameterResponse response = this.ReadProcParameter(messages);
            // The check comes before any control is created, so a failed read adds nothing to the
            // panel.
            if (response == null)
            {
                throw new Exception();
            }

            // Show
            UC_SingleValue element = new UC_SingleValue();
            // The control is sized to the panel and anchored on all sides, the same layout used by
            // every reader in this class.
            element.Width = this.splitContainerConfiguration.Panel2.Width;
            element.Height = this.splitContainerConfiguration.Panel2.Height;
            element.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) |
                            AnchorStyles.Left) | AnchorStyles.Right));
            this.splitContainerConfiguration.Panel2.Controls.Add(element);

            GroupBox group = (GroupBox)element.Controls[0];
            group.Text = Resources.node_w_p_MDPCapturePeriod_Text;

            // The text box is the first child of the group box, which in turn is reached by index
            // inside UC_SingleValue.
            TextBox txtbox = (TextBox)element.Controls[0].Controls[0];
            txtbox.ReadOnly = true;
            txtbox.Text = response.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value.ToString();
        }

        /// <summary>
        /// Shows the output encoding as two radio buttons. A value of 0 checks the button labelled
        /// EEG, and any non-zero value checks the binary one. Example: 1 and 5 both select binary.
        /// </summary>
        private void Read_fim_OutputEncoding()
        {
            //Read out (<see cref="r_fim_OutputEncoding.cs"/>)
            List<_SML_Message> messages = _SML_Message.Build_GetProcParameterRequest(Resources.node_r_fim_OutputEncoding_OBIS);

            GetProcParameterResponse response = this.ReadProcParameter(messages);
            if (response == null)
            {
                throw new Exception();
            }

            // Show
            UC_SingleSwitch element = new UC_SingleSwitch();
            element.Width = this.splitContainerConfiguration.Panel2.Width;
            element.Height = this.splitContainerConfiguration.Panel2.Height;
            element.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) |
                            AnchorStyles.Left) | AnchorStyles.Right));
            this.splitContainerConfiguration.Panel2.Controls.Add(element);

            GroupBox group = (GroupBox)element.Controls[0];
            group.Text = Resources.node_r_fim_OutputEncoding_Text;

            // Index 1 of the group holds the button used for value 0, and index 0 holds the one
            // for non-zero values.
            RadioButton radiobutton_true = (RadioButton)element.Controls[0].Controls[1];
            RadioButton radiobutton_false = (RadioButton)element.Controls[0].Controls[0];
            // With AutoCheck off, clicks do not change which button is checked, but setting
            // Checked in code still works.
            radiobutton_true.AutoCheck = false;
            radiobutton_false.AutoCheck = false;
            radiobutton_true.Text = Resources.node_r_fim_EEG_Text;
            radiobutton_false.Text = Resources.node_r_fim_bin_Text;

            if (response.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value == 0)
            {
                radiobutton_true.Checked = true;
            }
            else
            {
                radiobutton_false.Checked = true;
            }
        }

        private void Read_fim_Softstart()
        {
            // These starting values never reach the display: every read below either overwrites
            // its variable or throws before the control is built.
            ulong startvoltage = 1;
            ulong startphases = 3;
            ulong fixdelay = 0;
            ulong randelay = 60;

            //Read out (<see cref="r_fim_Softstart.cs"/>)

            //---StartCondition VoltageLevel
            List<_SML_Message> messages = _SML_Message.Build_GetProcParameterRequest(Resources.node_r_fim_Softstart_StartConditionVoltageLevel_OBIS);

            // The four parameters are read in sequence. A failure at any step throws, so a partial
            // table is never shown.
            GetProcParameterResponse response = this.ReadProcParameter(messages);
            if (response == null)
            {
                throw new Exception();
            }

            startvoltage = response.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value;

            //---StartCondition NumPhases
            messages = _SML_Message.Build_GetProcParameterRequest(Resources.node_r_fim_Softstart_StartConditionNumPhases_OBIS);
            response = this.ReadProcParameter(messages);

            if (response == null)
            {
                throw new Exception();
            }

            startphases = response.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value;

            //---FixedDelay
            messages = _SML_Message.Build_GetProcParameterRequest(Resources.node_r_fim_Softstart_FixedDelay_OBIS);

            response = this.ReadProcParameter(messages);
            if (response == null)
            {
                throw new Exception();
            }
            fixdelay = response.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value;

            //---RandomDelay
            messages = _SML_Message.Build_GetProcParameterRequest(Resources.node_r_fim_Softstart_RandomDelay_OBIS);

            response = this.ReadProcParameter(messages);

            if (response == null)
            {
                throw new Exception();
            }

            randelay = response.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value;

            // Show
            UC_DataGrid element = new UC_DataGrid();
            element.Width = this.splitContainerConfiguration.Panel2.Width;
            element.Height = this.splitContainerConfiguration.Panel2.Height;
            element.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) |
                            AnchorStyles.Left) | AnchorStyles.Right));
            
            this.splitContainerConfiguration.Panel2.Controls.Add(element);

            GroupBox group = (GroupBox)element.Controls[0];
            group.Text = Resources.node_r_fim_Softstart_Text;

            DataGridView txtbox = (DataGridView)element.Controls[0].Controls[0];
            txtbox.ReadOnly = true;

            //---Add columns
            txtbox.Columns.Add(new DataGridViewTextBoxColumn());
            txtbox.Columns.Add(new DataGridViewTextBoxColumn());
            txtbox.Columns[0].Name = Resources.uc_pq_FieldName;
            txtbox.Columns[0].Width = 250;
            txtbox.Columns[1].Name = Resources.tbl_Value;
            txtbox.Columns[1].Width = 200;

            // The rows are displayed in a different order from the reads: fixed delay, random
            // delay, number of phases, then voltage level.
            txtbox.Rows.Add(4);

            txtbox.Rows[0].Cells[0].Value = Resources.tbl_Softstart_FixedDelay;
            txtbox.Rows[0].Cells[1].Value = fixdelay;

            txtbox.Rows[1].Cells[0].Value = Resources.tbl_Softstart_RandomDelay;
            txtbox.Rows[1].Cells[1].Value = randelay;

            txtbox.Rows[2].Cells[0].Value = Resources.tbl_Softstart_StartConditionNumPhases;
            txtbox.Rows[2].Cells[1].Value = startphases;

            txtbox.Rows[3].Cells[0].Value = Resources.tbl_Softstart_StartConditionVoltageLevel;

            // Uses the same index-to-colour mapping as AdaptVoltageLevelComboBoxColor, with text
            // taken from resources. A value outside 0 to 2 assigns nothing, so the cell stays
            // empty and uncoloured.
            switch (startvoltage)
            {
                case 0:
                    txtbox.Rows[3].Cells[1].Value = Resources.tbl_Softstart_CritUndervoltage;
                    txtbox.Rows[3].Cells[1].Style.BackColor = System.Drawing.Color.Red;
                    txtbox.Rows[3].Cells[1].Style.ForeColor = System.Drawing.Color.White;
                    break;
                case 1:
                    txtbox.Rows[3].Cells[1].Value = Resources.tbl_Softstart_Undervoltage;
                    txtbox.Rows[3].Cells[1].Style.BackColor = System.Drawing.Color.Yellow;
                    txtbox.Rows[3].Cells[1].Style.ForeColor = System.Drawing.Color.Black;
                    break;  
                case 2:
                    txtbox.Rows[3].Cells[1].Value = Resources.tbl_Softstart_NominalVoltage;
                    txtbox.Rows[3].Cells[1].Style.BackColor = System.Drawing.Color.Green;
                    txtbox.Rows[3].Cells[1].Style.ForeColor = System.Drawing.Color.White;
                    break;
            }
        }

        /// <summary>
        /// Reads the output encoding first. Only 0, the value that Read_fim_OutputEncoding shows as
        /// EEG, leads to the four further reads and the table. Any other value shows a warning
        /// instead.
        /// </summary>
        private void Read_fim_EEG_Softstart()
        {
            //Read out (<see cref="r_fim_OutputEncoding.cs"/>)
            List<_SML_Message> messages = _SML_Message.Build_GetProcParameterRequest(Resources.node_r_fim_OutputEncoding_OBIS);

            GetProcParameterResponse response = this.ReadProcParameter(messages);
            if (response == null)
            {
                throw new Exception();
            }

            if (response.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value == 0)
            {
                // These defaults are always replaced before display, because each read below
                // either sets its variable or throws.
                ulong APLDefaultValue = 0;
                ulong RPCDefaultValue = 0;
                ulong SoftstartFirstAPLValue = 2;
                ulong SoftstartRPCValue = 0;

                //Read out (<see cref="r_fim_EEG_APLDefault.cs"/>)
                messages = _SML_Message.Build_GetProcParameterRequest(Resources.node_r_fim_EEG_APLDefault_OBIS);

                response = this.ReadProcParameter(messages);
                if (response == null)
                {
                    throw new Exception();
                }

                APLDefaultValue = response.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value;

                //Read out (<see cref="r_fim_EEG_RPCDefault.cs"/>)
                messages = _SML_Message.Build_GetProcParameterRequest(Resources.node_r_fim_EEG_RPCDefault_OBIS);

                response = this.ReadProcParameter(messages);
                if (response == null)
                {
                    throw new Exception();
                }

                RPCDefaultValue = response.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value;

                //Read out (<see cref="r_fim_EEG_SoftstartFirstAPL.cs"/>)
                messages = _SML_Message.Build_GetProcParameterRequest(Resources.node_r_fim_EEG_SoftstartFirstAPL_OBIS);

                response = this.ReadProcParameter(messages);
                if (response == null)
                {
                    throw new Exception();
                }

                SoftstartFirstAPLValue = response.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value;

                //Read out (<see cref="r_fim_EEG_SoftstartRPC.cs"/>)
                messages = _SML_Message.Build_GetProcParameterRequest(Resources.node_r_fim_EEG_SoftstartRPC_OBIS);

                response = this.ReadProcParameter(messages);
                if (response == null)
                {
                    throw new Exception();
                }

                SoftstartRPCValue = response.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value;

                // Show
                UC_DataGrid element = new UC_DataGrid();
                element.Width = this.splitContainerConfiguration.Panel2.Width;
                element.Height = this.splitContainerConfiguration.Panel2.Height;
                element.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) |
                                AnchorStyles.Left) | AnchorStyles.Right));

                this.splitContainerConfiguration.Panel2.Controls.Add(element);

                GroupBox group = (GroupBox)element.Controls[0];
                group.Text = Resources.node_r_fim_EEG_Softstart_Text;

                DataGridView txtbox = (DataGridView)element.Controls[0].Controls[0];
                txtbox.ReadOnly = true;

                //---Add columns
                txtbox.Columns.Add(new DataGridViewTextBoxColumn());
                txtbox.Columns.Add(new DataGridViewTextBoxColumn());
                txtbox.Columns[0].Name = Resources.uc_pq_FieldName;
                txtbox.Columns[0].Width = 250;
                // The value column keeps its default width, because only the first column's width
                // is set here.
                txtbox.Columns[1].Name = Resources.tbl_Value;

                txtbox.Rows.Add(4);

                txtbox.Rows[0].Cells[0].Value = Resources.tbl_EEG_APLDefault;
                txtbox.Rows[0].Cells[1].Value = APLDefaultValue;

                txtbox.Rows[1].Cells[0].Value = Resources.tbl_EEG_RPCDefault;
                txtbox.Rows[1].Cells[1].Value = RPCDefaultValue;

                txtbox.Rows[2].Cells[0].Value = Resources.tbl_EEG_SoftstartFirstAPL;
                txtbox.Rows[2].Cells[1].Value = SoftstartFirstAPLValue;

                txtbox.Rows[3].Cells[0].Value = Resources.tbl_EEG_SoftstartRPC;
                txtbox.Rows[3].Cells[1].Value = SoftstartRPCValue;

                
            }
            else
            {
                // Non-EEG encoding: a warning is shown and no control is added to the panel.
                MessageBox.Show(Resources.msg_fim_Encoding_EEG, Resources.msg_Attention, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Shows the APL level only when the output encoding is 0. Otherwise the same warning as
        /// Read_fim_EEG_Softstart appears. The level is read from the set-APL code, not a read-only
        /// code.
        /// </summary>
        private void Read_r_fim_EEG_APL()
        {
            //Read out (<see cref="r_fim_OutputEncoding.cs"/>)
            List<_SML_Message> messages = _SML_Message.Build_GetProcParameterRequest(Resources.node_r_fim_OutputEncoding_OBIS);

            GetProcParameterResponse response = this.ReadProcParameter(messages);
            if (response == null)
            {
                throw new Exception();
            }

            if (response.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value == 0)
            {
                //Read out (<see cref="r_fim_EEG_APL.cs"/>)
                messages = _SML_Message.Build_GetProcParameterRequest(Resources.node_x_fim_EEG_SetAPL_OBIS);

                response = this.ReadProcParameter(messages);
                if (response == null)
                {
                    throw new Exception();
                }

                // Show
                UC_SingleValue element = new UC_SingleValue();
                element.Width = this.splitContainerConfiguration.Panel2.Width;
                element.Height = this.splitContainerConfiguration.Panel2.Height;
                element.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) |
                                AnchorStyles.Left) | AnchorStyles.Right));
                this.splitContainerConfiguration.Panel2.Controls.Add(element);

                GroupBox group = (GroupBox)element.Controls[0];
                group.Text = Resources.node_r_fim_EEG_APL_Text;

                TextBox txtbox = (TextBox)element.Controls[0].Controls[0];
                txtbox.ReadOnly = true;

                // Values 0 to 3 map to level texts. Any other value leaves the text box empty.
                switch (response.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value)
                {
                    case 0:
                        txtbox.Text = Resources.cbx_APL_Level0;
                        break;
                    case 1:
                        txtbox.Text = Resources.cbx_APL_Level1;
                        break;
                    case 2:
                        txtbox.Text = Resources.cbx_APL_Level2;
                        break;
                    case 3:
                        txtbox.Text = Resources.cbx_APL_Level3;
                        break;
                }
            }
            else
            {
                MessageBox.Show(Resources.msg_fim_Encoding_EEG, Resources.msg_Attention, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Same gate and layout as Read_r_fim_EEG_APL, but it reads the set-RPC code.
        /// </summary>
        private void Read_r_fim_EEG_RPC()
        {
            //Read out (<see cref="r_fim_OutputEncoding.cs"/>)
            List<_SML_Message> messages = _SML_Message.Build_GetProcParameterRequest(Resources.node_r_fim_OutputEncoding_OBIS);

            GetProcParameterResponse response = this.ReadProcParameter(messages);
            if (response == null)
            {
                throw new Exception();
            }

            if (response.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value == 0)
            {
                //Read out (<see cref="r_fim_EEG_RPC.cs"/>)
                messages = _SML_Message.Build_GetProcParameterRequest(Resources.node_x_fim_EEG_SetRPC_OBIS);

                response = this.ReadProcParameter(messages);
                if (response == null)
                {
                    throw new Exception();
                }

                // Show
                UC_SingleValue element = new UC_SingleValue();
                element.Width = this.splitContainerConfiguration.Panel2.Width;
                element.Height = this.splitContainerConfiguration.Panel2.Height;
                element.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) |
                                AnchorStyles.Left) | AnchorStyles.Right));
                this.splitContainerConfiguration.Panel2.Controls.Add(element);

                GroupBox group = (GroupBox)element.Controls[0];
                group.Text = Resources.node_r_fim_EEG_RPC_Text;

                TextBox txtbox = (TextBox)element.Controls[0].Controls[0];
                txtbox.ReadOnly = true;

                // Only 0 to 2 have texts here. Any other value leaves the text box empty.
                switch (response.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value)
                {
                    case 0:
                        txtbox.Text = Resources.cbx_RPC_Level0;
                        break;
                    case 1:
                        txtbox.Text = Resources.cbx_RPC_Level1;
                        break;
                    case 2:
                        txtbox.Text = Resources.cbx_RPC_Level2;
                        break;
                }
            }
            else
            {
                MessageBox.Show(Resources.msg_fim_Encoding_EEG, Resources.msg_Attention, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
