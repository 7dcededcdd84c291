/*
 * Static IP address, subnet mask and default gateway of ETH2; labels at [0..2], text boxes gateway/mask/IP at [3..5] of the table.
 */
using System.Windows.Forms;

namespace NorroRo.GUI.UserControls
{
    public partial class UC_Static_IP_Addresses : UserControl
    {
        public UC_Static_IP_Addresses()
        {
            InitializeComponent();
        }
    }
}
