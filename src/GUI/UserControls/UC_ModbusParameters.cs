/*
 * Edits the Modbus mode and the IDs and IP addresses of two field devices, greying out the IP
 * fields while RTU is selected.
 */
using System;
using System.Windows.Forms;

namespace NorroRo.GUI.UserControls
{
    public partial class UC_ModbusParameters : UserControl
    {
        public UC_ModbusParameters()
        {
            InitializeComponent();
        }

        private void radioButtonModeRTU_CheckedChanged(object sender, EventArgs e)
        {
            // Only RTU has a handler: choosing TCP unchecks RTU, fires this too, and re-enables
            // the IP fields. Neither button starts checked, so the IP fields start enabled.
            bool checkedRTU = ((RadioButton)sender).Checked;
            label_FieldDevice1_IP.Enabled = !checkedRTU;
            label_FieldDevice2_IP.Enabled = !checkedRTU;
            textBox_FieldDevice1_IP.Enabled = !checkedRTU;
            textBox_FieldDevice2_IP.Enabled = !checkedRTU;
        }
    }
}
