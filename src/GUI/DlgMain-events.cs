/*
 * These are the Communication and Modbus menu click handlers of the main form. The activation
 * handlers wrap a user control in a DlgEdit dialog, size the dialog around its group box and check
 * the delay input in a loop that re-shows the dialog. They then build SML SetProcParameter
 * requests and report the device's answer. The parameter set download handlers split an XML file
 * into nine SML messages, join each open/set/close triple into one PDU, and pass the three PDUs to
 * a background worker before opening a progress dialog. Every handler catches any remaining
 * exception, shows a generic communication error and logs the exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;

using NorroRo.SML_Communication;
using NorroRo.Utilities;
using NorroRo.GUI.UserControls;

namespace NorroRo.GUI
{
  /// <summary>
  /// Form
  /// </summary>
  public partial class DlgMain : Form
  {
    #region Menu Communication

    #region Menu Firmware Update

    /**
     * Set Firmware Update
     * 
    **/
    private void menuItemCommunication_FWUpdate_Activation_Click(object sender, EventArgs e)
    {
      // Any exception from building the dialogs, from the index-based casts below or from the
      // device exchange ends in the generic error box and the log file.
      try
      {
        // DlgEdit is used by child position: Controls[0] gets the "Next" caption and Controls[2]
        // hosts the user control, so the code depends on DlgEdit keeping that control order.
        UC_SingleSwitch userControl_Activation_fw = new UC_SingleSwitch();
        DlgEdit dlg = new DlgEdit();
        dlg.Text = Properties.Resources.uc_Activation_fw +" - "+ Properties.Resources.uc_Activation_fw_Step +" 1";
        dlg.Controls[0].Text = Properties.Resources.uc_Activation_fw_Next;
        dlg.Controls[2].Controls.Add(userControl_Activation_fw);
        GroupBox groupBox = (GroupBox)userControl_Activation_fw.Controls[0];
        groupBox.Text = Properties.Resources.uc_Activation_fw;
        // The radio buttons are taken in reverse child order, so radio0 is child 1 and radio1 is
        // child 0. radio0 maps to index value 0 and is preselected.
        RadioButton radio0 = (RadioButton)groupBox.Controls[1];
        RadioButton radio1 = (RadioButton)groupBox.Controls[0];
        radio0.Text = Properties.Resources.uc_Activation_Index0;
        radio1.Text = Properties.Resources.uc_Activation_Index1;
        radio0.Checked = true;

        // The group box is anchored top-left only while the containers are resized, so their new
        // size does not stretch it. Each container is sized to the group box plus a margin, for
        // example a 200x100 box gives a 206x106 host panel. The minimum sizes stop the user from
        // shrinking below this layout, and full anchoring afterwards lets the contents grow with
        // the dialog.
        groupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left;
        groupBox.MinimumSize = groupBox.Size;
        dlg.Controls[2].Height = groupBox.Height + 6;
        dlg.Controls[2].Width = groupBox.Width + 6;
        dlg.Controls[2].MinimumSize = dlg.Controls[2].Size;
        dlg.Height = groupBox.Height + MARGIN_HEIGHT;
        dlg.Width = groupBox.Width + MARGIN_WIDTH;
        dlg.MinimumSize = dlg.Size;
        groupBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        userControl_Activation_fw.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        dlg.Controls[2].Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

        dlg.StartPosition = FormStartPosition.CenterParent;
        // ShowDialog blocks until the dialog closes. Any result other than OK ends the handler
        // without sending anything.
        DialogResult result = dlg.ShowDialog();

        if (result == DialogResult.OK)
        {
          // list_obis and list_values are paired by position. The first pair is the activation
          // index OBIS with 0 when radio0 is checked and 1 otherwise.
          List<ulong> list_values = new List<ulong>();
          List<string> list_obis = new List<string>() { Properties.Resources.fw_Activation_Index_OBIS };
          list_values.Add((ulong)((radio0.Checked) ? 0 : 1));

          // Step 2 reuses the same sizing sequence for the UC_Activation control, which holds the
          // immediate/delayed choice and the delay text.
          UC_Activation userControl = new UC_Activation();
          DlgEdit dlg2 = new DlgEdit();
          dlg2.Text = Properties.Resources.uc_Activation_fw + " - " + Properties.Resources.uc_Activation_fw_Step + " 2";
          dlg2.Controls[2].Controls.Add(userControl);
          groupBox = (GroupBox)userControl.Controls[0];
          groupBox.Text = Properties.Resources.uc_Activation_fw;
          groupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left;
          groupBox.MinimumSize = groupBox.Size;
          dlg2.Controls[2].Height = groupBox.Height + 6;
          dlg2.Controls[2].Width = groupBox.Width + 6;
          dlg2.Controls[2].MinimumSize = dlg2.Controls[2].Size;
          dlg2.Height = groupBox.Height + MARGIN_HEIGHT;
          dlg2.Width = groupBox.Width + MARGIN_WIDTH;
          dlg2.MinimumSize = dlg2.Size;
          groupBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
          userControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
          dlg2.Controls[2].Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

          dlg2.StartPosition = FormStartPosition.CenterParent;
          result = dlg2.ShowDialog();
          // After the first display the start position is switched to Manual, so the re-shows
          // inside the validation loop keep the dialog's current location instead of recentring
          // it.
          dlg2.StartPosition = FormStartPosition.Manual;
          if (result == DialogResult.OK)
          {
            ulong delay = 0;
            bool validInput = false;
            // The loop accepts at once when the radio button at child 1 is checked, and delay then
            // stays 0. Otherwise the text at child 3 must parse within the bounds. A failure warns
            // and re-shows the dialog, Cancel leaves with validInput false, and OK validates
            // again.
            while (!validInput)
            {
              if (((RadioButton)userControl.Controls[0].Controls[1]).Checked)
              {
                validInput = true;
                break; // Nothing further to do
              }
              try
              {
                // ulong.Parse throws on empty text, non-digits, a minus sign or values above
                // ulong's range. For example "abc" or "-5" both land in the catch below.
                delay = ulong.Parse(userControl.Controls[0].Controls[3].Text);
                if ((delay >= FW_ACTIVATIONTIME_MIN) && !(delay > FW_ACTIVATIONTIME_MAX))
                {
                  validInput = true;
                }
                else
                {
                  // A value outside the bounds is rethrown, so it reaches the same warning as text
                  // that fails to parse.
                  throw new ArgumentOutOfRangeException(); // dummy
                }
              }
              catch (Exception)
              {
                // The bounds message is formatted with the maximum as argument 0 and the minimum
                // as argument 1.
                MessageBox.Show(string.Format(Properties.Resources.msg_Boundaries_SingleValue,FW_ACTIVATIONTIME_MAX, FW_ACTIVATIONTIME_MIN), Properties.Resources.msg_Attention, MessageBoxButtons.OK, MessageBoxIcon.Warning);
              }
              if (!validInput)
              {
                result = dlg2.ShowDialog();
                if (result == DialogResult.Cancel)
                {
                  break;
                }
              }
            }

            if (validInput)
            {
              // create & send SML_messages
              List<_SML_Message> sml_messages;
              // A zero delay sends only the index pair to the immediate activation OBIS. Otherwise
              // the delay pair is appended and sent to the delayed activation OBIS. For example,
              // index 1 with delay 30 sends OBIS [index, delay] with values [1, 30].
              if (delay == 0)
              {
                sml_messages = _SML_Message.Build_SetProcParameterRequest(Properties.Resources.fw_Activation_OBIS, list_obis, list_values);
              }
              else
              {
                list_obis.Add(Properties.Resources.fw_Activation_Delay_OBIS);
                list_values.Add(delay);
                sml_messages = _SML_Message.Build_SetProcParameterRequest(Properties.Resources.fw_Activation_Delayed_OBIS, list_obis, list_values);
              }

              // The request list is serialized to XML, converted to a PDU and sent with a delayed
              // read. An empty reply list is reported as a timeout.
              string xml_sml = _SML_Message.SerializeList(sml_messages);
              List<_SML_Message> sml_received_messages = Communication.SendReceiveSMLMessage_DelayedRead(SML_LibInterface.XMLToPDU(xml_sml), "");
              if (sml_received_messages.Count > 0)
              {
                // An empty string from CheckWriteRequestAnswer means success. Any other text goes
                // to reportAttentionResponse, and when that returns false the generic activation
                // failure is shown instead.
                string response = CheckWriteRequestAnswer(sml_received_messages);
                if (response == "")
                {
                  if (delay == 0)
                  {
                    MessageBox.Show(Properties.Resources.msg_Activation_fw_Success);
                  }
                  else
                  {
                    MessageBox.Show(string.Format(Properties.Resources.msg_Activation_fw_Success_Delay, delay));
                  }
                }
                else
                {
                  if (!reportAttentionResponse(response))
                  {
                    MessageBox.Show(Properties.Resources.msg_Activation_fw_Failed, Properties.Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                  }
                }
              }
              else
              {
                MessageBox.Show(Properties.Resources.msg_Activation_fw_Failed_Timeout, Properties.Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
              }
            }
          }
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(Properties.Resources.msg_Error_Communication, Properties.Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
        WriteExceptionToLogFile(ex);
      }
    }

    /**
     * Read Firmware Update EventLog
     * 
    **/
    private void menuItemCommunication_FWUpdate_EventLog_Click(object sender, EventArgs e)
    {
      try
      {
        // The right-hand panel is emptied before Read_log_FWUpdate runs, so earlier content is not
        // left on screen.
        splitContainerConfiguration.Panel2.Controls.Clear();
        Read_log_FWUpdate();
      }
      catch (Exception ex)
      {
        MessageBox.Show(Properties.Resources.msg_Error_Communication, Properties.Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
        WriteExceptionToLogFile(ex);
      }
    }

    #endregion

    #region Menu Parameter Set

    /**
     * Download XML of ParameterSet
     * 
    **/
    private void menuItemCommunication_ParameterSet_Download_Click(object sender, EventArgs e)
    {
      try
      {
        OpenFileDialog dlg = new OpenFileDialog();
        dlg.Filter = Properties.Resources.file_xml;
        DialogResult result = dlg.ShowDialog();

        if (result == DialogResult.OK)
        {
          try 
	        {	        
            // There are three PDU slots, one per open/set/close triple, filled in order through
            // smlMessages_Count.
            List<string> listSMLMessages = new List<string>() { "", "", "" };

            // The extension test is a plain EndsWith against FILETYPE_XML. A mismatch raises
            // ArgumentException, which leads to the incompatible-file message.
            if (dlg.FileName.EndsWith(FILETYPE_XML))
            {
              StreamReader tReader = File.OpenText(dlg.FileName);
              string xmlContent = tReader.ReadToEnd();
              int smlMessages_Count = 0;
              tReader.Close();

              string[] sSeprator = new string[] { SML_MESSAGETAG_OPEN };
              // Splitting on the message open tag turns a file with nine messages into ten pieces,
              // with piece 0 being the text before the first tag. Any other count is rejected.
              List<string> tSplits = xmlContent.Split(sSeprator, StringSplitOptions.None).ToList<string>();
              if (tSplits.Count == 10)
              {
                // The leading piece is dropped, and Split removed the tag itself, so the tag is
                // put back in front of each of the nine remaining pieces.
                tSplits.RemoveAt(0);
                for (int setIndex = 0; setIndex < tSplits.Count; setIndex++)
                {
                  tSplits[setIndex] = SML_MESSAGETAG_OPEN + tSplits[setIndex];
                  string set = tSplits[setIndex];

                  // invalid XML?
                  if ((set.IndexOf(SML_OPENREQUEST) == -1) && (set.IndexOf(SML_SETPROCPARAMETERREQUEST) == -1) && (set.IndexOf(SML_CLOSEREQUEST) == -1))
                  {
                    throw new ArgumentException();
                  }

                  // In an open request the default server ID placeholder becomes the entry server
                  // ID when one is set, and the access server ID otherwise. Set requests always
                  // receive the access server ID.
                  if (set.IndexOf(SML_OPENREQUEST) != -1)
                  {
                    if (Settings.Instance.ServerID_Entry != "")
                    {
                      tSplits[setIndex] = set.Replace(SERVERID_TAG_DEFAULT, string.Format(SERVERID_TAG_TEMPLATE, Settings.Instance.ServerID_Entry));
                    }
                    else
                    {
                      tSplits[setIndex] = set.Replace(SERVERID_TAG_DEFAULT, string.Format(SERVERID_TAG_TEMPLATE, Settings.Instance.ServerID_Access));
                    }
                    continue;
                  }
                  else if (set.IndexOf(SML_SETPROCPARAMETERREQUEST) != -1)
                  {
                    tSplits[setIndex] = set.Replace(SERVERID_TAG_DEFAULT, string.Format(SERVERID_TAG_TEMPLATE, Settings.Instance.ServerID_Access));
                    continue;
                  }
                  // is last set
                  else if (set.IndexOf(SML_CLOSEREQUEST) != -1)
                  {    
                    try
                    {
                      // A close request is joined with the two pieces before it, whatever they
                      // contain, so the expected order is open, set, close three times (pieces
                      // 0-2, 3-5 and 6-8). A close at piece 0 or 1, a fourth close or a failed PDU
                      // conversion all become ArgumentException.
                      listSMLMessages[smlMessages_Count] = tSplits[setIndex - 2] + tSplits[setIndex - 1] + tSplits[setIndex];
                      listSMLMessages[smlMessages_Count] = SML_LibInterface.XMLToPDU(listSMLMessages[smlMessages_Count]);
                      smlMessages_Count++;
                    }
                    catch
                    {
                      throw new ArgumentException();
                    }
                  }
                }  
              }
              else
              {
                throw new ArgumentException();
              }
            }
            else
            {
              throw new ArgumentException();
            }

            // The worker receives the three PDUs, and the progress dialog is started with a step
            // count of "3" given as a string.
            backgroundWorkerPSWrite.RunWorkerAsync(listSMLMessages);
            initializeProgressDialog(Properties.Resources.progress_Title_ps_Write, "", false, listSMLMessages.Count.ToString());
        	}
	        catch (ArgumentException)
	        {
          // Only ArgumentException counts as an incompatible file. Read errors such as IOException
          // reach the outer handler instead.
          MessageBox.Show(Properties.Resources.msg_IncompatibleFile_ParameterSet, Properties.Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
	        }
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(Properties.Resources.msg_Error_Communication, Properties.Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
        WriteExceptionToLogFile(ex);
      }
    }

    /**
     * Download and write XML of batch of ParameterSets
     * 
    **/
    private void menuItemCommunication_ParameterSet_Batch_Click(object sender, EventArgs e)
    {
      try
      {
        // Batch writing is offered only on the Ethernet channel. Any other channel just shows an
        // information box.
        if (Settings.Instance.ComChannel == Properties.Resources.settings_Ethernet)
        {
          OpenFileDialog dlg = new OpenFileDialog();
          dlg.Filter = Properties.Resources.file_xml;
          DialogResult result = dlg.ShowDialog();

          if (result == DialogResult.OK)
          {
            string filename = dlg.FileName;
            try 
            {	        
              List<string> listSMLMessages = new List<string>() { "", "", "" };

              if (dlg.FileName.EndsWith(FILETYPE_XML))
              {
                StreamReader tReader = File.OpenText(dlg.FileName);
                string xmlContent = tReader.ReadToEnd();
                int smlMessages_Count = 0;
                tReader.Close();

                string[] sSeprator = new string[] { SML_MESSAGETAG_OPEN };
                List<string> tSplits = xmlContent.Split(sSeprator, StringSplitOptions.None).ToList<string>();
                if (tSplits.Count == 10)
                {
                  tSplits.RemoveAt(0);
                  for (int setIndex = 0; setIndex < tSplits.Count; setIndex++)
                  {
                    tSplits[setIndex] = SML_MESSAGETAG_OPEN + tSplits[setIndex];
                    string set = tSplits[setIndex];

                    // invalid XML?
                    if ((set.IndexOf(SML_OPENREQUEST) == -1) && (set.IndexOf(SML_SETPROCPARAMETERREQUEST) == -1) && (set.IndexOf(SML_CLOSEREQUEST) == -1))
                    {
                      throw new ArgumentException();
                    }

                    // Unlike the single download, the batch replaces the server ID placeholder
                    // only in open requests and only when an entry server ID is set. Set requests
                    // keep the file's placeholder unchanged.
                    if (set.IndexOf(SML_OPENREQUEST) != -1)
                    {
                      if (Settings.Instance.ServerID_Entry != "")
                      {
                        tSplits[setIndex] = set.Replace(SERVERID_TAG_DEFAULT, string.Format(SERVERID_TAG_TEMPLATE, Settings.Instance.ServerID_Entry));
                      }
                      continue;
                    }
                    else if (set.IndexOf(SML_SETPROCPARAMETERREQUEST) != -1)
                    {
                      continue;
                    }
                    // is last set
                    else if (set.IndexOf(SML_CLOSEREQUEST) != -1)
                    {    
                      try
                      {
                        listSMLMessages[smlMessages_Count] = tSplits[setIndex - 2] + tSplits[setIndex - 1] + tSplits[setIndex];
                        listSMLMessages[smlMessages_Count] = SML_LibInterface.XMLToPDU(listSMLMessages[smlMessages_Count]);
                        smlMessages_Count++;
                      }
                      catch
                      {
                        throw new ArgumentException();
                      }
                    }
                  }  
                }
                else
                {
                  throw new ArgumentException();
                }
              }
              else
              {
                throw new ArgumentException();
              }

              // A different worker is used here, and its progress dialog opens with a preparation
              // text and an empty step count.
              backgroundWorkerMultiplePSWrite.RunWorkerAsync(listSMLMessages);
              initializeProgressDialog(Properties.Resources.progress_Title_ps_MultipleWrite, Properties.Resources.progress_ps_MultipleWrites_Prepare, false, "");
            }
            catch (ArgumentException)
            {
              MessageBox.Show(Properties.Resources.msg_IncompatibleFile_ParameterSet, Properties.Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
          }
        }
        else
        {
          MessageBox.Show(Properties.Resources.msg_Attention_COM, Properties.Resources.msg_Attention, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(Properties.Resources.msg_Error_Communication, Properties.Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
        WriteExceptionToLogFile(ex);
      }
    }

    /**
     * Set Parameter Set
     * 
    **/
    private void menuItemCommunication_ParameterSet_Activation_Click(object sender, EventArgs e)
    {
      try
      {
        UC_Activation userControlActivation = new UC_Activation();
        DlgEdit dlg = new DlgEdit();
        dlg.Text = Properties.Resources.uc_Activation_ParameterSet;
        dlg.Controls[2].Controls.Add(userControlActivation);
        GroupBox groupBox = (GroupBox)userControlActivation.Controls[0];
        groupBox.Text = Properties.Resources.uc_Activation_ParameterSet;
        groupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left;
        groupBox.MinimumSize = groupBox.Size;
        dlg.Controls[2].Height = groupBox.Height + 6;
        dlg.Controls[2].Width = groupBox.Width + 6;
        dlg.Controls[2].MinimumSize = dlg.Controls[2].Size;
        dlg.Height = groupBox.Height + MARGIN_HEIGHT;
        dlg.Width = groupBox.Width + MARGIN_WIDTH;
        dlg.MinimumSize = dlg.Size;
        groupBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        userControlActivation.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        dlg.Controls[2].Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

        dlg.StartPosition = FormStartPosition.CenterParent;
        DialogResult result = dlg.ShowDialog();
        // The start position is switched to Manual so that re-showing the dialog after invalid
        // input keeps it in place.
        dlg.StartPosition = FormStartPosition.Manual;
        if (result == DialogResult.OK)
        {
          List<ulong> listValues = new List<ulong>();
          // Only the delay OBIS is sent, and its value is always added, so an immediate activation
          // sends delay 0 to ps_Activation_OBIS.
          List<string> listOBIS = new List<string>() { Properties.Resources.ps_Activation_Delay_OBIS };

          ulong delay = 0;
          bool validInput = false;
          while (!validInput)
          {
            // The same validation rules as the firmware step 2 apply, but with the parameter set
            // bounds.
            if (((RadioButton)userControlActivation.Controls[0].Controls[1]).Checked)
            {
              validInput = true;
              break; // Nothing further to do
            }
            try
            {
              delay = ulong.Parse(userControlActivation.Controls[0].Controls[3].Text);
              if ((delay >= PS_ACTIVATIONTIME_MIN) && !(delay > PS_ACTIVATIONTIME_MAX))
              {
                validInput = true;
              }
              else
              {
                throw new ArgumentOutOfRangeException(); // dummy
              }
            }
            catch (Exception)
            {
              MessageBox.Show(string.Format(Properties.Resources.msg_Boundaries_SingleValue, PS_ACTIVATIONTIME_MAX, PS_ACTIVATIONTIME_MIN), Properties.Resources.msg_Attention, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            if (!validInput)
            {
              result = dlg.ShowDialog();
              if (result == DialogResult.Cancel)
              {
                break;
              }
            }
          }

          if (validInput)
          {
            listValues.Add(delay);
            List<_SML_Message> sml_messages = _SML_Message.Build_SetProcParameterRequest(Properties.Resources.ps_Activation_OBIS, listOBIS, listValues);
            // SendWriteRequest returns an empty string on success. Otherwise the response goes to
            // reportAttentionResponse, with a generic communication error when that returns false.
            string response = SendWriteRequest(sml_messages);
            if (response == "")
            {
              if (delay == 0)
              {
                MessageBox.Show(Properties.Resources.msg_Activation_ps_Success);
              }
              else
              {
                MessageBox.Show(string.Format(Properties.Resources.msg_Activation_ps_Success_Delay, delay));
              }
            }
            else
            {
              if (!reportAttentionResponse(response))
              {
                MessageBox.Show(Properties.Resources.msg_Error_Communication, Properties.Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
              }
            }
          }
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(Properties.Resources.msg_Error_Communication, Properties.Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
        WriteExceptionToLogFile(ex);
      }
    }

    /**
     * Download Parameter Set XML
     * 
    **/
    private void menuItemCommunication_ParameterSet_Read_Click(object sender, EventArgs e)
    {
      try
      {
        // The save dialog proposes the default parameter set file name. The chosen path is passed
        // to the read worker, and progress counts up to PARAMETERSET_COUNT_ALL.
        SaveFileDialog dlg = new SaveFileDialog();
        dlg.Filter = Properties.Resources.file_xml;
        dlg.FileName = Properties.Resources.file_ParameterSet_xml;
        DialogResult result = dlg.ShowDialog();

        if (result == DialogResult.OK)
        {
          backgroundWorkerPSRead.RunWorkerAsync(dlg.FileName);
          initializeProgressDialog(Properties.Resources.progress_Title_ps_Read, Properties.Resources.progress_ps_Read, false, PARAMETERSET_COUNT_ALL.ToString());
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(Properties.Resources.msg_Error_Communication, Properties.Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
        WriteExceptionToLogFile(ex);
      }
    }

    #endregion

    /**
     * Restart Device
     * 
    **/
    private void menuItemCommunication_RestartDevice_Click(object sender, EventArgs e)
    {
      try
      {
        // An exec request is sent to the restart OBIS. Only reply messages whose first body
        // element is exactly an AttentionResponse are looked at, so a reply without one shows
        // nothing.
        List<_SML_Message> sml_messages = _SML_Message.Build_ExecProcParameterRequest(Properties.Resources.node_x_RestartDevice_OBIS);
        List<_SML_Message> messageList = Communication.SendReceiveSMLMessage(sml_messages);
        foreach (_SML_Message message in messageList)
        {
          if ((message.MessageBody.Count > 0) && (message.MessageBody[0].GetType() == typeof(AttentionResponse)))
          {
            AttentionResponse response = (AttentionResponse)message.MessageBody[0];
            // Both the plain OK and the delayed OK attention codes count as success. Any other
            // code is passed to reportAttentionResponse, and its raw value is shown as the error
            // when that returns false.
            if ((response.AttentionNo.Value == Properties.Resources.attentionRes_OK_OBIS) || (response.AttentionNo.Value == Properties.Resources.attentionRes_OK_Delay_OBIS))
            {
              MessageBox.Show(Properties.Resources.msg_RestartDevice_Success);
            }
            else if (!reportAttentionResponse(response.AttentionNo.Value))
            {
              MessageBox.Show(response.AttentionNo.Value, Properties.Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
          }
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(Properties.Resources.msg_Error_Communication, Properties.Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
        WriteExceptionToLogFile(ex);
      }
    }

    #endregion

    #region Menu Modbus Parameters

    /**
     * Download Modbus Configuration
     * 
    **/
    private void menuItemModbusParameters_Read_Click(object sender, EventArgs e)
    {
      try
      {
        // Read_modbus_Parameters does the work, and any exception it throws is shown and logged
        // here.
        Read_modbus_Parameters();
      }
      catch (Exception ex)
      {
        MessageBox.Show(Properties.Resources.msg_Error_Communication, Properties.Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
        WriteExceptionToLogFile(ex);
      }
    }

    #endregion
  }
}
