/*
 * Group box with one text box for a single value; callers set the caption and read or fill the text.
 */
using System.Windows.Forms;

namespace NorroRo.GUI.UserControls
{
    public partial class UC_SingleValue : UserControl
    {
        public UC_SingleValue()
        {
            InitializeComponent();
        }
    }
}
