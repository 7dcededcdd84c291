/*
 * Wiper function for the outputs: one check box per output (Controls[2]) and the switching time in seconds (Controls[0]).
 */
using System.Windows.Forms;

namespace NorroRo.GUI.UserControls
{
    public partial class UC_Switcher_bin : UserControl
    {
        public UC_Switcher_bin()
        {
            InitializeComponent();
        }
    }
}
