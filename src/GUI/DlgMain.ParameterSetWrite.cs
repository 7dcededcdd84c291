/*
 * Runs on a background worker to push a parameter set to the device one request string at a time.
 * It then reads back a parameter holding the device's per-block answers and turns every non-OK
 * attention code into a readable error list. Progress goes to the shared progress dialog through
 * updateProgressDialog, marshalled with Invoke when called off the UI thread, and the write phase
 * fills the bar up to 90%. The shared CanceledByUser flag is reset at the start and polled before
 * each write. Every path of the worker leaves a message string in e.Result, which the completion
 * handler shows after closing the dialog. updatePSReadProgress serves the reading side and
 * advances two shared counters on each call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using NorroRo.SML_Communication;


namespace NorroRo.GUI
{
    /// <summary>
    /// Hauptdialog
    /// </summary>
    public partial class DlgMain : Form
    {
        #region Events

        /// <summary>
        /// Here the parameterset is written to the device
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void backgroundWorkerPSWrite_DoWork(object sender, DoWorkEventArgs e)
        {
            
            // Any exception from sending, decoding or the explicit throw on a rejected write ends
            // in the outer catch, which reports a communication error and logs the details.
            try
            {

                // The worker argument must be a List<string> of prepared write requests, one per
                // SendWriteRequest call; any other argument type throws InvalidCastException,
                // which is reported as a communication error.
                List<string> smlRequestList = (List<string>)e.Argument;
                List<string> compareList = new List<string>(); // BlockNo. and ParameterNo
                

                List<_SML_Message> messages;
                GetProcParameterResponse gppr;
                AttentionResponse ar;

                // Holds one entry per non-OK attention response, encoded as 'block|message|code'
                // and split apart again when the error text is built.
                List<string> incorrectParamsList = new List<string>();
                List<_SML_Message> resMessages = new List<_SML_Message>();

                // Reset before the loop so that a value left over from an earlier operation does
                // not stop this one.
                CanceledByUser = false;

                // send all parameters from xml file to device
                for (int i = 0; i < smlRequestList.Count; i++)
                {

                    // Checked before each request, so a cancel takes effect between two writes and
                    // never in the middle of one.
                    if (CanceledByUser == false)
                    {
                        // send it and check if written
                        if (SendWriteRequest(smlRequestList[i]) == "")
                        {
                            // update progress dialog
                            if (splitContainerConfiguration.InvokeRequired)
                            {
                                // Invoke runs updateProgressDialog on the UI thread, because the
                                // worker thread may not touch dialog controls directly.
                                updateProgressDialogDelegate del = new updateProgressDialogDelegate(updateProgressDialog);

                                // After the last write the dialog switches to the block-check
                                // text. Otherwise it shows the number of the next request, i + 2,
                                // because i is zero-based and request i is already done. The
                                // percent is 90 / Count * (i + 1): with 4 requests, i = 0 gives
                                // 22.5% and i = 3 gives 90%, so the write phase tops out at 90%.
                                if (i == smlRequestList.Count - 1)
                                {
                                    this.Invoke(del, new object[] { "", Properties.Resources.progress_ps_CheckBlocks, "", "", String.Format("{0:0.##}%", ((90.0 / smlRequestList.Count) * (i + 1))) });
                                }
                                else
                                {
                                    this.Invoke(del, new object[] { "", "", (i + 2).ToString(), smlRequestList.Count.ToString(), String.Format("{0:0.##}%", ((90.0 / smlRequestList.Count) * (i + 1))) });
                                }
                            }
                            else
                            {
                                // Same two updates as above, called directly when the code is
                                // already on the UI thread.
                                if (i == smlRequestList.Count - 1)
                                {
                                    updateProgressDialog("", Properties.Resources.progress_ps_CheckBlocks, "", "", String.Format("{0:0.##}%", ((90.0 / smlRequestList.Count) * (i + 1))));
                                }
                                else
                                {
                                    updateProgressDialog("", "", (i + 2).ToString(), smlRequestList.Count.ToString(), String.Format("{0:0.##}%", ((90.0 / smlRequestList.Count) * (i + 1))));
                                }
                            }
                        }
                        else // one confirmation is not "" -> communication error
                        {
                            // The empty exception carries no message; the outer catch turns it
                            // into the generic communication error and writes it to the log.
                            throw new Exception();
                        }
                    }
                    else // it was canceled by the user
                    {
                        // Returning here skips the read-back entirely, and the cancel text becomes
                        // the result.
                        e.Result = Properties.Resources.msg_UserCancelled;
                        return;
                    }
                }

                // The read-back runs only if no cancel was flagged while the final write was in
                // progress.
                if (CanceledByUser == false)
                {

                    // build GetProcParameterRequest SML message
                    messages = _SML_Message.Build_GetProcParameterRequest(Properties.Resources.ps_Response);

                    // send the request message and receive response message
                    List<_SML_Message> responseMessages = Communication.SendReceiveSMLMessage(messages);

                    // temporary list of _SML_Messages
                    List<_SML_Message> temp = new List<_SML_Message>();

                    // Set when an answer's octet string cannot be turned into XML. Once it is set,
                    // both loops stop examining further entries. If no attention errors were
                    // collected, the result becomes the corrupted-parameter-set message.
                    bool parseError = false;

                    // iterate through the received message list
                    for (int i = 0; i < responseMessages.Count && !parseError; i++)
                    {
                        // first try to cast the body of the sml message to a GetProcParameterResponse
                        if (responseMessages[i].MessageBody.Count > 0 && responseMessages[i].MessageBody[0].GetType() == typeof(GetProcParameterResponse))
                        {
                            // to access the elements of GetProcParameterResponse
                            gppr = (GetProcParameterResponse)responseMessages[i].MessageBody[0];

                            // check if all written parameters are set correctly, too
                            foreach (_SML_Tree t in gppr.ParameterTree.ChildList)
                            {
                                if (parseError == false)
                                {

                                    temp.Clear();
                                    // Empty octet strings are skipped and do not count as errors.
                                    if (t.ParameterValue.SMLValue.OctetStringValue.Value != "")
                                    {
                                        // parse the octestring value to _SML_Message
                                        string xmlStr = "";
                                        try
                                        {
                                            xmlStr = SML_LibInterface.PDUToXML(t.ParameterValue.SMLValue.OctetStringValue.Value);
                                            // A null or empty XML result is treated the same as an
                                            // exception from the conversion.
                                            parseError = (xmlStr == null || xmlStr == "");
                                        }
                                        catch (Exception)
                                        {
                                            parseError = true;
                                        }

                                        if (!parseError)
                                        {
                                            // Each child entry decodes into a list of messages.
                                            // The position j of an attention response in that list
                                            // is reported as the parameter number.
                                            temp = _SML_Message.DeserializeList(xmlStr);

                                            for (int j = 0; j < temp.Count; j++)
                                            {
                                                // check if its a AttentionResponse
                                                if (temp[j].MessageBody.Count > 0 && temp[j].MessageBody[0].GetType() == typeof(AttentionResponse))
                                                {
                                                    ar = (AttentionResponse)temp[j].MessageBody[0];

                                                    // check if the attentionNo is ok
                                                    if (ar.AttentionNo.Value != Properties.Resources.attentionRes_OK_OBIS && ar.AttentionNo.Value != Properties.Resources.attentionRes_OK_Delay_OBIS)
                                                    {
                                                        // The block number is the child's 1-based position
                                                        // in the tree. For example, an error in the second
                                                        // message of the third child is stored as
                                                        // '3|1|code', because j is zero-based.
                                                        incorrectParamsList.Add((gppr.ParameterTree.ChildList.IndexOf(t) + 1) + "|" + j + "|" + ar.AttentionNo.Value);
                                                    }
                                                }
                                            }
                                        }

                                    }
                                }
                            }
                        }
                    }

                    // all parameters are correct
                    if (incorrectParamsList.Count == 0)
                    {
                        // With no attention errors, a decode failure still turns success into the
                        // corrupted-parameter-set message.
                        if (!parseError)
                        {
                            e.Result = Properties.Resources.msg_WriteSuccess_ps;
                        }
                        else
                        {
                            e.Result = Properties.Resources.msg_Error_ParameterSet_Corrupted;
                        }
                        
                    }
                    else // get the errormessages
                    {
                        // Each entry adds one line containing its block, parameter and error
                        // parts, split at the first and last '|'. For '3|1|X' the separators are
                        // at positions 1 and 3, so the parameter part is Substring(2, 1), which is
                        // '1'.
                        string err = Properties.Resources.msg_Error_ParameterSet_Parameters;

                        foreach (string s in incorrectParamsList)
                        {
                            err += Environment.NewLine;

                            // Block
                            err += Properties.Resources.msg_ps_Block + s.Substring(0, s.IndexOf('|')) + ", ";

                            // Parameter
                            err += Properties.Resources.msg_ps_Parameter + s.Substring(s.IndexOf('|') + 1, s.LastIndexOf('|') - (s.IndexOf('|') + 1)) + ", ";

                            // Error
                            err += Properties.Resources.msg_ps_Error + s.Substring(s.LastIndexOf('|') + 1);
                        }

                        e.Result = err;
                    }
                }
                else
                {
                    // Reached when a cancel was flagged during the final write; the read-back is
                    // skipped.
                    e.Result = Properties.Resources.msg_UserCancelled;
                }           
            }
            catch (Exception ex)
            {
                // Every failure, including the empty throw above, ends as the same communication
                // message; the details go only to the log file.
                e.Result = Properties.Resources.msg_Error_Communication;
                WriteExceptionToLogFile(ex);
            }
            
        }

        /// <summary>
        /// To close the progress dialog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void backgroundWorkerPSWrite_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // show result of operation
            progressDialog.Close();

            // Success is recognised by comparing the result with the success resource text. Any
            // other text, including the cancel message, is shown in an error box.
            if ((string)e.Result == Properties.Resources.msg_WriteSuccess_ps)
            {
                MessageBox.Show(((string)e.Result));
            }
            else
            {
                MessageBox.Show((string)e.Result, Properties.Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Update the dialog that labels the reading progress
        /// </summary>
        /// <param name="progressText"></param>
        /// <param name="block"> Determine current block</param>
        private void updatePSReadProgress(string progressText, int block)
        {
            // pscounter is the 1-based overall position of the current parameter: the count within
            // the current block plus the sizes of the blocks before it. For example, the fourth
            // parameter of block 2 (PSReadCounterBlockwise 3) shows 4 + PARAMETERSET_COUNT_BLOCK1.
            // The switch compares block against the block-size constants themselves, so any other
            // value leaves pscounter at 0.
            int pscounter = 0;

            switch (block)
            {
                case PARAMETERSET_COUNT_BLOCK1:
                    pscounter = PSReadCounterBlockwise + 1;
                    break;
                case PARAMETERSET_COUNT_BLOCK2:
                    pscounter = PSReadCounterBlockwise + 1 + PARAMETERSET_COUNT_BLOCK1;
                    break;
                case PARAMETERSET_COUNT_BLOCK3:
                    pscounter = PSReadCounterBlockwise + 1 + PARAMETERSET_COUNT_BLOCK1 + PARAMETERSET_COUNT_BLOCK2;
                    break;
            }
 

            // update progress dialog
            if (splitContainerConfiguration.InvokeRequired)
            {
                updateProgressDialogDelegate del_progress = new updateProgressDialogDelegate(updateProgressDialog);
                // The percent uses PSReadCounter before it is incremented, so it trails the
                // displayed count by one item, and the first call shows 0%.
                this.Invoke(del_progress, new object[] { "", progressText, pscounter.ToString(), PARAMETERSET_COUNT_ALL.ToString(), String.Format("{0:0.##}%", PSReadCounter * (100.0 / PARAMETERSET_COUNT_ALL)) });
            }
            else
            {
                updateProgressDialog("", progressText, pscounter.ToString(), PARAMETERSET_COUNT_ALL.ToString(), String.Format("{0:0.##}%", PSReadCounter * (100.0 / PARAMETERSET_COUNT_ALL)));
            }

            // Neither counter is reset in this method. PSReadCounterBlockwise has to return to
            // zero at the start of each block for pscounter to restart from that block's offset.
            PSReadCounterBlockwise++;
            PSReadCounter++;
        }
        #endregion
    }
}
