/*
 * Group box with one drop-down list; callers add the items and read the selected index as the value.
 */
using System.Windows.Forms;

namespace NorroRo.GUI.UserControls
{
    public partial class UC_SingleDropDown : UserControl
    {
        public UC_SingleDropDown()
        {
            InitializeComponent();
        }
    }
}
