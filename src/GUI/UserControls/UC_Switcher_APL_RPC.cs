/*
 * Wiper function for a fixed level: drop-down list of the levels (Controls[2]) and the switching time in seconds (Controls[0]).
 */
using System.Windows.Forms;

namespace NorroRo.GUI.UserControls
{
    public partial class UC_Switcher_APL_RPC : UserControl
    {
        public UC_Switcher_APL_RPC()
        {
            InitializeComponent();
        }
    }
}
