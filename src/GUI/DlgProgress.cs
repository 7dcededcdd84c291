/*
 * Progress dialog with no control box, so its cancel button, also bound to Escape, is the way out.
 */
using System;
using System.Windows.Forms;

namespace NorroRo.GUI
{
    public partial class DlgProgress : Form
    {
        public DlgProgress()
        {
            InitializeComponent();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // The button's Cancel DialogResult also closes the dialog when it is shown modally.
            DlgMain.CancelWorker();
        }
    }
}
