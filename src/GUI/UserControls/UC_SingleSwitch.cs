/*
 * Group box with two radio buttons: Controls[1] on the left stands for value 0, Controls[0] on the right for value 1; callers set both texts.
 */
using System.Windows.Forms;

namespace NorroRo.GUI.UserControls
{
    public partial class UC_SingleSwitch : UserControl
    {
        public UC_SingleSwitch()
        {
            InitializeComponent();
        }
    }
}
