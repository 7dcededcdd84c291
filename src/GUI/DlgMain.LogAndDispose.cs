/*
 * Appends an exception's message and full text to a shared log file, and frees the form's
 * components when it is disposed.
 */
using System;
using System.IO;
using System.Windows.Forms;
using NorroRo.Properties;

namespace NorroRo.GUI
{
	public partial class DlgMain : Form
	{
		static private void WriteExceptionToLogFile(Exception ex)
		{
			// Cutting at the last backslash (or slash, under Mono) drops the final folder, so C:\Data\Co\App\1.0 becomes
			// C:\Data\Co\App, and the resource name is appended with no separator added.
			using (StreamWriter file =
				File.AppendText(Application.CommonAppDataPath.Substring(0, Application.CommonAppDataPath.LastIndexOfAny(new[] { '\\', '/' })) + Resources.file_log))
			{
				file.Write(ex.Message + Environment.NewLine + Environment.NewLine);
				file.Write((ex.ToString() + Environment.NewLine + Environment.NewLine + Environment.NewLine + Environment.NewLine));
				file.Flush();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
