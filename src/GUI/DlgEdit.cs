/*
 * Edit dialog: callers put their user control into the content panel (Controls[2]), size the dialog
 * around it and read the values back from the control after ShowDialog. OK (Controls[0]) and
 * Abbrechen (Controls[1]) only set the DialogResult, so the same dialog can be shown again after a
 * failed validation.
 */
using System.Windows.Forms;

namespace NorroRo.GUI
{
    public partial class DlgEdit : Form
    {
        public DlgEdit()
        {
            InitializeComponent();
        }
    }
}
