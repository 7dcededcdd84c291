/*
 * Lets the user choose which logged entries to read and checks a custom range. The four date and
 * time pickers start disabled and are enabled only while the custom radio button is checked.
 * IsDateDiffInBounds takes the day from the date pickers and the time of day from the time
 * pickers, and needs the start to be strictly before the end.
 */
using System;
using System.Windows.Forms;

namespace NorroRo.GUI.UserControls
{
    public partial class UC_ReadEntries : UserControl
    {
        public UC_ReadEntries()
        {
            this.InitializeComponent();
            // Moves the start back one day, so the default range runs from yesterday to today.
            dateTimePickerFromDate.Value = dateTimePickerFromDate.Value.AddDays(-1);
        }

        private void radioButtonReadEntries_UserDefined_CheckedChanged(object sender, EventArgs e)
        {
            dateTimePickerFromDate.Enabled = ((RadioButton) sender).Checked;
            dateTimePickerFromTime.Enabled = ((RadioButton) sender).Checked;
            dateTimePickerToDate.Enabled = ((RadioButton) sender).Checked;
            dateTimePickerToTime.Enabled = ((RadioButton) sender).Checked;
        }

        public bool IsDateDiffInBounds()
        {
            if (dateTimePickerFromDate.Value.Date.CompareTo(dateTimePickerToDate.Value.Date) < 0)
            {
                return true;
            }
            else if (dateTimePickerFromDate.Value.Date.CompareTo(dateTimePickerToDate.Value.Date) == 0)
            {
                // On the same day, hour, minute and second are compared in turn, and equal times
                // end in false: 10:29:59 to 10:30:00 passes, 10:30:00 to 10:30:00 does not.
                if (dateTimePickerFromTime.Value.Hour < dateTimePickerToTime.Value.Hour)
                {
                    return true;
                }
                else if (dateTimePickerFromTime.Value.Hour == dateTimePickerToTime.Value.Hour)
                {
                    if (dateTimePickerFromTime.Value.Minute < dateTimePickerToTime.Value.Minute)
                    {
                        return true;
                    }
                    else if (dateTimePickerFromTime.Value.Minute == dateTimePickerToTime.Value.Minute)
                    {
                        if (dateTimePickerFromTime.Value.Second < dateTimePickerToTime.Value.Second)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }
    }
}
