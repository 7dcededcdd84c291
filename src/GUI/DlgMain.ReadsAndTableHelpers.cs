/*
 * Reads device parameters over SML and shows them read-only in the configuration panel, keeps
 * DataGridView column widths in Settings, and opens a dialog that breaks a 64-bit status word into
 * one row per bit. The readers build a Get-ProcParameter request with _SML_Message, send it
 * through ReadProcParameter or Communication.SendReceiveSMLMessage, and take the first
 * GetProcParameterResponse in the replies. They then fill a user control placed in
 * splitContainerConfiguration.Panel2. Child controls are reached by their index in the control
 * collections, so every such index depends on the designed child order of the user control. The
 * column-resize handlers write into the Settings.Instance.TableWidths_* arrays, and
 * ResizeTableWithSettings reads those arrays back.
 */
using NorroRo.GUI.UserControls;
using NorroRo.SML_Communication;
using NorroRo.Utilities;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Resources = NorroRo.Properties.Resources;

namespace NorroRo.GUI
{
	public partial class DlgMain : Form
	{
		#region eventhandling Configuration
        /// <summary>
        /// Sends three separate requests (subnet mask, default gateway, IP address) before it
        /// touches the panel. Only the IP address is required. A missing subnet mask or gateway
        /// hides that field instead of failing.
        /// </summary>
        private void Read_TCP_StaticIPAddresses()
        {
            var SM_BuildMessage_SubnetMask = _SML_Message.Build_GetProcParameterRequest(Properties.Resources.node_r_com_StaticIP_SubnetMask_OBIS);
            var SM_RecievedMessage_getSubnetMask = ReadProcParameter(SM_BuildMessage_SubnetMask);
            var SM_BuildMessage_DefaultGateway = _SML_Message.Build_GetProcParameterRequest(Properties.Resources.node_r_com_StaticIP_DefaultGateway_OBIS);
            var SM_RecievedMessage_getDefaultGateway = ReadProcParameter(SM_BuildMessage_DefaultGateway);
            var SM_BuildMessage_IPAddress = _SML_Message.Build_GetProcParameterRequest(Properties.Resources.node_r_com_StaticIP_IPAddress_OBIS);
            var SM_RecievedMessage_getIPAddress = ReadProcParameter(SM_BuildMessage_IPAddress);

            // The only mandatory reply is checked before Panel2 is cleared, so a failed read
            // throws and leaves the control shown before in place.
            if (SM_RecievedMessage_getIPAddress == null)
                throw new Exception();
            
            // Removes the previous view so the new control is the only content of the
            // configuration panel.
            splitContainerConfiguration.Panel2.Controls.Clear();

	        var uc_TCPIP = new UC_Static_IP_Addresses();
	        // The control is sized to the panel and anchored on all four sides so it grows and
	        // shrinks with the panel.
	        uc_TCPIP.Width = splitContainerConfiguration.Panel2.Width;
	        uc_TCPIP.Height = splitContainerConfiguration.Panel2.Height;
	        uc_TCPIP.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom;
	        splitContainerConfiguration.Panel2.Controls.Add(uc_TCPIP);

			// The three text boxes are taken by index from the first child of the group box.
			// Reordering controls in UC_Static_IP_Addresses would make these casts fail or pick
			// the wrong box.
			var groupBox = (GroupBox)uc_TCPIP.Controls[0];
			var tbIPAddress =	(TextBox)groupBox.Controls[0].Controls[5];
			var tbSubnetmask =	(TextBox)groupBox.Controls[0].Controls[4];
			var tbGateway = 	(TextBox)groupBox.Controls[0].Controls[3];

            tbIPAddress.ReadOnly = true;
            tbSubnetmask.ReadOnly = true;
            tbGateway.ReadOnly = true;

            tbIPAddress.Text = new System.Net.IPAddress(BitConverter.GetBytes((uint)SM_RecievedMessage_getIPAddress.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value).Reverse().ToArray()).ToString();

            if (SM_RecievedMessage_getSubnetMask != null)
                tbSubnetmask.Text = new System.Net.IPAddress(BitConverter.GetBytes((uint)SM_RecievedMessage_getSubnetMask.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value).Reverse().ToArray()).ToString();
            else
			{
                // With no subnet-mask reply, the control at index 1 of the same container is
                // hidden together with the text box.
                groupBox.Controls[0].Controls[1].Visible = false;
                tbSubnetmask.Visible = false;
            }

            if (SM_RecievedMessage_getDefaultGateway != null)
                tbGateway.Text = new System.Net.IPAddress(BitConverter.GetBytes((uint)SM_RecievedMessage_getDefaultGateway.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value).Reverse().ToArray()).ToString();
            else
            {
                // The same applies to the gateway: the control at index 2 is hidden along with its
                // text box.
                groupBox.Controls[0].Controls[2].Visible = false;
                tbGateway.Visible = false;
            }
        }

        /// <summary>
        /// One request returns a parameter tree whose children are read by position. Child 0 feeds
        /// the role, child 1 the parity, child 2 the baud-rate text and child 3 the data-rate
        /// selection. A missing reply throws before the panel is cleared.
        /// </summary>
        private void Read_modbus_SerialComSettings()
        {           
            var SM_BuildMessage = _SML_Message.Build_GetProcParameterRequest(Properties.Resources.node_r_modbus_Serial_OBIS);
            var SM_RecievedMessage = ReadProcParameter(SM_BuildMessage);

            if (SM_RecievedMessage == null)
                throw new Exception();
            
            splitContainerConfiguration.Panel2.Controls.Clear();

	        var uc_Serial = new UC_SerialInterface();
	        uc_Serial.Width = splitContainerConfiguration.Panel2.Width;
	        uc_Serial.Height = splitContainerConfiguration.Panel2.Height;
	        uc_Serial.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom;
	        splitContainerConfiguration.Panel2.Controls.Add(uc_Serial);

			var groupBox = (GroupBox)uc_Serial.Controls[0];

			// All four editors come from the first child of the group box by index, so they depend
			// on the child order inside UC_SerialInterface.
			var cb_Role = 		(ComboBox)groupBox.Controls[0].Controls[3];
			var cb_Parity = 	(ComboBox)groupBox.Controls[0].Controls[0];
			var cb_DataRate = 	(ComboBox)groupBox.Controls[0].Controls[6];
			var tb_Baudrate = 	(TextBox) groupBox.Controls[0].Controls[7];

            // The editors are disabled or read-only because this view only shows what the device
            // reports.
            cb_Role.Enabled = false;
            cb_Parity.Enabled = false;
            cb_DataRate.Enabled = false;
            tb_Baudrate.ReadOnly = true;

            // Role and parity are used directly as combo-box indexes, so the device value must lie
            // within each box's item range, or setting SelectedIndex throws. The data rate is
            // instead selected by matching its decimal text against the items.
            cb_Role.SelectedIndex =		(int)SM_RecievedMessage.ParameterTree.ChildList[0].ParameterValue.SMLValue.UnsignedValue.Value; 
            cb_Parity.SelectedIndex =	(int)SM_RecievedMessage.ParameterTree.ChildList[1].ParameterValue.SMLValue.UnsignedValue.Value;
            cb_DataRate.SelectedItem =	(SM_RecievedMessage.ParameterTree.ChildList[3].ParameterValue.SMLValue.UnsignedValue.Value).ToString();
            tb_Baudrate.Text =			(SM_RecievedMessage.ParameterTree.ChildList[2].ParameterValue.SMLValue.UnsignedValue.Value).ToString();
        }


        /// <summary>
        /// Each ResizeColumn* handler below follows this pattern for its own table. It stores the
        /// resized column's new width in the matching Settings array at the column's index, where
        /// ResizeTableWithSettings reads it later. The array must have at least as many entries as
        /// the table has columns.
        /// </summary>
        private void ResizeColumnMDP(object sender, DataGridViewColumnEventArgs e)
        {
            Settings.Instance.TableWidths_MDP[e.Column.Index] = e.Column.Width;
        }

        private void ResizeColumnLogOverUndervoltage(object sender, DataGridViewColumnEventArgs e)
        {
            Settings.Instance.TableWidths_LogOverUndervoltage[e.Column.Index] = e.Column.Width;
        }

        private void ResizeColumnLogPhaseFailure(object sender, DataGridViewColumnEventArgs e)
        {
            Settings.Instance.TableWidths_LogPhaseFailure[e.Column.Index] = e.Column.Width;
        }

        private void ResizeColumnLogPhaseAngleMonitor(object sender, DataGridViewColumnEventArgs e)
        {
            Settings.Instance.TableWidths_LogPhaseAngleMonitor[e.Column.Index] = e.Column.Width;
        }

        private void ResizeColumnLogOvercurrent(object sender, DataGridViewColumnEventArgs e)
        {
            Settings.Instance.TableWidths_LogOvercurrent[e.Column.Index] = e.Column.Width;
        }

        private void ResizeColumnLogIOStatusChange(object sender, DataGridViewColumnEventArgs e)
        {
            Settings.Instance.TableWidths_LogIOStatusChange[e.Column.Index] = e.Column.Width;
        }

        private void ResizeColumnLogPlugAndPlay(object sender, DataGridViewColumnEventArgs e)
        {
            Settings.Instance.TableWidths_LogPlugAndPlay[e.Column.Index] = e.Column.Width;
        }

        private void ResizeColumnLogFirmwareUpdate(object sender, DataGridViewColumnEventArgs e)
        {
            Settings.Instance.TableWidths_LogFirmwareUpdate[e.Column.Index] = e.Column.Width;
        }

        private void ResizeColumnLogBridging(object sender, DataGridViewColumnEventArgs e)
        {
            Settings.Instance.TableWidths_LogBridging[e.Column.Index] = e.Column.Width;
        }

        private void ResizeColumnFieldDeviceMapping(object sender, DataGridViewColumnEventArgs e)
        {
            Settings.Instance.TableWidths_FieldDeviceMapping[e.Column.Index] = e.Column.Width;
        }

        /// <summary>
        /// Restores saved widths column by column. A value of zero or more becomes a fixed width,
        /// and a negative value switches the column to AllCells auto-size. Example: {120, -1} makes
        /// column 0 120 pixels wide and lets column 1 fit its content. If the array is shorter than
        /// the column list, the IndexOutOfRangeException is logged. Columns handled before the
        /// failing index keep the widths already applied.
        /// </summary>
        private void ResizeTableWithSettings(DataGridView table, int[] tableSizes)
        {
            try
            {
                for (int iCount = 0; iCount < table.Columns.Count; iCount++)
                {
                    if (tableSizes[iCount] >= 0)
                    {
                        table.Columns[iCount].Width = tableSizes[iCount];
                    }
                    else
                    {
                        table.Columns[iCount].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                    }
                }
            }
            catch (IndexOutOfRangeException exc)
            {
                // The log path is the parent folder of CommonAppDataPath, cut at the last slash or
                // backslash, with the resource file name appended directly and no separator added.
                // Example: "C:\Data\X\Y" becomes "C:\Data\X" followed by the resource text.
                // AppendText adds to an existing file.
                StreamWriter sw = File.AppendText(Application.CommonAppDataPath.Substring(0, Application.CommonAppDataPath.LastIndexOfAny(new[] { '\\', '/' })) + Properties.Resources.file_log);
                // Writes the short message first, then the full exception text, with blank lines
                // separating entries.
                sw.Write(exc.Message + Environment.NewLine + Environment.NewLine);
                sw.Write(exc.ToString() + Environment.NewLine + Environment.NewLine + Environment.NewLine + Environment.NewLine);
                sw.Flush();
                sw.Close();
            }
        }

        /// <summary>
        /// Freezes every column at its current width. The width is read while the current auto-size
        /// mode still applies, auto-sizing is turned off, and the same width is written back, so
        /// the column keeps its size from then on.
        /// </summary>
        private void ResizeTableWithoutSettings(DataGridView table, int[] tableSizes)
        {
            int iWidth = 0;
            foreach (DataGridViewColumn column in table.Columns)
            {
                iWidth = column.Width;
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                column.Width = iWidth;
            }
        }

        /// <summary>
        /// Colours the sending combo box by its selected index: 0 gives red with white text, 1
        /// gives yellow with black, 2 gives green with white. Any other index, including -1 for no
        /// selection, leaves the colours unchanged. Read_fim_Softstart uses the same mapping for
        /// its voltage-level cell.
        /// </summary>
        private void AdaptVoltageLevelComboBoxColor(object sender, EventArgs e)
        {
            switch (((ComboBox)sender).SelectedIndex)
            {
                case 0:
                    ((ComboBox)sender).BackColor = Color.Red;
                    ((ComboBox)sender).ForeColor = Color.White;
                    break;
                case 1:
                    ((ComboBox)sender).BackColor = Color.Yellow;
                    ((ComboBox)sender).ForeColor = Color.Black;
                    break;
                case 2:
                    ((ComboBox)sender).BackColor = Color.Green;
                    ((ComboBox)sender).ForeColor = Color.White;
                    break;
            }

        }

        /// <summary>
        /// Acts only on a cell in the column named by the status-word resource, and not on header
        /// cells (negative row or column index).
        /// </summary>
        private void ShowStatusWord(object sender, DataGridViewCellEventArgs e)
        {
            if ( e.ColumnIndex >= 0 && ((DataGridView)sender).Columns[e.ColumnIndex].Name == Resources.node_r_StatusWord_Text && e.RowIndex >= 0 )
            {
                // The word comes from the cell's Tag, not its Value. Unboxing requires the Tag to
                // hold a boxed UInt64 exactly; any other boxed numeric type makes this cast throw.
                ulong StatusWord = (UInt64)(((DataGridView)sender).Rows[e.RowIndex].Cells[e.ColumnIndex].Tag);

                // DlgEdit is reused as a viewer. Its first control is removed, which shifts the
                // remaining indexes down by one. The new index 0 is relabelled as the close
                // button, and the grid control goes into the new index 1.
                var DataGrid = new UC_DataGrid();
                var tableForm = new DlgEdit();
                tableForm.Text = Resources.node_r_StatusWord_Text;
                tableForm.Controls.RemoveAt(0);
                tableForm.Controls[0].Text = Resources.dlg_Close;
                tableForm.Controls[1].Controls.Add(DataGrid);

				GroupBox groupBox =	(GroupBox)		DataGrid.Controls[0];
				DataGridView table =(DataGridView)	DataGrid.Controls[0].Controls[0];

				table.ReadOnly = true;

                // Three columns (bit, field name, value). Rows 0 to 35 are each filled by exactly
                // one call below.
                table.Columns.Add(new DataGridViewTextBoxColumn());
                table.Columns.Add(new DataGridViewTextBoxColumn());
                table.Columns.Add(new DataGridViewTextBoxColumn());
                table.Columns[0].Name = Resources.tbl_StatusWord_Bit;
                table.Columns[0].Width = 50;
                table.Columns[1].Name = Resources.uc_pq_FieldName;
                table.Columns[1].Width = 200;
                table.Columns[2].Name = Resources.tbl_Value;
                table.Columns[2].Width = 250;
                table.Rows.Add(36);

                // SetTableValue tests only bit 7 here and writes 7 into the bit column. The next
                // line then overwrites that cell with the range text, so these two lines must stay
                // in this order.
                SetTableValue(StatusWord, table, 0, 7, Resources.tbl_StatusWord_GridModule, Resources.ModuleType_GridModule, "");
				table.Rows[0].Cells[0].Value = "0-7";
                SetTableValue(StatusWord, table, 1, 8, Resources.tbl_StatusWord_FatalError, Resources.statusWord_FatalError, "");
                SetTableValue(StatusWord, table, 2, 9, Resources.tbl_StatusWord_Watchdog, Resources.tbl_StatusWord_Watchdog_Description, "");
                SetTableEmptyBit(table, 3, 10);
                // From row 1 to row 26 the row index is the bit number minus 7. Example: row 7
                // shows bit 16.
                SetTableValue(StatusWord, table, 4, 11, Resources.tbl_StatusWord_ReactiveEnergy, Resources.tbl_StatusWord_ReactiveEnergy_calculated, Resources.tbl_StatusWord_ReactiveEnergy_measured);
                SetTableValue(StatusWord, table, 5, 12, Resources.tbl_StatusWord_BMSynch, Resources.tbl_Yes, Resources.tbl_No);
                SetTableEmptyRange(table, 6, 13, 15);
                SetTableValue(StatusWord, table, 7, 16, Resources.tbl_StatusWord_CritOvervoltage_L1, Resources.tbl_Yes, Resources.tbl_No);
                SetTableValue(StatusWord, table, 8, 17, Resources.tbl_StatusWord_Overvoltage_L1, Resources.tbl_Yes, Resources.tbl_No);
                SetTableValue(StatusWord, table, 9, 18, Resources.tbl_StatusWord_Undervoltage_L1, Resources.tbl_Yes, Resources.tbl_No);
                SetTableValue(StatusWord, table, 10, 19, Resources.tbl_StatusWord_CritUndervoltage_L1, Resources.tbl_Yes, Resources.tbl_No);
                SetTableValue(StatusWord, table, 11, 20, Resources.tbl_StatusWord_PhaseFailure_L1, Resources.tbl_Yes, Resources.tbl_No);
                SetTableValue(StatusWord, table, 12, 21, Resources.tbl_StatusWord_CritOvervoltage_L2, Resources.tbl_Yes, Resources.tbl_No);
                SetTableValue(StatusWord, table, 13, 22, Resources.tbl_StatusWord_Overvoltage_L2, Resources.tbl_Yes, Resources.tbl_No);
                SetTableValue(StatusWord, table, 14, 23, Resources.tbl_StatusWord_Undervoltage_L2, Resources.tbl_Yes, Resources.tbl_No);
                SetTableValue(StatusWord, table, 15, 24, Resources.tbl_StatusWord_CritUndervoltage_L2, Resources.tbl_Yes, Resources.tbl_No);
                SetTableValue(StatusWord, table, 16, 25, Resources.tbl_StatusWord_PhaseFailure_L2, Resources.tbl_Yes, Resources.tbl_No);
                SetTableValue(StatusWord, table, 17, 26, Resources.tbl_StatusWord_CritOvervoltage_L3, Resources.tbl_Yes, Resources.tbl_No);
                SetTableValue(StatusWord, table, 18, 27, Resources.tbl_StatusWord_Overvoltage_L3, Resources.tbl_Yes, Resources.tbl_No);
                SetTableValue(StatusWord, table, 19, 28, Resources.tbl_StatusWord_Undervoltage_L3, Resources.tbl_Yes, Resources.tbl_No);
                SetTableValue(StatusWord, table, 20, 29, Resources.tbl_StatusWord_CritUndervoltage_L3, Resources.tbl_Yes, Resources.tbl_No);
                SetTableValue(StatusWord, table, 21, 30, Resources.tbl_StatusWord_PhaseFailure_L3, Resources.tbl_Yes, Resources.tbl_No);
                SetTableValue(StatusWord, table, 22, 31, Resources.tbl_Output_1, Resources.tbl_On, Resources.tbl_Off);
                SetTableValue(StatusWord, table, 23, 32, Resources.tbl_Output_2, Resources.tbl_On, Resources.tbl_Off);
                SetTableValue(StatusWord, table, 24, 33, Resources.tbl_Output_3, Resources.tbl_On, Resources.tbl_Off);
                SetTableValue(StatusWord, table, 25, 34, Resources.tbl_Output_4, Resources.tbl_On, Resources.tbl_Off);
                // Bit 35 feeds two rows. The normally-open row shows On when the bit is set, and
                // the normally-closed row inverts the texts. The second row's bit cell is blanked
                // so the number appears once.
                SetTableValue(StatusWord, table, 26, 35, Resources.tbl_Output_5_NormallyOpen, Resources.tbl_On, Resources.tbl_Off);
                SetTableValue(StatusWord, table, 27, 35, Resources.tbl_Output_5_NormallyClosed, Resources.tbl_Off, Resources.tbl_On);
                table.Rows[27].Cells[0].Value = "";
                // Bit 36 is split the same way. From row 30 onward the row index is the bit number
                // minus 8. Example: row 34 shows bit 41.
                SetTableValue(StatusWord, table, 28, 36, Resources.tbl_Output_6_NormallyOpen, Resources.tbl_On, Resources.tbl_Off);
                SetTableValue(StatusWord, table, 29, 36, Resources.tbl_Output_6_NormallyClosed, Resources.tbl_Off, Resources.tbl_On);
                table.Rows[29].Cells[0].Value = "";
                SetTableValue(StatusWord, table, 30, 37, Resources.tbl_Input_1, Resources.tbl_On, Resources.tbl_Off);
                SetTableValue(StatusWord, table, 31, 38, Resources.tbl_Input_2, Resources.tbl_On, Resources.tbl_Off);
                SetTableValue(StatusWord, table, 32, 39, Resources.tbl_Input_3, Resources.tbl_On, Resources.tbl_Off);
                SetTableValue(StatusWord, table, 33, 40, Resources.tbl_Input_4, Resources.tbl_On, Resources.tbl_Off);
                SetTableValue(StatusWord, table, 34, 41, Resources.tbl_Input_5, Resources.tbl_On, Resources.tbl_Off);
                SetTableEmptyRange(table, 35, 42, 63);

				// Anchors are set to top-left while the sizes are computed, so that resizing the
				// parents does not stretch the children. Width example: columns 50+200+250 = 500,
				// plus row headers of 40 and 19 extra pixels, gives 559. The group box then
				// becomes 571 by 469.
				table.Anchor = AnchorStyles.Top | AnchorStyles.Left;
				groupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left;
				table.Height = 444;
                table.Width = table.Columns.Cast<DataGridViewColumn>().Sum(c => c.Width) + table.RowHeadersWidth + 19;
                groupBox.Size = new Size(table.Width + 12, table.Height + 25);
                // Each minimum size is set to the computed fit, so the dialog cannot be shrunk
                // below the size that shows the whole table.
                groupBox.MinimumSize = groupBox.Size;
                tableForm.Controls[1].Height = groupBox.Height + 6;
                tableForm.Controls[1].Width = groupBox.Width + 6;
                tableForm.Controls[1].MinimumSize = tableForm.Controls[1].Size;
                tableForm.Height = groupBox.Height + MARGIN_HEIGHT;
                tableForm.Width = groupBox.Width + MARGIN_WIDTH;
                tableForm.MinimumSize = tableForm.Size;

				// Full anchoring is restored only after the sizes are fixed, so from now on the
				// grid follows the dialog when the user enlarges it.
				table.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
				groupBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
				tableForm.Controls[1].Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                DataGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

				tableForm.StartPosition = FormStartPosition.CenterParent;
                // The dialog is modal. A form shown with ShowDialog is hidden rather than disposed
                // when closed, so it is disposed explicitly afterwards.
                DialogResult result = tableForm.ShowDialog();
                tableForm.StartPosition = FormStartPosition.Manual;
                tableForm.Dispose();
            }
        }
        #endregion

        #region SML Method with return values
        /// <summary>
        /// Typed wrappers around GetValue. A null value becomes 0 (or "" for strings), but
        /// exceptions thrown by GetValue for attention or missing replies still reach the caller. A
        /// returned 0 cannot be told apart from a real zero.
        /// </summary>
        private UInt64 GetUInt64SMLValue(string OBISCode)
        {
            SMLValue value = GetValue(OBISCode);
            if (value != null)
                return value.UnsignedValue.Value;
            else
                return 0;
        }

        private Int64 GetIntSMLValue(string OBISCode)
        {
            SMLValue value = GetValue(OBISCode);
            if (value != null)
                return value.IntegerValue.Value;
            else
                return 0;
        }

        /// <summary>
        /// The period-child variants read the value of a period entry. They return 0 when no
        /// GetProcParameterResponse arrives, because GetSMLPeriodChildValue returns null in that
        /// case.
        /// </summary>
        private Int64 GetIntSMLPeriodChildValue(List<string> OBISCodes)
        {
            Value value = GetSMLPeriodChildValue(OBISCodes);
            if (value != null)
                return value.IntegerValue.Value;
            else
                return 0;
        }

        private UInt64 GetUInt64SMLPeriodChildValue(List<string> OBISCodes)
        {
            Value value = GetSMLPeriodChildValue(OBISCodes);
            if (value != null)
                return value.UnsignedValue.Value;
            else
                return 0;
        }

        /// <summary>
        /// Returns 0 when GetSMLChildValue finds no response, as it also ignores attention replies.
        /// </summary>
        private UInt64 GetUInt64SMLChildValue(List<string> OBISCodes)
        {
            SMLValue value = GetSMLChildValue(OBISCodes);
            if (value != null)
                return value.UnsignedValue.Value;
            else
                return 0;
        }

        private string GetStringSMLValue(string OBISCode)
        {
            SMLValue value = GetValue(OBISCode);
            if (value != null)
                return value.OctetStringValue.Value;
            else
                return "";
        }

        /// <summary>
        /// Scans the replies in order. The first reply whose first body is a
        /// GetProcParameterResponse gives the value. If an AttentionResponse comes first, it throws
        /// with the attention number as the message. If neither appears, it throws with the
        /// no-return message.
        /// </summary>
        private SMLValue GetValue(string OBISCode)
        {
            List<_SML_Message> requests = _SML_Message.Build_GetProcParameterRequest(OBISCode);
            List<_SML_Message> replies = NorroRo.SML_Communication.Communication.SendReceiveSMLMessage(requests);
            foreach (_SML_Message reply in replies)
            {
                if (reply.MessageBody.Count > 0 && reply.MessageBody[0].GetType() == typeof(GetProcParameterResponse))
                    return ((GetProcParameterResponse)reply.MessageBody[0]).ParameterTree.ParameterValue.SMLValue;
                else if (reply.MessageBody.Count > 0 && reply.MessageBody[0].GetType() == typeof(AttentionResponse))
                    throw new Exception(((AttentionResponse)reply.MessageBody[0]).AttentionNo.Value);
            }
            throw new Exception(Resources.msg_SMLValue_NoReturnMessage);
        }

        /// <summary>
        /// Builds one request from a list of codes. Unlike GetValue, attention replies are skipped
        /// and null is returned when no response arrives.
        /// </summary>
        private SMLValue GetSMLChildValue(List<string> OBISCodes)
        {
            List<_SML_Message> requests = _SML_Message.Build_GetProcParameterRequest(OBISCodes);
            List<_SML_Message> replies = NorroRo.SML_Communication.Communication.SendReceiveSMLMessage(requests);
            foreach (_SML_Message reply in replies)
            {
                if (reply.MessageBody.Count > 0 && reply.MessageBody[0].GetType() == typeof(GetProcParameterResponse))
                    return ((GetProcParameterResponse)reply.MessageBody[0]).ParameterTree.ParameterValue.SMLValue;
            }
            return null;
        }

        /// <summary>
        /// Same lookup as GetSMLChildValue, but it returns the period entry's value instead of the
        /// plain SMLValue.
        /// </summary>
        private Value GetSMLPeriodChildValue(List<string> OBISCodes)
        {
            List<_SML_Message> requests = _SML_Message.Build_GetProcParameterRequest(OBISCodes);
            List<_SML_Message> replies = NorroRo.SML_Communication.Communication.SendReceiveSMLMessage(requests);
            foreach (_SML_Message reply in replies)
            {
                if (reply.MessageBody.Count > 0 && reply.MessageBody[0].GetType() == typeof(GetProcParameterResponse))
                    return ((GetProcParameterResponse)reply.MessageBody[0]).ParameterTree.ParameterValue.SMLPeriodEntry.Value;
            }
            return null;
        }

        #endregion

        #region private methods

        /// <summary>
        /// Writes the bit number and description, then picks the text by masking the word with 2 to
        /// the power of bit. Example: value 0x30 and bit 5 give mask 32, the result is non-zero, so
        /// valueWhenBitSet is shown.
        /// </summary>
        private void SetTableValue(UInt64 value, DataGridView table, int rowIndex, int bit, string description, string valueWhenBitSet, string valueWhenBitCleared)
        {
            table.Rows[rowIndex].Cells[0].Value = bit;
            table.Rows[rowIndex].Cells[1].Value = description;
            if ((value & (UInt64)Math.Pow(2, bit)) != 0)
                table.Rows[rowIndex].Cells[2].Value = valueWhenBitSet;
            else
                table.Rows[rowIndex].Cells[2].Value = valueWhenBitCleared;
        }

        /// <summary>
        /// Marks one reserved bit: the number, then the not-used text in both other cells, all
        /// greyed with the system colours.
        /// </summary>
        private void SetTableEmptyBit(DataGridView table, int rowIndex, int bit)
        {
            table.Rows[rowIndex].Cells[0].Value = bit;
            table.Rows[rowIndex].Cells[0].Style.ForeColor = SystemColors.GrayText;
            table.Rows[rowIndex].Cells[0].Style.BackColor = SystemColors.Control;
            table.Rows[rowIndex].Cells[1].Value = Resources.tbl_NotUsed;
            table.Rows[rowIndex].Cells[1].Style.ForeColor = SystemColors.GrayText;
            table.Rows[rowIndex].Cells[1].Style.BackColor = SystemColors.Control;
            table.Rows[rowIndex].Cells[2].Value = Resources.tbl_NotUsed;
            table.Rows[rowIndex].Cells[2].Style.ForeColor = SystemColors.GrayText;
            table.Rows[rowIndex].Cells[2].Style.BackColor = SystemColors.Control;
        }

        /// <summary>
        /// Same greying for a span of reserved bits, labelled with begin and end. Example: 13 and
        /// 15 give "13-15".
        /// </summary>
        private void SetTableEmptyRange(DataGridView table, int rowIndex, int bitBegin, int bitEnd)
        {
            table.Rows[rowIndex].Cells[0].Value = bitBegin + "-" + bitEnd;
            table.Rows[rowIndex].Cells[0].Style.ForeColor = SystemColors.GrayText;
            table.Rows[rowIndex].Cells[0].Style.BackColor = SystemColors.Control;
            table.Rows[rowIndex].Cells[1].Value = Resources.tbl_NotUsed;
            table.Rows[rowIndex].Cells[1].Style.ForeColor = SystemColors.GrayText;
            table.Rows[rowIndex].Cells[1].Style.BackColor = SystemColors.Control;
            table.Rows[rowIndex].Cells[2].Value = Resources.tbl_NotUsed;
            table.Rows[rowIndex].Cells[2].Style.ForeColor = SystemColors.GrayText;
            table.Rows[rowIndex].Cells[2].Style.BackColor = SystemColors.Control;
        }

        /// <summary>
        /// Changes the list in place. The server ID is replaced by the default resource in every
        /// message whose first body is an OpenRequest or a SetProcParameterRequest. Other message
        /// types are left untouched. Each message must have at least one body element, because
        /// MessageBody[0] is read without a count check.
        /// </summary>
        private void SetServerIDDefault(List<_SML_Message> parameterSetBlock)
        {
            for (int index = 0; index < parameterSetBlock.Count; index++)
            {
                if (parameterSetBlock[index].MessageBody[0].GetType() == typeof(OpenRequest))
                    ((OpenRequest)parameterSetBlock[index].MessageBody[0]).ServerId.Value = Resources.SML_DefaultServerID;
                else if (parameterSetBlock[index].MessageBody[0].GetType() == typeof(SetProcParameterRequest))
                    ((SetProcParameterRequest)parameterSetBlock[index].MessageBody[0]).ServerId.Value = Resources.SML_DefaultServerID;
            }
        }

        private void beendenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Closes all application windows and ends the message loop.
            Application.Exit();
        }

        #endregion
    }
}
