/*
 * Runs the main dialog on an STA thread. After the dialog closes, it saves the settings and
 * deletes the common app data folder. Any exception from startup, the dialog or that cleanup shows
 * a communication error box. It then appends the exception message and full exception text to a
 * log file.
 */
using NorroRo.GUI;
using System;
using System.IO;
using System.Windows.Forms;
using NorroRo.Properties;
using NorroRo.Utilities;

namespace NorroRo
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new DlgMain());

                Settings.Instance.Save();
                if (Directory.Exists(Application.CommonAppDataPath))
                    Directory.Delete(Application.CommonAppDataPath);
            }
            catch (Exception ex)
            {
                MessageBox.Show(Resources.msg_Error_Communication, Resources.msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);

                StreamWriter sw;
                // The log path uses CommonAppDataPath with its last segment cut off, which is the
                // same base that Settings uses for its XML file.
                sw = File.AppendText(Application.CommonAppDataPath.Substring(0, Application.CommonAppDataPath.LastIndexOfAny(new[] { '\\', '/' })) + Resources.file_log);
                sw.Write(ex.Message + Environment.NewLine + Environment.NewLine);
                sw.Write(ex.ToString() + Environment.NewLine + Environment.NewLine + Environment.NewLine + Environment.NewLine);
                sw.Flush();
                sw.Close();
            }
        }
    }
}
