/*
 * Lets the user choose immediate or delayed firmware activation, with the minute delay field
 * enabled only while delayed is checked.
 */
using System;
using System.Windows.Forms;

namespace NorroRo.GUI.UserControls
{
    public partial class UC_Activation : UserControl
    {
        public UC_Activation()
        {
            InitializeComponent();
        }

        private void radioButtonActivationImmediate_CheckedChanged(object sender, EventArgs e)
        {
            // Both buttons share a group box, so each switch fires both handlers; each one acts
            // only when its own button has become checked.
            if (radioButtonActivationImmediate.Checked)
            {
                labelDelay.Enabled = false;
                // Disabling keeps any delay text already typed.
                textBoxDelay.Enabled = false;
            }
        }

        private void radioButtonActivationDelayed_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonActivationDelayed.Checked)
            {
                labelDelay.Enabled = true;
                textBoxDelay.Enabled = true;
            }
        }
    }
}
