/*
 * Group box with one table; callers set the caption, add the columns and rows and choose read-only or editable cells.
 */
using System.Windows.Forms;

namespace NorroRo.GUI.UserControls
{
    public partial class UC_DataGrid : UserControl
    {
        public UC_DataGrid()
        {
            InitializeComponent();
        }
    }
}
