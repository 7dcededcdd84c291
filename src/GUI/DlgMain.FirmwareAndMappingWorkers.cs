/*
 * Runs the firmware write, firmware readout and field-device-mapping operations on
 * BackgroundWorker threads and reports each outcome in a matching completion handler. Each DoWork
 * method resets CanceledByUser and leaves a result string in e.Result. When it runs off the UI
 * thread, it routes progress text to updateProgressDialog through Invoke. Each RunWorkerCompleted
 * handler closes progressDialog and compares the result with a success resource to pick an
 * information box or an error box. Firmware goes either to one device in blocks, resuming at the
 * position the device reports, or to every grid module address in turn with write, activate and
 * retry steps. The file also maps log event numbers to tooltip texts and stores window and
 * splitter sizes in Settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using System.Net.Sockets;

using NorroRo.Utilities;
using NorroRo.SML_Communication;

namespace NorroRo.GUI
{
  public partial class DlgMain : Form
  {
    #region PS Readout
    /// <summary>
    /// A result counts as success only when it starts with msg_Readout_ps_Success; any other result
    /// is shown as an error, including one shorter than that prefix.
    /// </summary>
    private void backgroundWorkerPSRead_RunWorkerCompleted(Object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
    {
      progressDialog.Close();
      // This length check protects the Substring call below, which would throw on a result shorter
      // than the success prefix.
      if (((String)e.Result).Length >= Properties.Resources.msg_Readout_ps_Success.Length)
      {
        if (((String)e.Result).Substring(0, Properties.Resources.msg_Readout_ps_Success.Length) == Properties.Resources.msg_Readout_ps_Success)
        {
          MessageBox.Show((String)e.Result);
        }
        else
        {
          MessageBox.Show((String)e.Result, Properties.Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
      }
      else
      {
        MessageBox.Show((String)e.Result, Properties.Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }
    #endregion

    #region fw write
    /// <summary>
    /// Writes the firmware passed as a path in e.Argument to every grid module address. For each
    /// device it reads the device ID, skips the device if the file already contains that ID, then
    /// writes, waits, activates and waits. Each device covers three progress steps of 100/(count*3)
    /// percent each. With 4 devices, the activation step of index 1 shows (100/12)*5 = 41.67%.
    /// </summary>
    private void backgroundWorkerMultipleFWWrite_DoWork(Object sender, DoWorkEventArgs e)
    {
      // Reassigned at the start of every pass of the restart loop.
      List<String> ipList = null;
      CanceledByUser = false;
      String attentionResponse = "";

      // The single status entry with value 0 forms the payload of the activation SetProcParameter
      // request.
      List<String> sl_status = new List<String>() { Properties.Resources.fw_Activation_Index_OBIS };
      List<UInt64> sl_value = new List<UInt64>() { 0L };

      #region build deviceID_sml
      // This path is converted with PDUToXML for the ID check and also passed directly to
      // SendWriteRequest.
      String fpathXML = (String)e.Argument;

      List<_SML_Message> l_request_deviceID = _SML_Message.Build_GetProcParameterRequest(Properties.Resources.node_r_DeviceId_OBIS);
      String deviceID_sml = _SML_Message.SerializeList(l_request_deviceID);
      // Both requests are built once before the loop and get the default server ID, so the same
      // message goes to every address.
      deviceID_sml = SetMessageToDefaultServerID(deviceID_sml);
      #endregion

      #region build fw activate_sml
      List<_SML_Message> l_request_fw_activate = _SML_Message.Build_SetProcParameterRequest(Properties.Resources.fw_Activation_OBIS, sl_status, sl_value);
      String fw_activate_sml = _SML_Message.SerializeList(l_request_fw_activate);
      fw_activate_sml = SetMessageToDefaultServerID(fw_activate_sml);
      #endregion

      List<_SML_Message> l_response;
      Boolean restart = true;
      // The loop repeats the whole device pass only when a broadcasting error is caught; e.Result
      // is cleared at each start so an earlier pass's summary is dropped.
      while (restart)
      {
        // A null list produces the invalid-broadcast-address message instead of a device pass.
        ipList = DlgOptions.getGridModuleAddresses();
        restart = false;
        e.Result = null;

        // Allows one retry per device. The first failure increments the counter and repeats index
        // i; the second failure adds the device to the failure summary. The counter is reset after
        // a successful activation or a recorded failure.
        int resendCounter = 0;
        if (ipList != null)
        {
          for (int i = 0; i < ipList.Count; i++)
          {
            try
            {
              // InvokeRequired on the split container shows whether this code runs off the UI
              // thread; if it does, the progress update goes through Invoke.
              if (splitContainerConfiguration.InvokeRequired)
              {
                updateProgressDialogDelegate d = new updateProgressDialogDelegate(updateProgressDialog);
                this.Invoke(d, new Object[] { "", Properties.Resources.progress_fw_MultipleWrites_ReadDevice, (i + 1).ToString(),
                  ipList.Count.ToString(), String.Format("{0:0.##}%", (100.0 / (ipList.Count * 3)) * (i * 3)) });
              }
              else
              {
                updateProgressDialog("", Properties.Resources.progress_fw_MultipleWrites_ReadDevice, (i + 1).ToString(), 
                  ipList.Count.ToString(), String.Format("{0:0.##}%", (100.0 / (ipList.Count * 3)) * (i * 3)));
              }

              // The device ID comes from a fixed path in the response: message 1, first body,
              // ChildList[3][0][1]. An answer with another shape throws here and enters the retry
              // path.
              l_response = Communication.SendReceiveSMLMessage(deviceID_sml, 0, ipList[i]);
              String deviceID_machine = ((GetProcParameterResponse)l_response[1].MessageBody[0]).ParameterTree.ChildList[3].ChildList[0].ChildList[1].ParameterValue.SMLValue.OctetStringValue.Value;
              // Backslashes are stripped. An ID shorter than 12 characters gets ".00" appended, so
              // a 10-character ID becomes 13 characters before the search.
              deviceID_machine = deviceID_machine.Replace("\\", "");
              if (deviceID_machine.Length < 12)
              {
                deviceID_machine += ".00";
              }

              // The write happens only when the ID is absent from the file's XML. A device whose
              // ID is found is passed over after the read step.
              string outgoingRequest = SML_LibInterface.PDUToXML(fpathXML);
              if (outgoingRequest.IndexOf(deviceID_machine) == -1)
              {
                #region FW write request
                // Cancellation is checked only between steps. This break leaves the remaining
                // devices untouched and makes the cancel message the final result.
                if (CanceledByUser)
                {
                  e.Result = Properties.Resources.msg_UserCancelled;
                  break;
                }

                if (splitContainerConfiguration.InvokeRequired)
                {
                  updateProgressDialogDelegate d = new updateProgressDialogDelegate(updateProgressDialog);
                  this.Invoke(d, new Object[] { "", Properties.Resources.progress_fw_MultipleWrites_WriteDevice, (i + 1).ToString(), 
                    ipList.Count.ToString(), String.Format("{0:0.##}%", (100.0 / (ipList.Count * 3)) * (i * 3 + 1)) });
                }
                else
                {
                  updateProgressDialog("", Properties.Resources.progress_fw_MultipleWrites_WriteDevice, (i + 1).ToString(), 
                    ipList.Count.ToString(), String.Format("{0:0.##}%", (100.0 / (ipList.Count * 3)) * (i * 3 + 1)));
                }

                // An empty string means the device accepted the write. A non-empty attention code
                // is turned into an exception, so the catch below applies the retry and summary
                // logic.
                attentionResponse = SendWriteRequest(fpathXML, 10000, ipList[i]);
                if (attentionResponse != "")
                {
                  // Known attention codes map to specific messages (value out of range, wrong
                  // signature); every other code becomes a communication error.
                  if (attentionResponse == Properties.Resources.attentionRes_ValueOutOfRange_OBIS)
                  {
                    throw new Exception(Properties.Resources.msg_FWCannotBeWrittenYet);
                  }
                  else if (attentionResponse == Properties.Resources.attentionRes_WrongFWSignature_OBIS)
                  {
                    throw new Exception(Properties.Resources.msg_FWWrongSignature);
                  }
                  else
                  {
                    throw new Exception(Properties.Resources.msg_Error_Communication);
                  }
                }
                #endregion

                #region fw activate
                if (CanceledByUser)
                {
                  e.Result = Properties.Resources.msg_UserCancelled;
                  break;
                }

                // Waits 3 s after the write before the activation request is sent.
                Thread.Sleep(3000);

                if (splitContainerConfiguration.InvokeRequired)
                {
                  updateProgressDialogDelegate d = new updateProgressDialogDelegate(updateProgressDialog);
                  this.Invoke(d, new Object[] { "", Properties.Resources.progress_fw_MultipleWrites_ActivateDevice, (i + 1).ToString(),
                    ipList.Count.ToString(), String.Format("{0:0.##}%", (100.0 / (ipList.Count * 3)) * (i * 3 + 2)) });
                }
                else
                {
                  updateProgressDialog("", Properties.Resources.progress_fw_MultipleWrites_ActivateDevice, (i + 1).ToString(), 
                    ipList.Count.ToString(), String.Format("{0:0.##}%", (100.0 / (ipList.Count * 3)) * (i * 3 + 2)));
                }

                // Uses the delayed-read send. An empty answer list counts as an activation
                // timeout, and an answer carrying an attention code counts as a failed activation.
                l_response = Communication.SendReceiveSMLMessage_DelayedRead(fw_activate_sml, ipList[i]);
                if (l_response.Count > 0)
                {
                  attentionResponse = CheckWriteRequestAnswer(l_response);
                  if (attentionResponse != "")
                  {
                    throw new Exception(Properties.Resources.msg_Activation_fw_Failed);
                  }
                }
                else
                {
                  throw new Exception(Properties.Resources.msg_Activation_fw_Failed_Timeout);
                }
                #endregion

                // Reset so the next device starts with its own retry.
                resendCounter = 0;

                // Another 3 s pause before the next device.
                Thread.Sleep(3000);
              }
            }
            catch (Exception ex)
            {
              // An error message containing msg_Error_Broadcasting aborts this pass. The while
              // loop then reloads the address list and starts again from device 0.
              if (ex.Message.IndexOf(Properties.Resources.msg_Error_Broadcasting) != -1)
              {
                restart = true;
                break;
              }

              // The i-- here combines with the loop's i++ to repeat the same device after a 3 s
              // pause.
              if (resendCounter < 1)
              {
                resendCounter++;
                Thread.Sleep(3000);
                i--;
              }
              else
              {
                resendCounter = 0;
                // The first recorded failure starts the summary with the header resource. Each
                // failing device then appends a line with its 1-based number and the exception
                // message.
                if (e.Result == null)
                {
                  e.Result = Properties.Resources.msg_MultipleWriteFailure_fw;
                }
                e.Result = (String)e.Result + String.Format(Properties.Resources.msg_MultipleWriteFailure_fw_Device, (i + 1), ex.Message);
              }
            }
          }
        }
        else
        {
          // restart stays false, so the outer loop ends with this message as the result.
          e.Result = Properties.Resources.msg_Error_IPBroadcastAddressInvalid;
        }
      }
      // Success is reported only when nothing was recorded: no failure, no cancellation and no
      // address error.
      if (e.Result == null)
      {
        e.Result = Properties.Resources.msg_MultipleWriteSuccess_fw;
      }
    }
    #region SetMessageToDefaultServerID
    /// <summary>
    /// Replaces the configured entry and access server IDs in the serialized message text with the
    /// default server ID, then converts the text to a PDU string. The entry ID replacement is
    /// skipped when that setting is empty.
    /// </summary>
    private static string SetMessageToDefaultServerID(string message)
    {
      if (NorroRo.Utilities.Settings.Instance.ServerID_Entry != "")
      {
        message = message.Replace(NorroRo.Utilities.Settings.Instance.ServerID_Entry, NorroRo.Properties.Resources.SML_DefaultServerID);
      }
      message = message.Replace(NorroRo.Utilities.Settings.Instance.ServerID_Access, NorroRo.Properties.Resources.SML_DefaultServerID);
      message = SML_LibInterface.XMLToPDU(message);
      return message;
    }
    #endregion

    /// <summary>
    /// Only a result exactly equal to the success resource gets the information box; cancellation,
    /// address errors and failure summaries all show as errors.
    /// </summary>
    private void backgroundWorkerMultipleFWWrite_RunWorkerCompleted(Object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
    {
      progressDialog.Close();

      if ((String)e.Result == Properties.Resources.msg_MultipleWriteSuccess_fw)
      {
        MessageBox.Show((String)e.Result);
      }
      else
      {
        MessageBox.Show((String)e.Result, Properties.Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Writes firmware to the device as the list of PDU blocks in e.Argument. It first reads the
    /// device's firmware status. If that status matches the first block's identifier and size
    /// fields and reports a partial position, sending resumes at the block holding that position
    /// instead of block 0.
    /// </summary>
    private void backgroundWorkerFWWrite_DoWork(Object sender, DoWorkEventArgs e)
    {
      List<String> sl_sml = (List<String>)(e.Argument);
      CanceledByUser = false;

      // Always recalculated per block before use.
      Int32 timeout_external = -1; // in ms
      // Index of the next block to send; it stays 0 unless the resume logic below sets it.
      Int32 blockCounter = 0;

      try
      {
        #region read active fw
        List<_SML_Message> l_request_fw_status = _SML_Message.Build_GetProcParameterRequest(Properties.Resources.node_fw_Status_OBIS);
        // A null status is thrown into the catch below, so nothing is written and the result is
        // the communication error.
        GetProcParameterResponse currentFwStatus = ReadProcParameter(l_request_fw_status);
        if (currentFwStatus == null)
        {
          throw new Exception();
        }
        #endregion

        if (!CanceledByUser)
        {
          #region restart writing fw
          string setProcParameterRequestXML_machine = SML_LibInterface.PDUToXML(sl_sml[0]);
          // Message 1 of the first block holds the SetProcParameterRequest whose fields describe
          // the firmware being sent.
          SetProcParameterRequest request = (SetProcParameterRequest)_SML_Message.DeserializeList(setProcParameterRequestXML_machine)[1].MessageBody[0];
          // Resuming is considered only when the identifier (ChildList[0]) and size (ChildList[1])
          // equal those in the request.
          if (currentFwStatus.ParameterTree.ChildList[0].ParameterValue.SMLValue.OctetStringValue.Value == request.ParameterTree.ChildList[0].ParameterValue.SMLValue.OctetStringValue.Value &&
            currentFwStatus.ParameterTree.ChildList[1].ParameterValue.SMLValue.UnsignedValue.Value == request.ParameterTree.ChildList[1].ParameterValue.SMLValue.UnsignedValue.Value)
          {
            // ChildList[2] is the device's position. Resuming needs 0 < position < size: with size
            // 500, a position of 120 resumes, while 0 or 500 starts again at block 0.
            if (currentFwStatus.ParameterTree.ChildList[2].ParameterValue.SMLValue.UnsignedValue.Value > 0 &&
              currentFwStatus.ParameterTree.ChildList[2].ParameterValue.SMLValue.UnsignedValue.Value < currentFwStatus.ParameterTree.ChildList[1].ParameterValue.SMLValue.UnsignedValue.Value)
            {
              String restartingSummary = "";
              Int32 internalEntryIndex = -1;
              List<_SML_Message> l_incomingRequest_internal = null;

              // Searches every block's messages for a SetProcParameterRequest whose ChildList[1]
              // value equals the device's position.
              foreach (String xmlEntry in sl_sml)
              {
                string xmlEntry_machine = SML_LibInterface.PDUToXML(xmlEntry);
                l_incomingRequest_internal = _SML_Message.DeserializeList(xmlEntry_machine);
                foreach (_SML_Message m in l_incomingRequest_internal)
                {
                  if (m.MessageBody[0] is SetProcParameterRequest)
                  {
                    if (currentFwStatus.ParameterTree.ChildList[2].ParameterValue.SMLValue.UnsignedValue.Value == ((SetProcParameterRequest)m.MessageBody[0]).ParameterTree.ChildList[1].ParameterValue.SMLValue.UnsignedValue.Value)
                    {
                      // Kept 1-based here so that 0 can still mean "no match"; internalEntryIndex
                      // points just past the matching message.
                      blockCounter = sl_sml.IndexOf(xmlEntry) + 1;
                      internalEntryIndex = l_incomingRequest_internal.IndexOf(m) + 1;
                      // Leaves only the inner loop; the outer loop stops at the break further down
                      // once a match is found.
                      break;
                    }
                  }
                }
                if (blockCounter != 0)
                {
                  // The block is rebuilt only when messages other than its last one follow the
                  // match. Otherwise blockCounter stays one past the matching block, and sending
                  // starts at the next block.
                  if (internalEntryIndex < l_incomingRequest_internal.Count - 1)
                  {
                    // Back to 0-based, so the rebuilt block replaces the matching one and is sent
                    // first.
                    blockCounter--;
                    // Removes indexes internalEntryIndex-1 down to 1, which includes the match.
                    // Six messages with a match at 2 leave messages 0, 3, 4 and 5. Removing in
                    // descending order keeps the remaining indexes valid.
                    for (Int32 i = internalEntryIndex - 1; i > 0; i--)
                    {
                      l_incomingRequest_internal.RemoveAt(i);
                    }
                    // An empty password object on the open request is replaced by null before
                    // re-serializing.
                    if (((OpenRequest)l_incomingRequest_internal[0].MessageBody[0]).PassWord.Value == null)
                    {
                      ((OpenRequest)l_incomingRequest_internal[0].MessageBody[0]).PassWord = null;
                    }
                    // Each message between the open request and the last one is adjusted before
                    // re-serializing. Its CRC is zeroed, its tree path is set from the parameter
                    // name and its child counts are set. All but one value kind is cleared per
                    // entry: ChildList[0] keeps the octet string, ChildList[1] the unsigned value,
                    // and the two children of ChildList[2] keep unsigned and octet string
                    // respectively.
                    for (Int32 i = 1; i < l_incomingRequest_internal.Count - 1; i++)
                    {
                      l_incomingRequest_internal[i].CRC16.Value = 0;
                      if (((SetProcParameterRequest)l_incomingRequest_internal[i].MessageBody[0]).PassWord.Value == null)
                      {
                        ((SetProcParameterRequest)l_incomingRequest_internal[i].MessageBody[0]).PassWord = null;
                      }
                      ((SetProcParameterRequest)l_incomingRequest_internal[i].MessageBody[0]).ParameterTreePath.TreePathStrings.Add(new _OctetString());
                      ((SetProcParameterRequest)l_incomingRequest_internal[i].MessageBody[0]).ParameterTreePath.TreePathStrings[0].Value = ((SetProcParameterRequest)l_incomingRequest_internal[i].MessageBody[0]).ParameterTree.ParameterName.Value;
                      ((SetProcParameterRequest)l_incomingRequest_internal[i].MessageBody[0]).ParameterTree.ChildListQuantity = ((SetProcParameterRequest)l_incomingRequest_internal[i].MessageBody[0]).ParameterTree.ChildList.Count;
                      ((SetProcParameterRequest)l_incomingRequest_internal[i].MessageBody[0]).ParameterTree.ParameterValue = null;
                      ((SetProcParameterRequest)l_incomingRequest_internal[i].MessageBody[0]).ParameterTree.ChildList[0].ParameterValue.SMLPeriodEntry = null;
                      ((SetProcParameterRequest)l_incomingRequest_internal[i].MessageBody[0]).ParameterTree.ChildList[0].ParameterValue.SMLTime = null;
                      ((SetProcParameterRequest)l_incomingRequest_internal[i].MessageBody[0]).ParameterTree.ChildList[0].ParameterValue.SMLValue.IntegerValue = null;
                      ((SetProcParameterRequest)l_incomingRequest_internal[i].MessageBody[0]).ParameterTree.ChildList[0].ParameterValue.SMLValue.UnsignedValue = null;
                      ((SetProcParameterRequest)l_incomingRequest_internal[i].MessageBody[0]).ParameterTree.ChildList[1].ParameterValue.SMLPeriodEntry = null;
                      ((SetProcParameterRequest)l_incomingRequest_internal[i].MessageBody[0]).ParameterTree.ChildList[1].ParameterValue.SMLTime = null;
                      ((SetProcParameterRequest)l_incomingRequest_internal[i].MessageBody[0]).ParameterTree.ChildList[1].ParameterValue.SMLValue.IntegerValue = null;
                      ((SetProcParameterRequest)l_incomingRequest_internal[i].MessageBody[0]).ParameterTree.ChildList[1].ParameterValue.SMLValue.OctetStringValue = null;
                      ((SetProcParameterRequest)l_incomingRequest_internal[i].MessageBody[0]).ParameterTree.ChildList[2].ParameterValue.SMLPeriodEntry = null;
                      ((SetProcParameterRequest)l_incomingRequest_internal[i].MessageBody[0]).ParameterTree.ChildList[2].ParameterValue.SMLTime = null;
                      ((SetProcParameterRequest)l_incomingRequest_internal[i].MessageBody[0]).ParameterTree.ChildList[2].ParameterValue.SMLValue.IntegerValue = null;
                      ((SetProcParameterRequest)l_incomingRequest_internal[i].MessageBody[0]).ParameterTree.ChildList[2].ParameterValue.SMLValue.UnsignedValue = null;
                      ((SetProcParameterRequest)l_incomingRequest_internal[i].MessageBody[0]).ParameterTree.ChildList[2].ChildListQuantity = 2;
                      ((SetProcParameterRequest)l_incomingRequest_internal[i].MessageBody[0]).ParameterTree.ChildList[2].ChildList[0].ParameterValue.SMLPeriodEntry = null;
                      ((SetProcParameterRequest)l_incomingRequest_internal[i].MessageBody[0]).ParameterTree.ChildList[2].ChildList[0].ParameterValue.SMLTime = null;
                      ((SetProcParameterRequest)l_incomingRequest_internal[i].MessageBody[0]).ParameterTree.ChildList[2].ChildList[0].ParameterValue.SMLValue.IntegerValue = null;
                      ((SetProcParameterRequest)l_incomingRequest_internal[i].MessageBody[0]).ParameterTree.ChildList[2].ChildList[0].ParameterValue.SMLValue.OctetStringValue = null;
                      ((SetProcParameterRequest)l_incomingRequest_internal[i].MessageBody[0]).ParameterTree.ChildList[2].ChildList[1].ParameterValue.SMLPeriodEntry = null;
                      ((SetProcParameterRequest)l_incomingRequest_internal[i].MessageBody[0]).ParameterTree.ChildList[2].ChildList[1].ParameterValue.SMLTime = null;
                      ((SetProcParameterRequest)l_incomingRequest_internal[i].MessageBody[0]).ParameterTree.ChildList[2].ChildList[1].ParameterValue.SMLValue.IntegerValue = null;
                      ((SetProcParameterRequest)l_incomingRequest_internal[i].MessageBody[0]).ParameterTree.ChildList[2].ChildList[1].ParameterValue.SMLValue.UnsignedValue = null;
                    }
                    // The trimmed list is serialized and converted back to a PDU string.
                    restartingSummary = SML_LibInterface.XMLToPDU(_SML_Message.SerializeList(l_incomingRequest_internal));
                  }
                  break;
                }
              }
              // The summary stays empty when no block matched or no rebuild was needed; sl_sml is
              // then left unchanged.
              if (restartingSummary != "")
              {
                sl_sml[blockCounter] = restartingSummary;
              }
            }
          }
          #endregion

          // Sends blocks from blockCounter onward. Cancellation is checked before each block, so a
          // cancel takes effect after the current block.
          for (; blockCounter < sl_sml.Count && !CanceledByUser; blockCounter++)
          {
            // Allows 10 ms per character, clamped to 1000–5000 ms: 80 characters gives 800, raised
            // to 1000; 300 gives 3000; 900 gives 9000, capped at 5000.
            timeout_external = sl_sml[blockCounter].Length * 10;
            if (timeout_external < 1000)
            {
              timeout_external = 1000;
            }
            if (timeout_external > 5000)
            {
              timeout_external = 5000;
            }

            if (splitContainerConfiguration.InvokeRequired)
            {
              updateProgressDialogDelegate d = new updateProgressDialogDelegate(updateProgressDialog);
              // A single-block write shows no per-block progress.
              if (sl_sml.Count != 1)
              {
                // Percent before sending: with 4 blocks, block index 2 shows 50%.
                this.Invoke(d, new Object[] { "", Properties.Resources.progress_fw_Write_Parts, (blockCounter + 1).ToString(), sl_sml.Count.ToString(),
                    String.Format("{0:0.##}%", (100.0 / sl_sml.Count) * blockCounter) });
              }
            }
            else
            {
              if (sl_sml.Count != 1)
              {
                updateProgressDialog("", Properties.Resources.progress_fw_Write_Parts, (blockCounter + 1).ToString(), sl_sml.Count.ToString(),
                  String.Format("{0:0.##}%", (100.0 / sl_sml.Count) * blockCounter));
              }
            }

            // The last block's timeout is FWBlocksCount*100, clamped to 3000–10000 ms: 50 blocks
            // give 5000 ms, and 20 blocks give 2000, raised to 3000.
            if (blockCounter == sl_sml.Count - 1)
            {
              // more time for fw end block
              timeout_external = NorroRo.Utilities.Settings.Instance.FWBlocksCount * 100;
              if (timeout_external < 3000)
              {
                timeout_external = 3000;
              }
              if (timeout_external > 10000)
              {
                timeout_external = 10000;
              }
            }
            // Passes an empty address, whereas the multi-device write passes each module's
            // address.
            string attentionResponse = SendWriteRequest(sl_sml[blockCounter], timeout_external, "");

            // Any attention code stops the remaining blocks, and its mapped message becomes the
            // result.
            if (attentionResponse != "")
            {
              if (attentionResponse == Properties.Resources.attentionRes_ValueOutOfRange_OBIS)
              {
                e.Result = Properties.Resources.msg_FWCannotBeWrittenYet;
              }
              else if (attentionResponse == Properties.Resources.attentionRes_WrongFWSignature_OBIS)
              {
                e.Result = Properties.Resources.msg_FWWrongSignature;
              }
              else
              {
                e.Result = Properties.Resources.msg_Error_Communication;
              }
              break;
            }
          }

          // With no error and no cancellation the result is success. A cancellation without an
          // error gives the cancel message. An attention error already set is kept even if the
          // user cancelled.
          if (!CanceledByUser && e.Result == null)
          {
            e.Result = Properties.Resources.msg_WriteSuccess_fw;
          }
          else if (e.Result == null)
          {
            e.Result = Properties.Resources.msg_UserCancelled;
          }
        }
        else
        {
          if (e.Result == null)
          {
            e.Result = Properties.Resources.msg_UserCancelled;
          }
        }
      }
      catch (Exception ex)
      {
        // Every exception, including the one thrown for a missing status, ends as a communication
        // error and is logged.
        e.Result = Properties.Resources.msg_Error_Communication;
        WriteExceptionToLogFile(ex);
      }
    }

    /// <summary>
    /// Only an exact success text gets the information box.
    /// </summary>
    private void backgroundWorkerFWWrite_RunWorkerCompleted(Object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
    {
      progressDialog.Close();

      if ((String)e.Result == Properties.Resources.msg_WriteSuccess_fw)
      {
        MessageBox.Show((String)e.Result);
      }
      else
      {
        MessageBox.Show((String)e.Result, Properties.Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }
    #endregion fw write

    #region Field Device Mapping
    /// <summary>
    /// e.Argument is an array of two lists: index 0 holds Modbus entries and index 1 M-Bus entries.
    /// The steps are: delete the existing Modbus mapping, write a mapping built from both lists,
    /// activate it, then reread it into the UI. A non-empty attention response from any step
    /// becomes the result.
    /// </summary>
    private void backgroundWorkerFDMappingWrite_DoWork(Object sender, DoWorkEventArgs e)
    {
      List<DeviceMappingEntry> l_de_modbus_fdma = ((List<DeviceMappingEntry>[])(e.Argument))[0];
      List<DeviceMappingEntry> l_de_mbus_fdma = ((List<DeviceMappingEntry>[])(e.Argument))[1];

      CanceledByUser = false;

      try
      {
        // A non-empty answer to the delete stops here and is reported as the result.
        String attentionResponse = Delete_modbus_FieldDeviceMapping();
        if (attentionResponse == "")
        {
          #region write modbus field device mapping request
          if (!CanceledByUser)
          {
            // Both lists go into one message list.
            List<_SML_Message> l_incomingRequest = _SML_Message.Build_SetFieldDeviceMappingMessage(l_de_modbus_fdma, l_de_mbus_fdma);

            attentionResponse = SendWriteRequest(l_incomingRequest);
            if (attentionResponse == "")
            {
              // Cancellation is checked after the write; if the user cancelled, the mapping just
              // written is deleted again.
              if (!CanceledByUser)
              {
                #region activation modbus field device mapping
                if (splitContainerConfiguration.InvokeRequired)
                {
                  updateProgressDialogDelegate d = new updateProgressDialogDelegate(updateProgressDialog);
                  // Fixed progress: step 1 of 2 at 50%.
                  this.Invoke(d, new Object[] { "", Properties.Resources.progress_Text_modbus_FieldDeviceMapping_Activate, "1", 
                      "2", "50%" });
                }
                else
                {
                  updateProgressDialog("", Properties.Resources.progress_Text_modbus_FieldDeviceMapping_Activate, "1", 
                    "2", "50%");
                }

                l_incomingRequest = _SML_Message.Build_ExecProcParameterRequest(Properties.Resources.node_x_modbus_DeviceMapping_Activate);
                List<_SML_Message> l_activationResponse = Communication.SendReceiveSMLMessage(l_incomingRequest);
                // The activation answer is kept; the mapping is reread even if activation returned
                // an attention code.
                attentionResponse = CheckWriteRequestAnswer(l_activationResponse);
                #endregion

                if (splitContainerConfiguration.InvokeRequired)
                {
                  // The reread runs on the UI thread through Invoke, like the progress updates.
                  ReadModbusFieldDeviceMappingDelegate d = new ReadModbusFieldDeviceMappingDelegate(Read_modbus_FieldDeviceMapping);
                  this.Invoke(d);
                }
                else
                {
                  Read_modbus_FieldDeviceMapping();
                }
                
                // The result is the success message or the activation attention code.
                e.Result = attentionResponse == "" ? Properties.Resources.msg_WriteSuccess_FieldDeviceMapping : attentionResponse;
              }
              else
              {
                attentionResponse = Delete_modbus_FieldDeviceMapping();
                if (attentionResponse != "")
                {
                  // A failed delete after cancellation is reported instead of the cancel message.
                  e.Result = attentionResponse;
                }
                else
                {
                  e.Result = Properties.Resources.msg_UserCancelled;
                }
              }
            }
            else
            {
              e.Result = attentionResponse;
            }
          }
          else
          {
            e.Result = Properties.Resources.msg_UserCancelled;
          }
          #endregion
        }
        else
        {
          e.Result = attentionResponse;
        }
      }
      catch (Exception ex)
      {
        // Exceptions end as a communication error and are logged.
        e.Result = Properties.Resources.msg_Error_Communication;
        WriteExceptionToLogFile(ex);
      }
    }
    private void backgroundWorkerFDMappingWrite_RunWorkerCompleted(Object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
    {
      progressDialog.Close();

      if ((String)e.Result == Properties.Resources.msg_WriteSuccess_FieldDeviceMapping)
      {
        MessageBox.Show((String)e.Result);
      }
      else
      {
        // A non-success result is first passed to reportAttentionResponse; the generic error box
        // appears only when that call returns false.
        if (!reportAttentionResponse(e.Result.ToString()))
        {
          MessageBox.Show((String)e.Result, Properties.Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
      }
    }
    #endregion

    #region GUI basics
    /// <summary>
    /// Maps a log event number to its tooltip resource. Numbers without a case, such as 11 or 100,
    /// return the number itself as text, for example "11".
    /// </summary>
    private String GetEventToolTipText(UInt64 eventNumber)
    {
      switch (eventNumber)
      {
        case 10:
          return Properties.Resources.log_event_10;
        case 12:
          return Properties.Resources.log_event_12;
        case 14:
          return Properties.Resources.log_event_14;
        case 15:
          return Properties.Resources.log_event_15;
        case 18:
          return Properties.Resources.log_event_18;

        case 76:
          return Properties.Resources.log_event_76;
        case 77:
          return Properties.Resources.log_event_77;
        case 78:
          return Properties.Resources.log_event_78;
        case 79:
          return Properties.Resources.log_event_79;
        case 80:
          return Properties.Resources.log_event_80;
        case 81:
          return Properties.Resources.log_event_81;
        case 82:
          return Properties.Resources.log_event_82;
        case 83:
          return Properties.Resources.log_event_83;
        case 84:
          return Properties.Resources.log_event_84;
        case 85:
          return Properties.Resources.log_event_85;
        case 86:
          return Properties.Resources.log_event_86;
        case 87:
          return Properties.Resources.log_event_87;
        case 88:
          return Properties.Resources.log_event_88;
        case 89:
          return Properties.Resources.log_event_89;
        case 90:
          return Properties.Resources.log_event_90;
        case 91:
          return Properties.Resources.log_event_91;
        case 92:
          return Properties.Resources.log_event_92;

        case 200:
          return Properties.Resources.log_event_200;
        case 201:
          return Properties.Resources.log_event_201;
        case 202:
          return Properties.Resources.log_event_202;
        case 203:
          return Properties.Resources.log_event_203;
        case 204:
          return Properties.Resources.log_event_204;
        case 205:
          return Properties.Resources.log_event_205;
        case 206:
          return Properties.Resources.log_event_206;
        case 207:
          return Properties.Resources.log_event_207;
        case 208:
          return Properties.Resources.log_event_208;
        case 209:
          return Properties.Resources.log_event_209;

        case 220:
          return Properties.Resources.log_event_220;
        case 221:
          return Properties.Resources.log_event_221;
        case 222:
          return Properties.Resources.log_event_222;
        case 223:
          return Properties.Resources.log_event_223;

        case 230:
          return Properties.Resources.log_event_230;
        case 231:
          return Properties.Resources.log_event_231;

        case 240:
          return Properties.Resources.log_event_240;
        case 241:
          return Properties.Resources.log_event_241;
        case 245:
          return Properties.Resources.log_event_245;
        case 246:
          return Properties.Resources.log_event_246;
        case 247:
          return Properties.Resources.log_event_247;
        case 248:
          return Properties.Resources.log_event_248;
        case 249:
          return Properties.Resources.log_event_249;
        case 250:
          return Properties.Resources.log_event_250;
        case 254:
          return Properties.Resources.log_event_254;
        case 255:
          return Properties.Resources.log_event_255;
      }

      return eventNumber.ToString();
    }
    private void DlgMain_Resize(object sender, EventArgs e)
    {
      // Window size is stored only once DlgMainLoaded is set, so resizes before that leave the
      // saved values alone.
      if (DlgMainLoaded)
      {
        Settings.Instance.WindowWidth = this.Width;
        Settings.Instance.WindowHeight = this.Height;
      }
    }
    private void splitContainerConfiguration_SplitterMoved(object sender, SplitterEventArgs e)
    {
      // The splitter position follows the same DlgMainLoaded rule as the window size.
      if (DlgMainLoaded)
      {
        Settings.Instance.TreeViewWidth = splitContainerConfiguration.SplitterDistance;
      }
    }
    #endregion
  }
}
