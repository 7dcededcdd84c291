/*
 * Builds and fills the grid shown in the right panel of splitContainerConfiguration and runs two
 * background jobs: reading the load profile, and writing one parameter set to many devices. The
 * export and row-filling methods find the grid by position
 * (Panel2.Controls[0].Controls[0].Controls[0]), so the UC_DataGrid has to be the panel's first
 * control. Profile reading splits a time range into chunks, sends one request per chunk, and hands
 * each answer to fillProfileList. fillProfileList builds the columns once, guarded by HeadersSet,
 * and then appends rows. The progress dialog is shown modally by initializeProgressDialog and
 * updated by updateProgressDialog through fixed control indexes; changes from worker threads go
 * through Invoke.
 */
#region Import

	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using NorroRo.SML_Communication;
	using NorroRo.Utilities;
	using NorroRo.GUI.UserControls;
	using System.ComponentModel;
	using System.Collections.Generic;
	using System.IO;
	using System.Globalization;
	using System.Threading;
	using NorroRo.Properties;

#endregion

namespace NorroRo.GUI
{
	public partial class DlgMain : System.Windows.Forms.Form
	{
		#region Private methods

			// Hier werden die Spalten im Tabelle für MDP Lese erstellt.
			private void setProfileHeaders(GetProfilePackResponse response)
			{	
				DataGridView dgvProfile = new DataGridView();
				// UC_DataGrid wraps a GroupBox that holds the DataGridView. The code reaches both
				// by index, as Controls[0] and Controls[0].Controls[0].
				UC_DataGrid dataGridView = new UC_DataGrid();

				dataGridView.Width = this.splitContainerConfiguration.Panel2.Width;
				// 30 pixels are left free at the top for the export button, which stays at the
				// panel's origin.
				dataGridView.Height = this.splitContainerConfiguration.Panel2.Height - 30;
				dataGridView.Top = 30;
				dataGridView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

				//In dieser Zeile wird der Name der Exportdatei erstellt
				this.ExportFileText = string.Format(Resources.file_Profile_txt, DateTime.Now.ToShortDateString(), DateTime.Now.ToShortTimeString().Replace(":", "."));

				// The button reuses exportToExcel, which offers ExportFileText as the default file
				// name. The colons in the time were replaced with dots above because Windows file
				// names cannot contain ':'.
				Button exportButton = new Button();
				exportButton.Text = Resources.mdp_Export;
				exportButton.Width = 300;
				exportButton.Click += new EventHandler(exportToExcel);

				// The grid is added before the button so that it sits at Controls[0]. This panel
				// is not cleared here, so if it still holds older controls, the index lookups in
				// the other methods reach those instead.
				this.splitContainerConfiguration.Panel2.Controls.Add(dataGridView);
				this.splitContainerConfiguration.Panel2.Controls.Add(exportButton);
				
				((GroupBox)dataGridView.Controls[0]).Text = Resources.node_r_p_MDP_Text;
				dgvProfile = (DataGridView)dataGridView.Controls[0].Controls[0];
				// Three fixed columns come first: time, seconds index and a status-word button.
				// Profile value columns therefore start at index 3, which matches the j + 3 offset
				// in writeProfileEntries.
				dgvProfile.Columns.Add(new DataGridViewTextBoxColumn());
				dgvProfile.Columns[0].Name = Resources.tbl_Time;
				dgvProfile.Columns.Add(new DataGridViewTextBoxColumn());
				dgvProfile.Columns[1].Name = Resources.tbl_SecondsIndex;
				dgvProfile.Columns.Add(new DataGridViewButtonColumn());
				dgvProfile.Columns[2].Name = Resources.node_r_StatusWord_Text;
				((DataGridViewButtonColumn)dgvProfile.Columns[2]).Text = Resources.tbl_StatusWord_Show;
				((DataGridViewButtonColumn)dgvProfile.Columns[2]).UseColumnTextForButtonValue = true;

				for (int colCounter = 0; colCounter < response.HeaderList.Count; colCounter++)
				{
					dgvProfile.Columns.Add(new DataGridViewTextBoxColumn());
					// Each column title is looked up in the resources with a key formed from the
					// mdp_ resource text plus the header's object name. ResourceManager.GetString
					// returns null when no such key exists.
					dgvProfile.Columns[colCounter + 3].Name = Resources.ResourceManager.GetString(Resources.mdp_ + response.HeaderList[colCounter].ObjName.Value);
				}

				ResizeTableWithSettings(dgvProfile, Settings.Instance.TableWidths_MDP);
				ResizeTableWithoutSettings(dgvProfile, Settings.Instance.TableWidths_MDP);

				dgvProfile.CellContentClick += new DataGridViewCellEventHandler(ShowStatusWord);
				dgvProfile.ColumnWidthChanged += new DataGridViewColumnEventHandler(ResizeColumnMDP);
			}

			/// <summary>
			/// Writes the grid under Panel2 as tab-separated text: one line of column names, then
			/// one line per row, with a tab after every field. Button cells export their Tag,
			/// because their visible text is the shared column caption while writeProfileEntries
			/// stores the status word in the Tag.
			/// </summary>
			protected void exportToExcel(object sender, EventArgs e) 
			{
				SaveFileDialog sfd = new SaveFileDialog();
				sfd.Filter = Resources.file_txt;
				sfd.FileName = this.ExportFileText;

				DialogResult d = sfd.ShowDialog();
				if (d == DialogResult.OK)
				{
					try
					{
						// Any exception while opening or writing the file, or a first panel
						// control that is not the expected grid, is reported only through the
						// failure message box.
						StreamWriter sw = new StreamWriter(sfd.FileName);
						DataGridView dataGridView = (DataGridView)splitContainerConfiguration.Panel2.Controls[0].Controls[0].Controls[0];
                    
						for (int i = 0; i < dataGridView.Columns.Count; i++)
						{
							sw.Write(dataGridView.Columns[i].Name + "\t");
						}

						sw.Write(Environment.NewLine);
						for (int i = 0; i < dataGridView.Rows.Count; i++)
						{
							for (int j = 0; j < dataGridView.Columns.Count; j++)
							{
								if (dataGridView.Rows[i].Cells[j] is DataGridViewButtonCell)
								{
									sw.Write(dataGridView.Rows[i].Cells[j].Tag + "\t");
								}
								else
								{
									sw.Write(dataGridView.Rows[i].Cells[j].Value + "\t");
								}
							}
							sw.Write(Environment.NewLine);
						}
						sw.Flush();
						sw.Close();
						MessageBox.Show(Resources.msg_ExportSucceeded);
					}
					catch
					{
						MessageBox.Show(Resources.msg_ExportFailed, Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}

			// Das ist fur die Werte die gelesen von MDP werden
			private void writeProfileEntries(GetProfilePackResponse response)
			{
				// rowBaseCount preserves the rows from earlier chunks. New rows are appended after
				// them, so successive responses build one continuous table.
				DataGridView dataGridView = (DataGridView)splitContainerConfiguration.Panel2.Controls[0].Controls[0].Controls[0];
				int rowBaseCount = dataGridView.Rows.Count;
				// Rows.Add(int) rejects a count below 1, so a response with no periods throws
				// here.
				dataGridView.Rows.Add(response.PeriodList.Count);
				for (int i = 0; i < response.PeriodList.Count; i++)
				{
					// The device time is converted to PC time by offset: the period's age is the
					// difference between the two seconds indexes, subtracted from the PC's current
					// time. For example, ActTime 5000 and period 4100 give diff 900, shown as now
					// minus 15 minutes.
					long diff = response.ActTime.SecIndex.Value - response.PeriodList[i].ValTime.SecIndex.Value;
					dataGridView.Rows[i + rowBaseCount].Cells[0].Value = DateTime.Now.AddSeconds(-diff).ToString();
					dataGridView.Rows[i + rowBaseCount].Cells[1].Value = response.PeriodList[i].ValTime.SecIndex.Value.ToString();
					// The status is kept in the button cell's Tag rather than its Value, because
					// the button displays the column text; exportToExcel reads it from the Tag.
					dataGridView.Rows[i + rowBaseCount].Cells[2].Tag = response.PeriodList[i].Status.Value; 
					for (int j = 0; j < response.PeriodList[i].ValueList.Count; j++)
					{
						// Each raw integer is multiplied by 10 to the power of its header's
						// scaler. Raw 25 with scaler 3 becomes 25000, and a negative scaler gives
						// fractions. Values and headers are matched by the same index j.
						dataGridView.Rows[i + rowBaseCount].Cells[j + 3].Value = (Math.Pow(10, response.HeaderList[j].Scaler.Value) * response.PeriodList[i].ValueList[j].Value.IntegerValue.Value).ToString();
					}
				}
			}
		#endregion

		#region Construction parameterSet table

			/// <summary>
			/// Unlike the profile grid, this one clears Panel2 first. It is read-only, with a name
			/// column and a value column that writeParameterBlockEntry fills row by row.
			/// </summary>
			private void createParameterSetTable()
			{
				this.splitContainerConfiguration.Panel2.Controls.Clear();
				UC_DataGrid dataGridView = new UC_DataGrid();

				dataGridView.Width = this.splitContainerConfiguration.Panel2.Width;
				dataGridView.Height = this.splitContainerConfiguration.Panel2.Height - 30;
				dataGridView.Top = 30;
				dataGridView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

				// The fixed parameter-set file name replaces the timestamped profile name as the
				// default for export.
				ExportFileText = Resources.file_ParameterSet_txt;

				Button exportButton = new Button();
				exportButton.Text = Resources.mdp_Export;
				exportButton.Width = 300;
				exportButton.Click += new EventHandler(exportToExcel);

				this.splitContainerConfiguration.Panel2.Controls.Add(dataGridView);
				this.splitContainerConfiguration.Panel2.Controls.Add(exportButton);
				
				((GroupBox)dataGridView.Controls[0]).Text = Resources.node_ps;
				DataGridView dgvConfig = (DataGridView)dataGridView.Controls[0].Controls[0];

				dgvConfig.ReadOnly = true;
				dgvConfig.Columns.Add(new DataGridViewTextBoxColumn());
				dgvConfig.Columns.Add(new DataGridViewTextBoxColumn());
				dgvConfig.Columns[0].Name = Resources.uc_pq_FieldName;
				dgvConfig.Columns[0].Width = 250;
				dgvConfig.Columns[1].Name = Resources.tbl_Value;
				dgvConfig.Columns[1].Width = 200;
			}

			/// <summary>
			/// Appends one name/value row. For a few known names, the raw code is replaced by
			/// display text or a baud rate, matched by comparing against the localized resource
			/// name. For those names, value must be a boxed ulong, because (ulong)value on any
			/// other boxed type throws InvalidCastException. Codes outside the listed cases keep
			/// the raw number.
			/// </summary>
			private void writeParameterBlockEntry(string name, object value)
			{
				DataGridView dataGridView = (DataGridView)splitContainerConfiguration.Panel2.Controls[0].Controls[0].Controls[0];
				dataGridView.Rows.Add(1);
				dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[0].Value = name;
				dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[1].Value = value;
				if (name == Resources.tbl_Softstart_StartConditionVoltageLevel)
				{
					// Codes 0, 1 and 2 also color the cell red, yellow or green, with a
					// contrasting text color.
					switch ((ulong)value)
					{
						case 0:
							dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[1].Value = Resources.tbl_Softstart_CritUndervoltage;
							dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[1].Style.BackColor = Color.Red;
							dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[1].Style.ForeColor = Color.White;
							break;
						case 1:
							dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[1].Value = Resources.tbl_Softstart_Undervoltage;
							dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[1].Style.BackColor = Color.Yellow;
							dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[1].Style.ForeColor = Color.Black;
							break;
						case 2:
							dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[1].Value = Resources.tbl_Softstart_NominalVoltage;
							dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[1].Style.BackColor = Color.Green;
							dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[1].Style.ForeColor = Color.White;
							break;
					}
				}
				else if (name == Resources.node_r_com_IPMode_Text)
				{
					switch ((ulong)value)
					{
						case 0:
							dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[1].Value = Resources.node_r_com_IPMode_StaticIP_Text;
							break;
						case 1:
							dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[1].Value = Resources.node_r_com_IPMode_ZeroConf_Text;
							break;
					}
				}
				else if (name == Resources.node_r_modbus_ComInterface_Text)
				{
					switch ((ulong)value)
					{
						case 0:
							dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[1].Value = Resources.node_r_modbus_ComInterface_TCP_Text;
							break;
						case 1:
							dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[1].Value = Resources.node_r_modbus_ComInterface_RTU_Text;
							break;
					}
				}
				else if (name == Resources.node_r_modbus_Serial_BaudRate_Text)
				{
					// Codes 0 to 7 map to serial baud rates, and each step doubles the previous
					// rate except 38400 to 57600. These cells receive int values, while the other
					// mapped names store strings.
					switch ((ulong)value)
					{
						case 0:
							dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[1].Value = 1200;
							break;
						case 1:
							dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[1].Value = 2400;
							break;
						case 2:
							dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[1].Value = 4800;
							break;
						case 3:
							dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[1].Value = 9600;
							break;
						case 4:
							dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[1].Value = 19200;
							break;
						case 5:
							dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[1].Value = 38400;
							break;
						case 6:
							dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[1].Value = 57600;
							break;
						case 7:
							dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[1].Value = 115200;
							break;
					}
				}
				else if (name == Resources.node_r_modbus_Serial_ParityBit_Text)
				{
					switch ((ulong)value)
					{
						case 0:
							dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[1].Value = "None";
							break;
						case 1:
							dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[1].Value = "Odd";
							break;
						case 2:
							dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[1].Value = "Even";
							break;
					}
				}
			}
		#endregion

		#region Processing SML messages

			/// <summary>
			/// Fills the profile grid with the returned data of the device.
			/// </summary>
			private string fillProfileList(List<_SML_Message> returnMessage)
			{
				// Returns on the first message that is a profile answer or a known no-entry
				// attention; if none matches, the communication-error text is returned. Only the
				// first body element of each message is inspected.
				GetProfilePackResponse response = null;
				foreach (_SML_Message SMLMessageFromReturn in returnMessage)
				{
					if (SMLMessageFromReturn.MessageBody.Count > 0 && SMLMessageFromReturn.MessageBody[0].GetType() == (typeof(GetProfilePackResponse)))
					{
						response = (GetProfilePackResponse)SMLMessageFromReturn.MessageBody[0];
						// HeadersSet is shared with backgroundWorkerMDP_DoWork, which resets it
						// before each read. Columns are therefore built once per read, and later
						// chunks only append rows.
						if (!HeadersSet)
						{
							// Den Tabelle in mdp Lese machen
							if (this.splitContainerConfiguration.InvokeRequired)
							{
								// Both grid calls go through Invoke because this runs on the
								// worker thread. Invoke blocks until the UI thread has applied the
								// change, so rows are never added before the columns exist.
								SetProfileHeadersDelegate profileHeadersDelegate = new SetProfileHeadersDelegate(setProfileHeaders);
								this.Invoke(profileHeadersDelegate, new object[] { response });
							}
							else
							{
								setProfileHeaders(response);
							}
							HeadersSet = true;
						}
						if (this.splitContainerConfiguration.InvokeRequired)
						{
							writeProfileEntriesDelegate profileEntriesDelegate = new writeProfileEntriesDelegate(writeProfileEntries);
							this.Invoke(profileEntriesDelegate, new object[] { response });
						}
						else
						{
							writeProfileEntries(response);
						}
						// The success text lets the caller continue with the next chunk.
						return Resources.msg_Success;

					}
					else if (SMLMessageFromReturn.MessageBody.Count > 0 && SMLMessageFromReturn.MessageBody[0].GetType() == (typeof(AttentionResponse)) && ((AttentionResponse)SMLMessageFromReturn.MessageBody[0]).AttentionNo.Value == Resources.attentionRes_NoProfileEntry_OBIS)
					{
						// A no-entry answer makes the caller's chunk loop stop. The
						// no-entries-in-range answer at the next branch does not.
						return Resources.msg_NoProfileEntry;
					}
					else if (SMLMessageFromReturn.MessageBody.Count > 0 && SMLMessageFromReturn.MessageBody[0].GetType() == (typeof(AttentionResponse)) && ((AttentionResponse)SMLMessageFromReturn.MessageBody[0]).AttentionNo.Value == Resources.attentionRes_NoProfileEntriesInRange_OBIS)
					{
						return Resources.msg_NoProfileEntriesInRange;
					}
				}
				return Resources.msg_Error_Communication;
			}

			/// <summary>
			/// The dialog is addressed by control index: 0 is the step text, 1 the percent, 2 the
			/// save-path label (3 is shown and hidden with it), 4 the indeterminate text and 6 the
			/// progress bar. A progressEnd of '1' selects marquee mode. ShowDialog is modal, so
			/// this call only returns after the dialog closes; anything that updates or closes the
			/// dialog has to be running by then.
			/// </summary>
			private void initializeProgressDialog(string title, string progressText, bool savePathVisible, string progressEnd)
			{
				//Prepare the progress dialog
				progressDialog = new DlgProgress();
				progressDialog.Text = title;
				progressDialog.Controls[2].Visible = savePathVisible;
				progressDialog.Controls[3].Visible = savePathVisible;
				if (progressEnd == "1")//Indeterminate Progress 
				{
					((Label)progressDialog.Controls[4]).Text = progressText;
					((Label)progressDialog.Controls[1]).Text = "";
					((Label)progressDialog.Controls[0]).Text = "";
					((ProgressBar)progressDialog.Controls[6]).Style = ProgressBarStyle.Marquee;
				}
				else//Progress with a certain amount of steps.
				{
					((Label)progressDialog.Controls[1]).Text = "0%";
					((Label)progressDialog.Controls[0]).Text = string.Format(progressText, "1", progressEnd);
				}
				progressDialog.ShowDialog();
			}

			/// <summary>
			/// savePath is always written; everything else is skipped when progressEnd is '1', the
			/// marquee case. An empty progressText blanks the step label. The bar value is the
			/// integer part of the percent string, cut at the current culture's decimal separator
			/// or else at '%'. For example, '22,5%' under a comma culture gives 22 and '90%' gives
			/// 90. This works because callers format the percent with the current culture too.
			/// </summary>
			private void updateProgressDialog(string savePath, string progressText, string progress, string progressEnd, string progressInPercent)
			{
				//Edit the progress dialog
				((Label)progressDialog.Controls[2]).Text = savePath;
				if (progressEnd != "1")//Ignore if indeterminate progress
				{
                    ((Label)progressDialog.Controls[1]).Text = progressInPercent;
					((Label)progressDialog.Controls[0]).Text = string.Format(progressText, progress, progressEnd);
                    if (progressInPercent.IndexOf(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator) != -1)
                    {
                        ((ProgressBar)progressDialog.Controls[6]).Value = int.Parse(progressInPercent.Substring(0, progressInPercent.IndexOf(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator)));
                    }
                    else
                    {
                        ((ProgressBar)progressDialog.Controls[6]).Value = int.Parse(progressInPercent.Substring(0, progressInPercent.IndexOf('%')));
                    }
				}
			}
			/// <summary>
			/// Reads the load profile between two seconds indexes taken from e.Argument ([0] start,
			/// [1] stop), in chunks of MDPBlocksCount capture periods. The capture period is read
			/// first so that each chunk covers the matching number of seconds.
			/// </summary>
			private void backgroundWorkerMDP_DoWork(object sender, DoWorkEventArgs e)
			{
				try
				{
					//Read capture period parameter for correct start timestamps		
					List<_SML_Message> request = _SML_Message.Build_GetProcParameterRequest(Resources.node_r_p_MDPCapturePeriod_OBIS);
					GetProcParameterResponse response = this.ReadProcParameter(request);
					int mdpCapturePeriod = 1;
					if (response == null)
						throw new Exception();
					// The default of 1 is overwritten by the device value. A period of 0 makes the
					// chunk size 0, so the division below throws and the read ends as a
					// communication error.
					mdpCapturePeriod = (int)response.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value;

					List<_SML_Message> returnMessage;
					long start = ((List<long>)e.Argument)[0];
					long stop = ((List<long>)e.Argument)[1];
					
					//Calculate number of blocks		//read blocks				//(mdpCapturePeriod = 1.block -> seconds)
					long actBlockNumber = 1, numberOfBlocks = (stop - start) / (Settings.Instance.MDPBlocksCount * mdpCapturePeriod);
					// numberOfBlocks is the range divided by the chunk size, rounded up. For
					// example, a range of 1000 s with MDPBlocksCount 100 and period 3 gives a
					// chunk of 300 s; 1000 / 300 is 3 with remainder 100, so there are 4 blocks.
					if ((stop - start) % (Settings.Instance.MDPBlocksCount * mdpCapturePeriod) != 0)
						numberOfBlocks++;
					CanceledByUser = false;
					HeadersSet = false;
					// Each pass requests tempStart to tempStart + chunk, or tempStart to stop for
					// the shorter last chunk. In the example above, the chunks start at offsets 0,
					// 300, 600 and 900.
					for (long tempStart = start; tempStart < stop && !CanceledByUser; tempStart += (Settings.Instance.MDPBlocksCount * mdpCapturePeriod))
					{
						if ((stop - tempStart) < (Settings.Instance.MDPBlocksCount * mdpCapturePeriod))
							request = _SML_Message.Build_GetProfilePackRequest(Resources.node_r_p_MDP_OBIS, tempStart, stop);
						else
							request = _SML_Message.Build_GetProfilePackRequest(Resources.node_r_p_MDP_OBIS, tempStart, tempStart + (Settings.Instance.MDPBlocksCount * mdpCapturePeriod));
						returnMessage = Communication.SendReceiveSMLMessage(request);
						// An empty reply leaves e.Result unchanged (null on the first chunk), and
						// the loop moves on to the next chunk.
						if (returnMessage.Count > 0)
						{
							e.Result = this.fillProfileList(returnMessage);
						}
						// Only the no-entry answer ends the read early; errors and
						// no-entries-in-range answers let the next chunk be requested.
						if ((string)e.Result == Resources.msg_NoProfileEntry)
							break;
						// actBlockNumber is capped at numberOfBlocks, and the percent uses
						// actBlockNumber - 1. With 4 blocks, the first chunk shows 25%, the third
						// reaches 75%, and the last chunk stays at 75%.
						if (actBlockNumber < numberOfBlocks)
							actBlockNumber++;
						if (this.splitContainerConfiguration.InvokeRequired)
						{
							updateProgressDialogDelegate updateProgressDialog = new updateProgressDialogDelegate(this.updateProgressDialog);
							this.Invoke(updateProgressDialog, new object[] { "", "", actBlockNumber.ToString(), numberOfBlocks.ToString(), string.Format("{0:0.##}%", (100d / numberOfBlocks) * (actBlockNumber - 1)) });
						}
						else
						{
							this.updateProgressDialog("", "", actBlockNumber.ToString(), numberOfBlocks.ToString(), string.Format("{0:0.##}%", (100d / numberOfBlocks) * (actBlockNumber - 1)));
						}
					}
				}
				catch (Exception E)
				{
					e.Result = Resources.msg_Error_Communication;
					WriteExceptionToLogFile(E);
				}
			}

			/// <summary>
			/// Only the no-entry result gets a message box; success, communication errors and
			/// cancels close the dialog without a message.
			/// </summary>
			private void backgroundWorkerMDP_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
			{
				progressDialog.Close();
				if ((string)e.Result == Resources.msg_NoProfileEntry)
				{
					MessageBox.Show(Resources.msg_NoProfileEntry, Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}

			/// <summary>
			/// Writes one parameter set, passed as the list of write requests in e.Argument, to
			/// every address from DlgOptions.getGridModuleAddresses, and then activates it on each
			/// device. e.Result stays null while everything succeeds and becomes the success text
			/// only at the end.
			/// </summary>
			private void backgroundWorkerMultiplePSWrite_DoWork(object sender, DoWorkEventArgs e)
			{
				List<string> deviceIPList = null;

				CanceledByUser = false;

				//Prepare request for activation and response read
				List<string> activationDelayOBIS = new List<string>() { Resources.ps_Activation_Delay_OBIS };
				List<ulong> activationDelayValue = new List<ulong>();
				activationDelayValue.Add(0);
				bool responseEndFound = false;
				List<_SML_Message> smlMessageList = new List<_SML_Message>();
				AttentionResponse attentionResponse = new AttentionResponse();
				List<string> responseErrors = new List<string>();
				string responseErrorString = "";

				List<string> parametersetOBISList = ((List<string>)e.Argument);
				List<_SML_Message> smlMessage = _SML_Message.Build_SetProcParameterRequest(Resources.ps_Activation_OBIS, activationDelayOBIS, activationDelayValue);
				string smlXMLString = _SML_Message.SerializeList(smlMessage);
				smlXMLString = SetMessageToDefaultServerID(smlXMLString);
				List<_SML_Message> responseMessageList = null;

				// The outer loop reruns the whole device list, with freshly loaded addresses and a
				// cleared result, whenever an exception message contains the broadcasting-error
				// text.
				bool goOn = true;
				while (goOn)
				{
					deviceIPList = DlgOptions.getGridModuleAddresses();
					goOn = false;
					e.Result = null;
					if (deviceIPList != null)
					{
						for (int actDevice = 0; actDevice < deviceIPList.Count; actDevice++)
						{
							try
							{
								// Cancel is checked once per device before writing and again
								// before activating; break leaves the device loop with the cancel
								// text as the result.
								if (CanceledByUser)
								{
									e.Result = Resources.msg_UserCancelled;
									break;
								}
								if (this.splitContainerConfiguration.InvokeRequired)
								{
									updateProgressDialogDelegate updateProgressDialog = new updateProgressDialogDelegate(this.updateProgressDialog);
									// Each device takes two progress steps, write and then
									// activate. With 3 devices, the second device's write shows
									// 100/6 * 3 = 50% and its activation 100/6 * 4 ≈ 66.67%.
									this.Invoke(updateProgressDialog, new object[] { "", Resources.progress_ps_MultipleWrites_WriteDevice, (actDevice + 1).ToString(), deviceIPList.Count.ToString(), string.Format("{0:0.##}%", (100d / (deviceIPList.Count * 2d)) * (actDevice * 2 + 1)) });
								}
								else
								{
									this.updateProgressDialog("", Resources.progress_ps_MultipleWrites_WriteDevice, (actDevice + 1).ToString(), deviceIPList.Count.ToString(), string.Format("{0:0.##}%", (100d / (deviceIPList.Count * 2d)) * (actDevice * 2 + 1)));
								}

								//Send the parameter set to the device
								for (int actOBIS = 0; actOBIS < parametersetOBISList.Count; actOBIS++)
								{
									// Any non-empty answer from SendWriteRequest aborts this
									// device. A one-second pause follows each accepted request.
									if (this.SendWriteRequest(parametersetOBISList[actOBIS], 0, deviceIPList[actDevice]) != "")
									{
										throw new Exception();
									}
									Thread.Sleep(1000);
								}

								//Read messages from device for faults
								if (actDevice == 0)
								{
									smlMessage = _SML_Message.Build_GetProcParameterRequest(Resources.ps_Response);
									responseMessageList = Communication.SendReceiveSMLMessage(SML_LibInterface.XMLToPDU(_SML_Message.SerializeList(smlMessage)), 0, deviceIPList[actDevice]);
									for (int messagesCounter = 0; messagesCounter < responseMessageList.Count && !responseEndFound; messagesCounter++)
									{
										if (responseMessageList[messagesCounter].MessageBody.Count > 0 && responseMessageList[messagesCounter].MessageBody[0].GetType() == typeof(GetProcParameterResponse))
										{
											GetProcParameterResponse procParameter = (GetProcParameterResponse)responseMessageList[messagesCounter].MessageBody[0];
											foreach (_SML_Tree tree in procParameter.ParameterTree.ChildList)
											{
												if (!responseEndFound)
												{
													smlMessageList.Clear();
													if (tree.ParameterValue.SMLValue.OctetStringValue.Value != "")
													{
														string fwResponseXMLString = "";
														try
														{
															fwResponseXMLString = SML_LibInterface.PDUToXML(tree.ParameterValue.SMLValue.OctetStringValue.Value);
															responseEndFound = fwResponseXMLString == null || fwResponseXMLString == "";
														}
														catch (Exception)
														{
															responseEndFound = true;
														}
														if (!responseEndFound)
														{
															smlMessageList = _SML_Message.DeserializeList(fwResponseXMLString);
														}
														for (int fwResponseCounter = 0; fwResponseCounter < smlMessageList.Count; fwResponseCounter++)
														{
															if (smlMessageList[fwResponseCounter].MessageBody.Count > 0 && smlMessageList[fwResponseCounter].MessageBody[0].GetType() == typeof(AttentionResponse))
															{
																attentionResponse = (AttentionResponse)smlMessageList[fwResponseCounter].MessageBody[0];
																if (attentionResponse.AttentionNo.Value != Resources.attentionRes_OK_OBIS && attentionResponse.AttentionNo.Value != Resources.attentionRes_OK_Delay_OBIS)
																{
																	// Same 'block|message|code' encoding as the
																	// single-device write.
																	responseErrors.Add((procParameter.ParameterTree.ChildList.IndexOf(tree) + 1) + "|" + fwResponseCounter + "|" + attentionResponse.AttentionNo.Value);// index-block | index-parameter | error-obis
																}
															}
														}
													}
												}
											}
										}
									}
									if (responseErrors.Count == 0)
									{
										// With no attention errors, a decode failure marks the set
										// as corrupted, which also prevents activation.
										if (responseEndFound)
										{//No paramter saving errors and device answer
											e.Result = Resources.msg_Error_ParameterSet_Corrupted;
										}
									}
									else
									{
										responseErrorString = Resources.msg_Error_ParameterSet_Parameters;
										foreach (string responseError in responseErrors)
										{
											responseErrorString += Environment.NewLine;
											responseErrorString = responseErrorString + Resources.msg_ps_Block + responseError.Substring(0, responseError.IndexOf("|")) + ", ";
											responseErrorString = responseErrorString + Resources.msg_ps_Parameter + responseError.Substring(responseError.IndexOf("|") + 1, responseError.LastIndexOf("|") - (responseError.IndexOf("|") + 1)) + ", ";
											responseErrorString = responseErrorString + Resources.msg_ps_Error + responseError.Substring(responseError.LastIndexOf("|") + 1);
										}
										e.Result = responseErrorString;
									}
								}

								// Activation happens only while e.Result is null. Any text set
								// earlier, by this device or a previous one, stops activation here
								// and on every later device, although writing still continues for
								// those devices.
								if (e.Result == null)
								{//No paramter saving errors (also no device answer) -> activate it				
									if (CanceledByUser)
									{
										e.Result = Resources.msg_UserCancelled;
										break;
									}
									if (this.splitContainerConfiguration.InvokeRequired)
									{
										updateProgressDialogDelegate updateProgressDialog = new updateProgressDialogDelegate(this.updateProgressDialog);
										this.Invoke(updateProgressDialog, new object[] { "", Resources.progress_ps_MultipleWrites_ActivateDevice, (actDevice + 1).ToString(), deviceIPList.Count.ToString(), string.Format("{0:0.##}%", (100d / (deviceIPList.Count * 2d)) * (actDevice * 2 + 2)) });
									}
									else
									{
										this.updateProgressDialog("", Resources.progress_ps_MultipleWrites_ActivateDevice, (actDevice + 1).ToString(), deviceIPList.Count.ToString(), string.Format("{0:0.##}%", (100d / (deviceIPList.Count * 2d)) * (actDevice * 2 + 2)));
									}

									//Send delay parameter set read
									responseMessageList = Communication.SendReceiveSMLMessage_DelayedRead(smlXMLString, deviceIPList[actDevice]);
									if (responseMessageList.Count > 0)
									{
										responseErrorString = this.CheckWriteRequestAnswer(responseMessageList);
										if (responseErrorString != "")
										{
											throw new Exception(Resources.msg_Activation_fw_Failed);
										}
									}
									else
									{
										throw new Exception(Resources.msg_Activation_fw_Failed_Timeout);
									}
								}
								// A two-second pause separates consecutive devices; there is no
								// pause after the last one.
								if (actDevice < deviceIPList.Count - 1)
								{
									System.Threading.Thread.Sleep(2000);
								}
							}
							catch (Exception E)
							{
								// A broadcasting error restarts the outer loop with a fresh
								// address list. Other failures are recorded only if no result is
								// set yet, so the first failing device's 1-based number and
								// message are kept and later failures are not reported.
								if (E.Message.IndexOf(Resources.msg_Error_Broadcasting) != -1)
								{
									goOn = true;
									break;
								}
								else
								{
									if (e.Result == null)
									{
										e.Result = Resources.msg_MultipleWriteFailure_ps;
										e.Result = (string)e.Result + string.Format(Resources.msg_MultipleWriteFailure_ps_Device, actDevice + 1, E.Message);
									}
								}
							}
						}
					}
					else
					{
						// A null address list ends the run with the invalid-address text, and
						// nothing is written.
						e.Result = Resources.msg_Error_IPBroadcastAddressInvalid;
					}
				}
				// Reached with null only when no failure, cancel or check text was set; an empty
				// address list also ends here as success.
				if (e.Result == null)
				{
					e.Result = Resources.msg_MultipleWriteSuccess_ps;
				}
			}

			/// <summary>
			/// Only the exact success text is shown as a plain message; cancels and all failures
			/// use the error box.
			/// </summary>
			private void backgroundWorkerMultiplePSWrite_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
			{
				progressDialog.Close();
				if ((string)e.Result == Resources.msg_MultipleWriteSuccess_ps)
				{
					MessageBox.Show((string)e.Result);
				}
				else
				{
					MessageBox.Show((string)e.Result, Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		#endregion
	}
}
