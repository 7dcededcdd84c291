/*
 * Hosts the serial link settings, all set up in InitializeComponent.
 */
using System.Windows.Forms;

namespace NorroRo.GUI.UserControls
{
    public partial class UC_SerialInterface : UserControl
    {
        public UC_SerialInterface()
        {
            InitializeComponent();
        }
    }
}
