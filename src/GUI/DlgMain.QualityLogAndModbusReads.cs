/*
 * Reads device data over SML and shows it read-only in the right panel of the configuration split
 * container. Each reader builds a request from a resource OBIS string and sends it through
 * ReadProcParameter or ReadProfile, throwing a bare exception if the result is null. It then
 * creates a user control sized and anchored to Panel2 and reaches the control's inner grid, radio
 * buttons or text boxes by fixed child indexes. Values are copied out of the response tree by
 * fixed child positions. The modbus and IP-mode readers clear Panel2, while the power-quality and
 * firmware-log readers add to whatever is already there. Two helpers turn coded modbus numbers
 * into text, and a delete call sends an exec request and returns the checked answer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using NorroRo.GUI.UserControls;
using NorroRo.Properties;
using NorroRo.SML_Communication;
using NorroRo.Utilities;

namespace NorroRo.GUI
{
	/// <summary>
	/// Hauptdialog, BrileRen-S750
	/// </summary>
	public partial class DlgMain : Form
	{
		/// <summary>
		/// Read parameter object qual.pqStoerInfoIn Power quality info: Overcurrent threshholds
		/// </summary>
		private void Read_pq_ThreshOvercurrents()
		{
			// The request list comes from the resource OBIS string. A null response becomes a bare
			// exception before any control is created, so on failure nothing is added to Panel2.
			List<_SML_Message> l_requestList = _SML_Message.Build_GetProcParameterRequest(Resources.node_r_pq_ThreshOvercurrents_OBIS);
			GetProcParameterResponse l_valueList = ReadProcParameter(l_requestList);
			if (l_valueList == null)
			{
				throw new Exception();
			}

			// The grid takes Panel2's current size and is anchored on all four sides, so it grows
			// and shrinks with the panel.
			UC_DataGrid l_UC_DataGrid = new UC_DataGrid
				{
					Width = splitContainerConfiguration.Panel2.Width,
					Height = splitContainerConfiguration.Panel2.Height,
					Anchor =
						AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right
				};
			// Panel2 is not cleared here, so any controls already in it stay unless the caller
			// removes them.
			splitContainerConfiguration.Panel2.Controls.Add(l_UC_DataGrid);

			// This relies on UC_DataGrid's layout: its first child is the group box, and the group
			// box's first child is the grid. If that order changes, the casts throw
			// InvalidCastException.
			GroupBox l_groupBoxObserver = (GroupBox)l_UC_DataGrid.Controls[0];
			l_groupBoxObserver.Text = Resources.node_r_pq_ThreshOvercurrents_Text;

			DataGridView l_dataGrid = (DataGridView)l_UC_DataGrid.Controls[0].Controls[0];
			l_dataGrid.ReadOnly = true;

			// Spalten erstellen
			l_dataGrid.Columns.Add(new DataGridViewTextBoxColumn());
			// Column 0 holds the field label and column 1 the value read from the device.
			l_dataGrid.Columns.Add(new DataGridViewTextBoxColumn());

			// autosize verringert die letzte spalte, daher vorher speichern
			List<int> l_tableWidths = new List<int>();

			// With AllCells, both columns size to their header and cell contents, so the widths
			// read further down reflect the filled rows.
			l_dataGrid.Columns[0].Name = Resources.uc_pq_FieldName;
			l_dataGrid.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			l_dataGrid.Columns[1].Name = Resources.uc_pq_ValueOrThresh;
			l_dataGrid.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

			// Einträge
			l_dataGrid.Rows.Add(5);

			l_dataGrid.Rows[0].Cells[0].Value = Resources.uc_pq_Overcurrent_ThreshL1;
			// Children 0 to 3 are read through SMLPeriodEntry.Value and child 4 through SMLValue.
			// The parameter tree must have at least five children in exactly this order, or the
			// indexing throws or labels the wrong value.
			l_dataGrid.Rows[0].Cells[1].Value = l_valueList.ParameterTree.ChildList[0].ParameterValue.SMLPeriodEntry.Value.UnsignedValue.Value;

			l_dataGrid.Rows[1].Cells[0].Value = Resources.uc_pq_Overcurrent_ThreshL2;
			l_dataGrid.Rows[1].Cells[1].Value = l_valueList.ParameterTree.ChildList[1].ParameterValue.SMLPeriodEntry.Value.UnsignedValue.Value;

			l_dataGrid.Rows[2].Cells[0].Value = Resources.uc_pq_Overcurrent_ThreshL3;
			l_dataGrid.Rows[2].Cells[1].Value = l_valueList.ParameterTree.ChildList[2].ParameterValue.SMLPeriodEntry.Value.UnsignedValue.Value;

			l_dataGrid.Rows[3].Cells[0].Value = Resources.uc_pq_Overcurrent_ThreshN;
			l_dataGrid.Rows[3].Cells[1].Value = l_valueList.ParameterTree.ChildList[3].ParameterValue.SMLPeriodEntry.Value.UnsignedValue.Value;

			l_dataGrid.Rows[4].Cells[0].Value = Resources.uc_pq_Overcurrent_TimeThresh;
			// Unlike the four current thresholds, the time threshold is a plain SMLValue, not a
			// period entry.
			l_dataGrid.Rows[4].Cells[1].Value = l_valueList.ParameterTree.ChildList[4].ParameterValue.SMLValue.UnsignedValue.Value;

			// The widths are captured while AllCells is still active, so they are the
			// content-fitted widths.
			l_tableWidths.Add(l_dataGrid.Columns[0].Width);
			l_tableWidths.Add(l_dataGrid.Columns[1].Width);

			// Spaltenbreite einstellen
			l_dataGrid.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			// Switching to None stops further automatic sizing. Reapplying the saved widths then
			// keeps the content-fitted size while letting the user drag the columns.
			l_dataGrid.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			l_dataGrid.Columns[0].Width = l_tableWidths[0];
			l_dataGrid.Columns[1].Width = l_tableWidths[1];
		}

		/// <summary>
		/// Read parameter object qual.pqStoerInfoIn Power quality info: Phase failures
		/// </summary>
		private void Read_pq_PhaseFailures()
		{
			// This follows the same read, null check and grid setup as Read_pq_ThreshOvercurrents.
			// Only the OBIS string, title and row set differ.
			List<_SML_Message> l_requestList = _SML_Message.Build_GetProcParameterRequest(Resources.node_r_pq_PhaseFailures_OBIS);
			GetProcParameterResponse l_valueList = ReadProcParameter(l_requestList);
			if (l_valueList == null)
			{
				throw new Exception();
			}

			// The grid is sized and anchored to Panel2 and is added without clearing Panel2 first.
			UC_DataGrid l_UC_DataGrid = new UC_DataGrid
				{
					Width = splitContainerConfiguration.Panel2.Width,
					Height = splitContainerConfiguration.Panel2.Height,
					Anchor =
						AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right
				};
			splitContainerConfiguration.Panel2.Controls.Add(l_UC_DataGrid);

			// It uses the same fixed child layout of UC_DataGrid: group box at Controls[0], grid
			// inside it at Controls[0].
			GroupBox l_groupBoxObserver = (GroupBox)l_UC_DataGrid.Controls[0];
			l_groupBoxObserver.Text = Resources.node_r_pq_PhaseFailures_Text;

			DataGridView l_dataGrid = (DataGridView)l_UC_DataGrid.Controls[0].Controls[0];
			l_dataGrid.ReadOnly = true;

			// Spalten erstellen
			l_dataGrid.Columns.Add(new DataGridViewTextBoxColumn());
			l_dataGrid.Columns.Add(new DataGridViewTextBoxColumn());

			// autosize verringert die letzte spalte, daher vorher speichern
			List<int> l_tableWidths = new List<int>();

			// Both columns auto-size to their contents until the widths are frozen at the end.
			l_dataGrid.Columns[0].Name = Resources.uc_pq_FieldName;
			l_dataGrid.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			l_dataGrid.Columns[1].Name = Resources.uc_pq_ValueOrThresh;
			l_dataGrid.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

			// Einträge
			l_dataGrid.Rows.Add(8);

			l_dataGrid.Rows[0].Cells[0].Value = Resources.uc_pq_PhaseFailure_Duration_L1;
			// All eight children are plain SMLValue entries. Rows 0 to 3 are durations for L1, L2,
			// L3 and all phases, and rows 4 to 7 are the matching counts. The tree must have at
			// least eight children, in this order.
			l_dataGrid.Rows[0].Cells[1].Value = l_valueList.ParameterTree.ChildList[0].ParameterValue.SMLValue.UnsignedValue.Value;

			l_dataGrid.Rows[1].Cells[0].Value = Resources.uc_pq_PhaseFailure_Duration_L2;
			l_dataGrid.Rows[1].Cells[1].Value = l_valueList.ParameterTree.ChildList[1].ParameterValue.SMLValue.UnsignedValue.Value;

			l_dataGrid.Rows[2].Cells[0].Value = Resources.uc_pq_PhaseFailure_Duration_L3;
			l_dataGrid.Rows[2].Cells[1].Value = l_valueList.ParameterTree.ChildList[2].ParameterValue.SMLValue.UnsignedValue.Value;

			l_dataGrid.Rows[3].Cells[0].Value = Resources.uc_pq_PhaseFailure_Duration_ALL;
			l_dataGrid.Rows[3].Cells[1].Value = l_valueList.ParameterTree.ChildList[3].ParameterValue.SMLValue.UnsignedValue.Value;

			l_dataGrid.Rows[4].Cells[0].Value = Resources.uc_pq_PhaseFailure_Count_L1;
			l_dataGrid.Rows[4].Cells[1].Value = l_valueList.ParameterTree.ChildList[4].ParameterValue.SMLValue.UnsignedValue.Value;

			l_dataGrid.Rows[5].Cells[0].Value = Resources.uc_pq_PhaseFailure_Count_L2;
			l_dataGrid.Rows[5].Cells[1].Value = l_valueList.ParameterTree.ChildList[5].ParameterValue.SMLValue.UnsignedValue.Value;

			l_dataGrid.Rows[6].Cells[0].Value = Resources.uc_pq_PhaseFailure_Count_L3;
			l_dataGrid.Rows[6].Cells[1].Value = l_valueList.ParameterTree.ChildList[6].ParameterValue.SMLValue.UnsignedValue.Value;

			l_dataGrid.Rows[7].Cells[0].Value = Resources.uc_pq_PhaseFailure_Count_ALL;
			l_dataGrid.Rows[7].Cells[1].Value = l_valueList.ParameterTree.ChildList[7].ParameterValue.SMLValue.UnsignedValue.Value;

			// These widths are captured under AllCells and reapplied after autosize is turned off,
			// as in the overcurrent reader.
			l_tableWidths.Add(l_dataGrid.Columns[0].Width);
			l_tableWidths.Add(l_dataGrid.Columns[1].Width);

			// Spaltenbreite einstellen
			l_dataGrid.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			l_dataGrid.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			l_dataGrid.Columns[0].Width = l_tableWidths[0];
			l_dataGrid.Columns[1].Width = l_tableWidths[1];
		}

		/// <summary>
		/// Liest logbook.logFWEventOut aus
		/// Read parameter object logbook.logFWEventOut
		/// </summary>
		private void Read_log_FWUpdate()
		{
			// This reader uses a profile-pack request, not a process-parameter request, and gets
			// back one period per logbook entry.
			List<_SML_Message> l_requestList = _SML_Message.Build_GetProfilePackRequest(Resources.node_r_log_LogFirmwareUpdate_OBIS);
			GetProfilePackResponse l_valueList = ReadProfile(l_requestList);
			if (l_valueList == null)
			{
				throw new Exception();
			}

			// If the response has no headers, no grid is created and no exception is thrown, so
			// Panel2 keeps its previous contents.
			if (l_valueList.HeaderList.Count > 0)
			{
				Int64 l_actTime = l_valueList.ActTime.SecIndex.Value;

				// The grid is created only when entries exist. It is sized and anchored to Panel2
				// without clearing it.
				UC_DataGrid l_UC_DataGrid = new UC_DataGrid
					{
						Width = splitContainerConfiguration.Panel2.Width,
						Height = splitContainerConfiguration.Panel2.Height,
						Anchor =
							AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right
					};
				splitContainerConfiguration.Panel2.Controls.Add(l_UC_DataGrid);

				GroupBox l_groupBoxObserver = (GroupBox)l_UC_DataGrid.Controls[0];
				l_groupBoxObserver.Text = Resources.node_r_log_LogFirmwareUpdate_Text;

				DataGridView l_dataGrid = (DataGridView)l_UC_DataGrid.Controls[0].Controls[0];
				l_dataGrid.ReadOnly = true;

				// Spalten erstellen
				// index aus header
				l_dataGrid.Columns.Add(new DataGridViewTextBoxColumn());
				// Each column is named right after it is added because Columns[n] depends on the
				// order of the Add calls. The loop below writes cells by the same indexes 0 to 4.
				l_dataGrid.Columns[0].Name = Resources.tbl_Index;

				// statusword zum öffnen des hexeditors als button
				l_dataGrid.Columns.Add(new DataGridViewButtonColumn());
				// The button column shows the same resource text on every row because
				// UseColumnTextForButtonValue is set. The row's actual status word is stored in
				// the cell's Tag by the loop.
				l_dataGrid.Columns[1].Name = Resources.node_r_StatusWord_Text;
				((DataGridViewButtonColumn)l_dataGrid.Columns[1]).Text = Resources.tbl_StatusWord_Show;
				((DataGridViewButtonColumn)l_dataGrid.Columns[1]).UseColumnTextForButtonValue = true;

				// Columns 2 to 4 hold the version string, verification counter and signature.
				// Their order must match ValueList indexes 0, 1 and 2 in the loop.
				l_dataGrid.Columns.Add(new DataGridViewTextBoxColumn());
				l_dataGrid.Columns[2].Name = Resources.tbl_FW_VersionString;
				l_dataGrid.Columns.Add(new DataGridViewTextBoxColumn());
				l_dataGrid.Columns[3].Name = Resources.tbl_FW_VerificationCounter;
				l_dataGrid.Columns.Add(new DataGridViewTextBoxColumn());
				l_dataGrid.Columns[4].Name = Resources.tbl_FW_Signature;

				// Tabelleinträge einsetzen
				l_dataGrid.Rows.Add(l_valueList.PeriodList.Count);

				// table setup laden und setzen
				ResizeTableWithSettings(l_dataGrid, Settings.Instance.TableWidths_LogFirmwareUpdate);
				// Both handlers are attached after ResizeTableWithSettings, so column changes made
				// by that call do not reach ResizeColumnLogFirmwareUpdate.
				l_dataGrid.CellContentClick += ShowStatusWord;
				l_dataGrid.ColumnWidthChanged += ResizeColumnLogFirmwareUpdate;

				// Rows already exist from Rows.Add(PeriodList.Count), so row i matches period i.
				// Each period must carry at least three values: an octet string, an unsigned value
				// and another octet string.
				for (int i = 0; i < l_valueList.PeriodList.Count; i++)
				{
					// gemeinsamer period index
					l_dataGrid.Rows[i].Cells[0].Value = l_valueList.PeriodList[i].ValTime.SecIndex.Value.ToString();

					// Statuswort
					// statuswort als dataelement an spalte 1 hinterlegen
					l_dataGrid.Rows[i].Cells[1].Tag = l_valueList.PeriodList[i].Status.Value;

					// version string
					l_dataGrid.Rows[i].Cells[2].Value = l_valueList.PeriodList[i].ValueList[0].Value.OctetStringValue.Value;

					// verification counter
					l_dataGrid.Rows[i].Cells[3].Value = l_valueList.PeriodList[i].ValueList[1].Value.UnsignedValue.Value;

					// signature
					l_dataGrid.Rows[i].Cells[4].Value = l_valueList.PeriodList[i].ValueList[2].Value.OctetStringValue.Value;
				}

				// tableeinstellungen nicht speichern, letzte Spalte wird sonst zu breit, wenn auto size spaltenbreite true
				ResizeTableWithoutSettings(l_dataGrid, Settings.Instance.TableWidths_LogFirmwareUpdate);
			}
		}

		/// <summary>
		/// Read parameter objects modbus com parameters
		/// </summary>
		private void Read_modbus_Parameters()
		{
			// etwaige alte UControls löschen
			splitContainerConfiguration.Panel2.Controls.Clear();

			// read values from device
			List<_SML_Message> l_requestList = _SML_Message.Build_GetProcParameterRequest(Resources.node_r_modbus_ComInterface_OBIS);
			// Panel2 has already been cleared above, and all three requests are sent before the
			// null check. If any one of them fails, the exception leaves Panel2 empty.
			GetProcParameterResponse l_modbusParameters = ReadProcParameter(l_requestList);

			// The field device IDs fill the two port text boxes from children 0 and 1.
			l_requestList = _SML_Message.Build_GetProcParameterRequest(Resources.node_r_modbus_FieldDeviceIDs_OBIS);
			GetProcParameterResponse l_fieldDeviceIds = ReadProcParameter(l_requestList);

			// The field device IPs fill the master and slave IP boxes from children 0 and 1.
			l_requestList = _SML_Message.Build_GetProcParameterRequest(Resources.node_r_modbus_FieldDeviceIPs_OBIS);
			GetProcParameterResponse l_fieldDeviceIPs = ReadProcParameter(l_requestList);

			// One combined check covers all three responses, so a failure does not say which
			// request returned null.
			if (l_modbusParameters == null || l_fieldDeviceIds == null || l_fieldDeviceIPs == null)
			{
				throw new Exception();
			}

			// UC_ModbusParameters fills Panel2 and is anchored on all sides like the grids.
			UC_ModbusParameters l_UC_ModbusParameters = new UC_ModbusParameters
				{
					Width = splitContainerConfiguration.Panel2.Width,
					Height = splitContainerConfiguration.Panel2.Height,
					Anchor =
						AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right
				};
			splitContainerConfiguration.Panel2.Controls.Add(l_UC_ModbusParameters);

			// Referenzen auf Elemente des UC holen
			TableLayoutPanel l_tableLayoutPanel = (TableLayoutPanel)l_UC_ModbusParameters.Controls[0];
			// These references depend on UC_ModbusParameters' control order. Table child 1 holds
			// the two radio buttons. Table child 0 holds two containers: the first has the port
			// boxes at positions 2 and 3, the second the IP boxes at 2 and 3.
			RadioButton l_radioButton_TCP = (RadioButton)l_tableLayoutPanel.Controls[1].Controls[0];
			RadioButton l_radioButton_RTU = (RadioButton)l_tableLayoutPanel.Controls[1].Controls[1];
			TextBox l_textBoxUdpPort = (TextBox)l_tableLayoutPanel.Controls[0].Controls[0].Controls[2];
			TextBox l_textBoxTcpPort = (TextBox)l_tableLayoutPanel.Controls[0].Controls[0].Controls[3];
			TextBox l_textBoxMasterIP = (TextBox)l_tableLayoutPanel.Controls[0].Controls[1].Controls[2];
			TextBox l_textBoxSlaveIP = (TextBox)l_tableLayoutPanel.Controls[0].Controls[1].Controls[3];

			// Every field is view-only. The radio buttons are disabled and the text boxes
			// read-only, so nothing here can be edited.
			l_radioButton_TCP.Enabled = false;
			l_radioButton_RTU.Enabled = false;
			l_textBoxUdpPort.ReadOnly = true;
			l_textBoxTcpPort.ReadOnly = true;
			l_textBoxMasterIP.ReadOnly = true;
			l_textBoxSlaveIP.ReadOnly = true;

			// A value of 1 checks TCP and 0 checks RTU. Any other value leaves both buttons
			// unchecked.
			l_radioButton_TCP.Checked = l_modbusParameters.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value == 1ul;
			l_radioButton_RTU.Checked = l_modbusParameters.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value == 0ul;

			// Both values are shown as decimal text of the unsigned parameter.
			l_textBoxUdpPort.Text = l_fieldDeviceIds.ParameterTree.ChildList[0].ParameterValue.SMLValue.UnsignedValue.Value.ToString();
			l_textBoxTcpPort.Text = l_fieldDeviceIds.ParameterTree.ChildList[1].ParameterValue.SMLValue.UnsignedValue.Value.ToString();

			// The unsigned value is cast to Int32, which keeps the low 32 bits. GetBytes yields
			// them in machine order, little-endian on usual Windows hosts. Reversing makes the
			// most significant byte the first octet. For example, 0xC0A80001 gives 01 00 A8 C0,
			// reversed to C0 A8 00 01, shown as 192.168.0.1.
			l_textBoxMasterIP.Text =
				new IPAddress(BitConverter.GetBytes((Int32)l_fieldDeviceIPs.ParameterTree.ChildList[0].ParameterValue.SMLValue.UnsignedValue.Value).
					              Reverse().ToArray()).ToString();
			// The slave IP is converted the same way from child 1.
			l_textBoxSlaveIP.Text =
				new IPAddress(BitConverter.GetBytes((Int32)l_fieldDeviceIPs.ParameterTree.ChildList[1].ParameterValue.SMLValue.UnsignedValue.Value).
					              Reverse().ToArray()).ToString();
		}

		/// <summary>
		/// Read parameter objects modbus field device mapping
		/// </summary>
		private void Read_modbus_FieldDeviceMapping()
		{
			// etwaige alte UControls löschen
			splitContainerConfiguration.Panel2.Controls.Clear();

			// Server und Client Mapping beziehen
			List<_SML_Message> l_requestList = _SML_Message.Build_GetProcParameterRequest(string.Format(Resources.node_r_modbus_DeviceMapping_OBIS, "00"));
			// The same OBIS template is formatted with "00" for the server mapping and "01" for
			// the client mapping.
			GetProcParameterResponse l_serverMappingValues = ReadProcParameter(l_requestList);

			l_requestList = _SML_Message.Build_GetProcParameterRequest(string.Format(Resources.node_r_modbus_DeviceMapping_OBIS, "01"));
			GetProcParameterResponse l_clientMappingValues = ReadProcParameter(l_requestList);

			// Panel2 is cleared before this point, so if either mapping fails it stays empty.
			if (l_serverMappingValues == null || l_clientMappingValues == null)
			{
				throw new Exception();
			}

			// A single grid holds both server and client rows. It is sized and anchored to Panel2.
			UC_DataGrid l_UC_DataGrid = new UC_DataGrid
				{
					Width = splitContainerConfiguration.Panel2.Width,
					Height = splitContainerConfiguration.Panel2.Height,
					Anchor =
						AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right
				};
			splitContainerConfiguration.Panel2.Controls.Add(l_UC_DataGrid);

			GroupBox l_groupBoxObserver = (GroupBox)l_UC_DataGrid.Controls[0];
			l_groupBoxObserver.Text = Resources.node_r_modbus_DeviceMapping_Text;

			DataGridView l_dataGrid = (DataGridView)l_UC_DataGrid.Controls[0].Controls[0];
			l_dataGrid.ReadOnly = true;

			// Spalten erstellen
			for (int i = 0; i < 7; i++)
			{
				l_dataGrid.Columns.Add(new DataGridViewTextBoxColumn());
			}

			// The column order does not follow the child order of each entry. Column 5 (table)
			// comes from child 0 and column 4 (data type) from child 5, as the loops below show.
			l_dataGrid.Columns[0].Name = Resources.node_r_modbus_DeviceMapping_FieldDevice_Text;
			l_dataGrid.Columns[1].Name = Resources.node_r_modbus_DeviceMapping_Index_ModbusGCUAddress_Text;
			l_dataGrid.Columns[2].Name = Resources.node_r_modbus_DeviceMapping_Index_ModbusFieldDeviceAddress_Text;
			l_dataGrid.Columns[3].Name = Resources.node_r_modbus_DeviceMapping_Index_NumberOfBits_Text;
			l_dataGrid.Columns[4].Name = Resources.node_r_modbus_DeviceMapping_Index_DataType_Text;
			l_dataGrid.Columns[5].Name = Resources.node_r_modbus_DeviceMapping_Index_ModbusTable_Text;
			l_dataGrid.Columns[6].Name = Resources.node_r_modbus_DeviceMapping_Index_Factor_Text;

			// table einstellungen laden und speichern
			ResizeTableWithSettings(l_dataGrid, Settings.Instance.TableWidths_FieldDeviceMapping);
			// The handler is attached after ResizeTableWithSettings, so that call's width changes
			// are not passed to ResizeColumnFieldDeviceMapping.
			l_dataGrid.ColumnWidthChanged += ResizeColumnFieldDeviceMapping;

			// zunächst Server Eintraege
			for (int i = 0; i < l_serverMappingValues.ParameterTree.ChildList.Count; i++)
			{
				// Eintraege
				l_dataGrid.Rows.Add();

				// Field Device: Server/Client
				l_dataGrid.Rows[i].Cells[0].Value = 0;

				// ModbusGCUAddress
				l_dataGrid.Rows[i].Cells[1].Value = l_serverMappingValues.ParameterTree.ChildList[i].ChildList[1].ParameterValue.SMLValue.UnsignedValue.Value;

				// Each server child adds one row, so row i is child i. The GCU address from child
				// 1 is always shown. For example, 9998 shows all details, while 9999 or more puts
				// "-" in columns 2 to 6.
				if (!(l_serverMappingValues.ParameterTree.ChildList[i].ChildList[1].ParameterValue.SMLValue.UnsignedValue.Value > 9998ul))
				{
					l_dataGrid.Rows[i].Cells[2].Value = l_serverMappingValues.ParameterTree.ChildList[i].ChildList[2].ParameterValue.SMLValue.UnsignedValue.Value; // ModbusFieldDeviceAddress
					l_dataGrid.Rows[i].Cells[3].Value = l_serverMappingValues.ParameterTree.ChildList[i].ChildList[3].ParameterValue.SMLValue.UnsignedValue.Value; // NumberOfBits
					l_dataGrid.Rows[i].Cells[4].Value = ExpandDataTypeLine(l_serverMappingValues.ParameterTree.ChildList[i].ChildList[5].ParameterValue.SMLValue.UnsignedValue.Value); // DataType
					l_dataGrid.Rows[i].Cells[5].Value = ExpandRegisterTypeLine(l_serverMappingValues.ParameterTree.ChildList[i].ChildList[0].ParameterValue.SMLValue.UnsignedValue.Value); // ModbusTable
					// The factor is read as a signed IntegerValue, while every other field is
					// unsigned.
					l_dataGrid.Rows[i].Cells[6].Value = l_serverMappingValues.ParameterTree.ChildList[i].ChildList[4].ParameterValue.SMLValue.IntegerValue.Value; // Factor
				}
				else
				{
					// ausblenden
					l_dataGrid.Rows[i].Cells[2].Value = "-"; // ModbusFieldDeviceAddress		
					l_dataGrid.Rows[i].Cells[3].Value = "-"; // NumberOfBits		
					l_dataGrid.Rows[i].Cells[4].Value = "-"; // DataType		
					l_dataGrid.Rows[i].Cells[5].Value = "-"; // ModbusTable		
					l_dataGrid.Rows[i].Cells[6].Value = "-"; // Factor		
				}
			}

			// nun Client Eintraege
			for (int i = 0; i < l_clientMappingValues.ParameterTree.ChildList.Count; i++)
			{
				// Eintraege
				l_dataGrid.Rows.Add();

				// Field Device: Server/Client
				l_dataGrid.Rows[i + FIELD_DEVICE_ENTRIES_MAX].Cells[0].Value = 1;

				// ModbusGCUAddress
				l_dataGrid.Rows[i + FIELD_DEVICE_ENTRIES_MAX].Cells[1].Value = l_clientMappingValues.ParameterTree.ChildList[i].ChildList[1].ParameterValue.SMLValue.UnsignedValue.Value;

				// Client rows are written at i plus FIELD_DEVICE_ENTRIES_MAX. That index matches
				// the row just added only when the server mapping has exactly
				// FIELD_DEVICE_ENTRIES_MAX children. The same 9998 cut-off decides between details
				// and dashes.
				if (!(l_clientMappingValues.ParameterTree.ChildList[i].ChildList[1].ParameterValue.SMLValue.UnsignedValue.Value > 9998ul))
				{
					l_dataGrid.Rows[i + FIELD_DEVICE_ENTRIES_MAX].Cells[2].Value = l_clientMappingValues.ParameterTree.ChildList[i].ChildList[2].ParameterValue.SMLValue.UnsignedValue.Value; // ModbusFieldDeviceAddress
					l_dataGrid.Rows[i + FIELD_DEVICE_ENTRIES_MAX].Cells[3].Value = l_clientMappingValues.ParameterTree.ChildList[i].ChildList[3].ParameterValue.SMLValue.UnsignedValue.Value; // NumberOfBits
					l_dataGrid.Rows[i + FIELD_DEVICE_ENTRIES_MAX].Cells[4].Value = ExpandDataTypeLine(l_clientMappingValues.ParameterTree.ChildList[i].ChildList[5].ParameterValue.SMLValue.UnsignedValue.Value); // DataType
					l_dataGrid.Rows[i + FIELD_DEVICE_ENTRIES_MAX].Cells[5].Value = ExpandRegisterTypeLine(l_clientMappingValues.ParameterTree.ChildList[i].ChildList[0].ParameterValue.SMLValue.UnsignedValue.Value); // ModbusTable
					// As in the server loop, the factor comes from child 4 as a signed value.
					l_dataGrid.Rows[i + FIELD_DEVICE_ENTRIES_MAX].Cells[6].Value = l_clientMappingValues.ParameterTree.ChildList[i].ChildList[4].ParameterValue.SMLValue.IntegerValue.Value; // Factor
				}
				else
				{
					// ausblenden
					l_dataGrid.Rows[i + FIELD_DEVICE_ENTRIES_MAX].Cells[2].Value = "-"; // ModbusFieldDeviceAddress		
					l_dataGrid.Rows[i + FIELD_DEVICE_ENTRIES_MAX].Cells[3].Value = "-"; // NumberOfBits		
					l_dataGrid.Rows[i + FIELD_DEVICE_ENTRIES_MAX].Cells[4].Value = "-"; // DataType		
					l_dataGrid.Rows[i + FIELD_DEVICE_ENTRIES_MAX].Cells[5].Value = "-"; // ModbusTable		
					l_dataGrid.Rows[i + FIELD_DEVICE_ENTRIES_MAX].Cells[6].Value = "-"; // Factor		
				}
			}

			// tableeinstellungen nicht speichern, letzte Spalte wird sonst zu breit, wenn auto size spaltenbreite true
			ResizeTableWithoutSettings(l_dataGrid, Settings.Instance.TableWidths_FieldDeviceMapping);
		}

		/// <summary>
		/// Wandelt einen numerischen Wert in einen lesbaren Text um
		/// </summary>
		/// <param name="dataType">Datentyp DataType</param>
		/// <returns>lesbares DataType</returns>
		private string ExpandDataTypeLine(ulong dataType)
		{
			// The result is the number concatenated with the resource text, so 2 becomes "2"
			// followed by the unsigned-integer text. Any value above 2 gives "-".
			switch (dataType)
			{
				case 0:
					return dataType + Resources.modbus_DataType_Binary;

				case 1:
					return dataType + Resources.modbus_DataType_Integer;

				case 2:
					return dataType + Resources.modbus_DataType_Unsigned_Integer;

				default:
					return "-";
			}
		}

		/// <summary>
		/// Wandelt einen numerischen Wert in ein lesbares RegisterType ein
		/// </summary>
		/// <param name="registerType">Registertyp ModbusTable</param>
		/// <returns>lesbares Register</returns>
		private string ExpandRegisterTypeLine(ulong registerType)
		{
			// Codes 0 to 3 map to the four register-type texts, each prefixed with its number. For
			// example, 3 yields "3" plus the AOR text, and anything else yields "-".
			switch (registerType)
			{
				case 0:
					return registerType + Resources.modbus_RegisterType_DOC;

				case 1:
					return registerType + Resources.modbus_RegisterType_DIC;

				case 2:
					return registerType + Resources.modbus_RegisterType_AIR;

				case 3:
					return registerType + Resources.modbus_RegisterType_AOR;

				default:
					return "-";
			}
		}

		/// <summary>
		/// Löscht das Modbus Mapping
		/// </summary>
		private string Delete_modbus_FieldDeviceMapping()
		{
			// Objekt löschen
			List<_SML_Message> l_requestList = _SML_Message.Build_ExecProcParameterRequest(Resources.node_x_modbus_DeviceMapping_Delete);
			// This sends an exec request straight through Communication rather than through a read
			// helper. The answer list is passed unchecked to CheckWriteRequestAnswer, and its
			// string result goes back to the caller.
			List<_SML_Message> l_answerList = Communication.SendReceiveSMLMessage(l_requestList);

			return CheckWriteRequestAnswer(l_answerList);
		}

		/// <summary>
		/// Read parameter objects modbus IP mode
		/// </summary>
		private void Read_modbus_IPMode()
		{
			// read values from device
			List<_SML_Message> l_requestList = _SML_Message.Build_GetProcParameterRequest(Resources.node_r_com_IPMode_OBIS);
			// This reader fetches the value before clearing Panel2, so if the read fails, the
			// previous controls stay visible.
			GetProcParameterResponse l_valueList = ReadProcParameter(l_requestList);
			if (l_valueList == null)
			{
				throw new Exception();
			}

			// etwaige alte UControls löschen
			splitContainerConfiguration.Panel2.Controls.Clear();

			// UC_SingleSwitch fills Panel2 and is anchored on all sides.
			UC_SingleSwitch l_UC_singleSwitch = new UC_SingleSwitch
				{
					Width = splitContainerConfiguration.Panel2.Width,
					Height = splitContainerConfiguration.Panel2.Height,
					Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right
				};
			splitContainerConfiguration.Panel2.Controls.Add(l_UC_singleSwitch);
			// This relies on UC_SingleSwitch's layout: the group box is the first child and holds
			// both radio buttons.
			GroupBox l_groupBoxObserver = (GroupBox)l_UC_singleSwitch.Controls[0];
			l_groupBoxObserver.Text = Resources.node_r_com_IPMode_Text;

			// The static-IP button is the group box's second child and the ZeroConf button its
			// first.
			RadioButton l_radioButton_StaticIP = (RadioButton)l_UC_singleSwitch.Controls[0].Controls[1];
			RadioButton l_radioButton_ZeroConfIP = (RadioButton)l_UC_singleSwitch.Controls[0].Controls[0];
			// With AutoCheck off, clicking a button does not change its checked state, so the
			// buttons only show the device value.
			l_radioButton_StaticIP.AutoCheck = false;
			l_radioButton_ZeroConfIP.AutoCheck = false;

			l_radioButton_StaticIP.Text = Resources.node_r_com_IPMode_StaticIP_Text;
			l_radioButton_ZeroConfIP.Text = Resources.node_r_com_IPMode_ZeroConf_Text;

			// A value of 0 checks static IP and 1 checks ZeroConf. Any other value leaves both
			// unchecked.
			l_radioButton_StaticIP.Checked = l_valueList.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value == 0ul;
			l_radioButton_ZeroConfIP.Checked = l_valueList.ParameterTree.ParameterValue.SMLValue.UnsignedValue.Value == 1ul;
		}
	}
}
